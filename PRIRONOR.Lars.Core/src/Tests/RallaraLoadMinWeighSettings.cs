/*
 * Adapts the minimum-weigh settings loader to one balance family by overriding two steps of the
 * base's flow. Execute drops the settings-lock load request once initialized.
 * Interface_StringReceived handles the door-drive and filter replies itself, while every other
 * state and any unrecognised filter reply go to the base.
 */
using System;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Tests.MinWeigh;

namespace PRIRONOR.Lars.Core.Tests
{
    public class RallaraLoadMinWeighSettings : LoadMinWeighSettings
    {
        #region Constructor
        public RallaraLoadMinWeighSettings()
        {
        }
        #endregion

        #region Methods
        public override bool Execute(params object[] args)
        {
            // The settings lock is not supported on this balance family.
            if (Result.Initialized
                && (DevicePackageFunction)args[0] == DevicePackageFunction.LoadWeight
                && (LoadMinWeighSettingsMessage)args[1] == LoadMinWeighSettingsMessage.SettingsLock)
            {
                // Returns true without calling the base, so no command is sent and no update is
                // raised for this request.
                return true;
            }

            return base.Execute(args);
        }

        protected override void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            string[] parts = Utilities.ParseIntoParts(e.ReceivedString);
            // The filter command is taken from the device's data block, so the same code serves
            // filter commands with and without a readability field.
            DataItem filterCommandItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.FilterCommand);
            string filterCommand = DeviceManager.Instance.CurrentDevice.Protocol.GetCommandSyntax((CommandID)filterCommandItem.Data);

            switch (Sts)
            {
                case LoadMinWeighSettingsStatus.CheckWSDoorDrive:
                    // A reply that does not start with "WS" leaves DoorWay unchanged, but the
                    // filter fetch still starts.
                    if (parts[0].StartsWith("WS"))
                        settings.DoorWay = int.Parse(parts[2]);

                    BalanceFamily = 10;
                    Sts = LoadMinWeighSettingsStatus.FetchFilter;
                    myInterface.Send(filterCommand);
                    break;

                case LoadMinWeighSettingsStatus.FetchWeighingModeSelection:
                case LoadMinWeighSettingsStatus.FetchFilter:
                    // Example: a reply split into {cmd, x, "2", "1", "0", "1"} sets weighing mode
                    // 2, environment 1, value release 0 and auto zero 1; parts[1] is not read.
                    if (parts[0].StartsWith(filterCommand))
                    {
                        int weighingMode = int.Parse(parts[2]);
                        int environment = int.Parse(parts[3]);
                        int valueRelease = int.Parse(parts[4]);
                        int autoZero = int.Parse(parts[5]);
                        int readability = 0;

                        // Readability is parsed from parts[6] only when the filter command is the
                        // readability variant; otherwise it stays 0.
                        if (filterCommand == DeviceManager.Instance.CurrentDevice.Protocol.GetCommandSyntax(CommandID.FilterWithReadability))
                            readability = int.Parse(parts[6]);

                        mInfo.SetWeighingMode(weighingMode);
                        mInfo.SetEnvironment(environment);
                        mInfo.SetValueRelease(valueRelease);
                        mInfo.SetAutoZero(autoZero);
                        mInfo.SetReadability(readability);

                        mEdStrBridgeType = DeviceManager.Instance.GetDeviceTypeName();
                        mEdStrBridgeSNR = DeviceManager.Instance.GetDeviceSerialNumber();

                        Message = LoadMinWeighSettingsMessage.FetchedValues;
                        // The fetch is over, as at the end of the base's fetch.
                        Sts = LoadMinWeighSettingsStatus.No;
                        Update(ActivityEventState.Success);
                    }
                    else
                    {
                        base.Interface_StringReceived(sender, e);
                    }
                    break;

                default:
                    base.Interface_StringReceived(sender, e);
                    break;
            }
        }
        #endregion
    }
}
