/*
 * Adapts the USP41 min-weigh settings loader. After setup, a SettingsLock request returns true
 * without reaching the base. During the filter and weighing-mode fetch steps, the device answer is
 * split into parts and compared with the syntax of the command whose ID is stored under
 * CommandLSE. A matching answer with more than five parts fills mInfo, records the device type and
 * serial number, and reports FetchedValues as Updated; all other answers go to the base parser.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.IO;

namespace PRIRONOR.Lars.Core.Tests
{
    public class RallaraUSP41LoadMinWeighSettings : PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41LoadMinWeighSettings
    {
        public override bool Execute(params object[] args)
        {
            if (Result.Initialized)
            {
                // Only a Custom_1 call whose args[1] is SettingsLock is intercepted. Every other
                // call, and any call before setup, goes to the base.
                if ((DevicePackageFunction)args[0] == DevicePackageFunction.Custom_1 && (USP41MinWeigh.USP41LoadMinWeighSettingsMessage)args[1] == USP41MinWeigh.USP41LoadMinWeighSettingsMessage.SettingsLock)
                {
                    return true;
                }
            }
            return base.Execute(args);
        }

        protected override void Interface_StringReceived(object sender, StringReceivedEventArgs e)
        {
            string[] answerStringSplit = Utilities.ParseIntoParts(e.ReceivedString);

            DataItem commandDataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.CommandLSE);
            string commandAnswer = (DeviceManager.Instance.CurrentDevice.Protocol.GetCommandSyntax((CommandID)commandDataItem.Data));

            switch (Sts)
            {
            // A reply starting with WS sets DoorWay from part 2, but any reply moves on:
            // BalanceFamily becomes 10 and the data-block command is sent for the filter fetch.
            case USP41MinWeigh.USP41LoadMinWeighSettingsStatus.CheckWSDoorDrive:
                if (answerStringSplit[0].StartsWith("WS"))
                {
                    settings.DoorWay = int.Parse(answerStringSplit[2]);
                }
                BalanceFamily = 10;
                Sts = USP41MinWeigh.USP41LoadMinWeighSettingsStatus.FetchFilter;
                myInterface.Send(commandAnswer);
                break;
            case USP41MinWeigh.USP41LoadMinWeighSettingsStatus.FetchWeighingModeSelection:
            case USP41MinWeigh.USP41LoadMinWeighSettingsStatus.FetchFilter:
                if (answerStringSplit[0].StartsWith(commandAnswer) && answerStringSplit.Length > 5)
                {
                    // Parts 2 to 5 are parsed once the answer is known to hold them.
                    int weighMode = int.Parse(answerStringSplit[2]);
                    int environment = int.Parse(answerStringSplit[3]);
                    int valueRelease = int.Parse(answerStringSplit[4]);
                    int autoZero = int.Parse(answerStringSplit[5]);
                    int readability = 0;
                    // Readability is taken from part 6 only when the data-block command is WPL;
                    // otherwise it goes to mInfo as 0.
                    if (commandAnswer == DeviceManager.Instance.CurrentDevice.Protocol.GetCommandSyntax(CommandID.WPL))
                    {
                        readability = int.Parse(answerStringSplit[6]);
                    }
                    mInfo.SetWeighingMode(weighMode);
                    mInfo.SetEnvironment(environment);
                    mInfo.SetValueRelease(valueRelease);
                    mInfo.SetAutoZero(autoZero);
                    mInfo.SetReadability(readability);
                    mEdStrBridgeType = DeviceManager.Instance.GetDeviceTypeName();
                    mEdStrBridgeSNR = DeviceManager.Instance.GetDeviceSerialNumber();
                    Message = PRIRONOR.Lars.Core.Tests.USP41MinWeigh.USP41LoadMinWeighSettingsMessage.FetchedValues;
                    // The fetch is over, as at the end of the base's fetch.
                    Sts = USP41MinWeigh.USP41LoadMinWeighSettingsStatus.No;
                    Update(ActivityEventState.Updated);
                }
                else
                {
                    // Answers that do not match the command, or that have too few parts, are left
                    // to the base parser.
                    base.Interface_StringReceived(sender, e);
                }
                break;
            default:
                base.Interface_StringReceived(sender, e);
                break;
            }
        }
    }
}
