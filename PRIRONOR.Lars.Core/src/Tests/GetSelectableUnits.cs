/*
 * Finds which measurement units the current device accepts. It reads the current unit, sets each
 * unit ID from 0 to 31 in turn, and keeps a bit mask of the accepted IDs. Execute sends one
 * command per step, and Command_Updated handles the reply and calls Execute for the next step. The
 * last step restores the original unit, and its reply stores the mask and the original unit as a
 * SelectableUnits object, then calls Update.
 */
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using System;
namespace PRIRONOR.Lars.Core.Tests
{
    public class GetSelectableUnits : Activity
    {
        private int originalUnit;
        private int selectableUnitsAsInt;
        private int unitID = -1;
        private bool taskFinished;
        protected ExecuteCommand command;

        public GetSelectableUnits()
        {
            Result = new ActivityResult();
        }
        public override void End()
        {
            if (command != null)
                command.End();
            base.End();
        }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                // The command object is created once and reused for every step, so the handler is
                // subscribed only once.
                if (command == null)
                {
                    command = new ExecuteCommand();
                    command.Updated += Command_Updated;
                }
                command.Execute(CoreCommandID.GET_UNIT, new CommandArgs(0));
                return true;
            }

            int idToEdit = ++unitID;    // um eins erhoehen
            // IDs 0 to 31 match the 32 bits of the int mask. The write sent for ID 32 is replaced
            // by the original unit.
            if (idToEdit > 31)
            {
                // prewogrammierte Einheit und Ableseart wiederherstellen
                idToEdit = originalUnit;

                taskFinished = true;
            }

            CommandArgs unitProgramming = new CommandArgs(0, idToEdit);
            command.Execute(CoreCommandID.SET_UNIT, unitProgramming);
            return true;
        }

        protected virtual void Command_Updated(object sender, UpdatedEventArgs e)
        {
            CommandResult resultData = e.Result.Data as CommandResult;
            String[] split = resultData.RawData.Split(' ');

            if (taskFinished)
            {
                SelectableUnits results = new SelectableUnits();
                results.EnabledUnits = this.selectableUnitsAsInt;
                results.FactorySetting = this.originalUnit;
                DeviceManager.Instance.CurrentDevice.SetDataToDataBlock(SmartDataID.SELECTABLE_UNITS, results);

                this.Update();
                return;
            }

            if (resultData.ID == CoreCommandID.GET_UNIT)
            {
                // Only a reply whose third item is "0" yields the original unit, taken from the
                // fourth item. On a NAK the method returns without calling Execute, so no further
                // step is sent.
                if (resultData.Items[2].Item == "0")
                {
                    this.originalUnit = int.Parse(resultData.Items[3].Item);
                    Result.Initialized = true;
                }
                if (resultData.Status == ResponseStatus.RESPONSE_NAK)
                {
                    return;
                }
            }
            else if (resultData.ID == CoreCommandID.SET_UNIT)
            {
                // A bit is set only if all of these hold: the raw reply splits into exactly two
                // space-separated tokens, the ID is not strictly between UnknownUnit0 and
                // UnknownUnit7, the ID is not above MGN, and the write succeeded.
                if (split.Length == 2)
                {
                    if (this.unitID <= (int)DeviceMeasurementUnits.UnknownUnit0  ||  this.unitID >= (int)DeviceMeasurementUnits.UnknownUnit7)
                    {
                        if (this.unitID <= (int)DeviceMeasurementUnits.MGN && resultData.Status == ResponseStatus.SUCCESS)
                            this.selectableUnitsAsInt += (1 << this.unitID);   // Fas schiebung nach links
                    }
                }
            }


            Execute();
        }
    }
}
