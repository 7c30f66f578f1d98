/*
 * Writes one data item on the Vulkan platform by changing the data block and then writing the
 * earom through an EaromController. Execute sends six plain data IDs straight to
 * ActivateEaromController. For the two sticker IDs it first edits the earom stickers and
 * checksums. Every other ID goes to SetDataActivity.Execute. The controller's Updated events
 * decide the result: Done confirms the value, and Error rolls back the saved original. End also
 * restores the original value when the activity did not succeed.
 */
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

namespace PRIRONOR.DevicePackage.Devices.Vulkan
{
    public class VulkanSetData : SetDataActivity
    {
        /// <summary>
        /// Holds the data block's value from before the write, saved by ActivateEaromController and
        /// restored on failure. It stays null if the write never reached that step.
        /// </summary>
        private DataItem origValue;
        private EaromController slave;
        private VulkanData dataBlock;

        public VulkanSetData()
        {
            this.dataBlock = (VulkanData)DeviceContext.GetDataBlock();
        }

        public VulkanSetData(DataID dataID)
            : base(dataID)
        {
            this.dataBlock = (VulkanData)DeviceContext.GetDataBlock();
        }

        public override void End()
        {
            if (!Result.Success && origValue != null)
                DeviceContext.SetDataToDataBlock(DataID, origValue.Data);
            if (slave != null) slave.End();
            base.End();
        }

        private bool ActivateEaromController()
        {
            bool success = true;
            // Without an earom image the write fails at once with Err_Earom_NotSet, and the data
            // block is left unchanged.
            if (dataBlock.EaromSet)
            {
                origValue = DeviceContext.GetDataFromDataBlock(DataID);
                // The new value goes into the data block before the earom is written, which is why
                // origValue is captured first. On error the activity stops here, before any
                // controller is created.
                DataItem d = DeviceContext.SetDataToDataBlock(DataID, DataValue);
                if (d.Error != DevicePackageError.Err_None)
                {
                    Result.Error = d.Error;
                    Update(ActivityEventState.Error);
                    return false;
                }

                // The handler is attached before Execute, so updates raised during Execute still
                // reach it. Execute's return value becomes this method's result.
                slave = new EaromController();
                slave.Updated += EaromControllerUpdatedEventHandler;
                success = slave.Execute(DevicePackageFunction.Function_Write, dataBlock.Earom);
            }
            else
            {
                Result.State = ActivityEventState.Error;
                Result.Error = DevicePackageError.Err_Earom_NotSet;
                Update();
                return false;
            }
            return success;
        }

        public override bool Execute(params object[] args)
        {
            bool success = true;
            VulkanEarom earom = dataBlock.Earom;
            if (!Result.Initialized)
            {
                Result.Initialized = true;
            }
            if (args.Length > 0)
            {
                DataID = (DataID)args[0];
                // When arguments are given, they must be the data ID followed by its value.
                DataValue = args[1];
            }
            switch (DataID)
            {
                case DataID.SNRBalance:
                case DataID.StandardCalibrationWeight:
                case DataID.AutoZeroFlag:
                case DataID.Lin5Flag:
                case DataID.TDNR:
                case DataID.ServiceDate:
                    return ActivateEaromController();
                case DataID.Sticker_All:
                    // A failed sticker update returns false without calling Update, and earom
                    // changes made before it are kept.
                    if (!earom.UpdateSticker(StickerType.Sticker_PRC, false)) return false;
                    earom.PutBinary(0, 88, 2, 8);
                    earom.PutBinary(0, 89);
                    if (!earom.UpdateSticker(StickerType.Sticker_STD, false)) return false;
                    earom.PutFlag(Constants.LINConF, earom.GetFlag(Constants.LINAppF));
                    earom.PutFlag(Constants.FLNConF, false);
                    earom.PutBinary(0, 89);
                    // This block checksum is set after the PRC and STD sticker edits and before
                    // the optional FAD edits, and BuildChecksums runs after all of them.
                    earom.BlockCheckSum(88, 14, 114, true);

                    if (earom.IsFADAvailable())
                    {
                        if (!earom.UpdateSticker(StickerType.Sticker_FAD, false)) return false;
                        bool dynconf = earom.GetFlag(Constants.DYNAppF) && earom.GetFlag(Constants.SchlimF);
                        earom.PutFlag(Constants.DYNConF, dynconf);
                        earom.PutFlag(Constants.FADConF, earom.GetFlag(Constants.FADAppF));
                        earom.PutFlag(Constants.WCRConF, earom.GetFlag(Constants.WCRAppF));
                        earom.PutFlag(Constants.FLNConF, false);
                        earom.PutBinary(0, 89);
                    }
                    earom.BuildChecksums();
                    return ActivateEaromController();
                case DataID.Sticker_PRC:
                    if (!earom.UpdateSticker(StickerType.Sticker_PRC, false)) return false;
                    dataBlock.Earom.PutBinary(0, 88, 2, 8);
                    dataBlock.Earom.PutBinary(0, 89);
                    earom.BuildChecksums();
                    return ActivateEaromController();

                default:
                    // Other IDs go to SetDataActivity.Execute without arguments, so it uses the
                    // DataID and DataValue already stored.
                    success = base.Execute();
                    break;
            }

            return success;
        }

        private void EaromControllerUpdatedEventHandler(object sender, UpdatedEventArgs e)
        {
            if (slave != null)
            {
                ActivityResult r = e.Result;
                DataResult d;
                switch (r.State)
                {
                    case ActivityEventState.Done:
                        d = new DataResult();
                        // On Done the value is written to the data block again and returned as the
                        // result's DataItem.
                        d.DataItem = DeviceContext.SetDataToDataBlock(DataID, DataValue);
                        Result.Data = d;
                        Result.State = ActivityEventState.Done;
                        Result.Success = true;
                        Update();
                        break;
                    case ActivityEventState.Error:
                        // Only the six plain IDs are rolled back here, so a failed sticker write
                        // leaves the data block as changed.
                        switch (DataID)
                        {
                            case DataID.TDNR:
                            case DataID.ServiceDate:
                            case DataID.Lin5Flag:
                            case DataID.SNRBalance:
                            case DataID.StandardCalibrationWeight:
                            case DataID.AutoZeroFlag:
                                DeviceContext.SetDataToDataBlock(DataID, origValue.Data);
                                break;
                        }
                        Result.State = ActivityEventState.Error;
                        Result.Error = r.Error;
                        Update();
                        break;
                    // Any other controller state, Busy included, ends the activity with
                    // Err_Unknown.
                    default:
                        Result.State = ActivityEventState.Error;
                        Result.Error = DevicePackageError.Err_Unknown;
                        Update();
                        break;
                }
            }
        }


    }
}
