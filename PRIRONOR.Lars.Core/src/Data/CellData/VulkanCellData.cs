/*
 * Reads the prescaler, temperature-compensation and, when the device offers it, fine-adjustment
 * stickers of the current Vulkan device into string lists, then writes those lists back into the
 * device's sticker objects and stores them through a VulkanSetData writer. The first Execute call
 * snapshots the stickers into the shared VulkanCellDataResult and creates the writer. A later
 * Execute with StickerAvailable as its first argument runs the load. Progress, the
 * clear-adjustment confirmation and data errors are reported by setting CellDataState and raising
 * Update, while the writer's completion and errors are forwarded through OnDataWriterUpdatedEvent.
 */
using System;
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.DevicePackage.Devices;

namespace PRIRONOR.Lars.Core.Data.CellData
{
    /// <summary>
    /// Activity to load the cell data for reading and writing.
    /// </summary>
    public class VulkanCellData : Activity
    {
        #region Private members

        /// <summary>
        /// Shared result object: the same instance is exposed as Result.Data, so listeners read the
        /// sticker lists, state and error location from it.
        /// </summary>
        private VulkanCellDataResult activityresult;
        /// <summary>
        /// Created during the first Execute, before any StickerAvailable argument in that same call
        /// is handled, so LoadCellData finds it set unless End has already run.
        /// </summary>
        private VulkanSetData dataWriter = null;

        #endregion

        #region Constructors

        public VulkanCellData()
        {
            activityresult = new VulkanCellDataResult();
            // Published once here, so listeners hold the very object that the later steps keep
            // filling in.
            Result.Data = activityresult;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Execute the activity.
        /// </summary>
        ///  <param name="args"></param>
        public override bool Execute(params object[] args)
        {
            // Runs once per activity, so the lists start out holding the device's current lines,
            // and those lists are what LoadCellData later writes back.
            if (Result.Initialized == false)
            {
                // Each call fills the matching list. Without FAD support the fine-adjustment list
                // stays as it was, which is empty from the result's constructor.
                GetSticker(StickerType.PreScaler);
                GetSticker(StickerType.TemperatureCompensation);
                GetSticker(StickerType.FineAdjustment);

                // Keeps references to the Earom sticker objects themselves, alongside the string
                // copies made above.
                activityresult.Sticker_PRC = (DeviceContext.GetDataBlock() as VulkanData).Earom.GetSticker(StickerType.PreScaler);
                activityresult.Sticker_STD = (DeviceContext.GetDataBlock() as VulkanData).Earom.GetSticker(StickerType.TemperatureCompensation);
                activityresult.Sticker_FAD = (DeviceContext.GetDataBlock() as VulkanData).Earom.GetSticker(StickerType.FineAdjustment);
                activityresult.FineAdjustmentAvailable = (DeviceContext.GetDataBlock() as VulkanData).Earom.IsFADAvailable();

                //clears current status.
                Update(ActivityEventState.Idle);

                // Subscribed once; the writer's Completed and ErrorOccurred events become this
                // activity's own events.
                dataWriter = new VulkanSetData();
                dataWriter.Updated += OnDataWriterUpdatedEvent;
                Result.Initialized = true;
            }

            // Only StickerAvailable starts a load; any other first argument, or none, does nothing
            // beyond the one-time setup.
            if (args.Length > 0)
            {
                DevicePackageFunction function = (DevicePackageFunction)args[0];
                if (function == DevicePackageFunction.StickerAvailable)
                {
                    activityresult.CellDataState = VulkanCellDataResult.Status.GetStickerLines;
                    Update(ActivityEventState.DataChanged);

                    // download cell file
                    LoadCellData();
                }
            }

            // Returns true on every path; the load's outcome is reported through Update and
            // Result, not through the return value.
            return true;
        }

        public override void End()
        {
            // Ends the writer and clears the field, so a second End does not end it again.
            if (dataWriter != null)
            {
                dataWriter.End();
                dataWriter = null;
            }

            base.End();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Load the current sticker data.
        /// </summary>
        private void LoadCellData()
        {
            activityresult.CellDataState = VulkanCellDataResult.Status.InitializeLoader;
            Update(ActivityEventState.UsageDataChanged);

            Sticker stickerToLoad = (DeviceContext.GetDataBlock()
                 as VulkanData).Earom.GetSticker(StickerType.PreScaler);

            //loads the prsticker data into the sticker item. Starting from the LineBase not from 0.

            stickerToLoad.ErrorLine = -1;
            for (int i = 0; i < stickerToLoad.LineCount && i < activityresult.PreScaler.Count; ++i)
            {
                stickerToLoad.SetLine(i + stickerToLoad.LineBase, activityresult.PreScaler[i]);
            }

            stickerToLoad = (DeviceContext.GetDataBlock()
                 as VulkanData).Earom.GetSticker(StickerType.TemperatureCompensation);

            // Becomes false when the device rejects any temperature-compensation line with
            // InvalidArgument. This flag decides both whether fine-adjustment lines are loaded and
            // which write command is used below.
            bool resultok = true;
            stickerToLoad.ErrorLine = -1;
            for (int i = 0; i < stickerToLoad.LineCount && i < activityresult.TempComp.Count; ++i)
            {
                // A rejected line does not stop the loop; the remaining lines are still set.
                if (stickerToLoad.SetLine(i + stickerToLoad.LineBase,
                    activityresult.TempComp[i]) == DevicePackageError.InvalidArgument)
                {
                    resultok = false;
                }
            }

            //load the fine adjustment data.
            if (!resultok && activityresult.FineAdjustmentAvailable)
            {
                //loads the fine adjustment sticker data into the sticker item. Starting from the LineBase not from 0.
                stickerToLoad = (DeviceContext.GetDataBlock()
                    as VulkanData).Earom.GetSticker(StickerType.FineAdjustment);

                // Fine-adjustment lines are loaded only when a temperature-compensation line was
                // rejected and the device reports FAD support.
                stickerToLoad.ErrorLine = -1;
                for (int i = 0; i < stickerToLoad.LineCount && i < activityresult.FineAdjustment.Count; ++i)
                {
                    stickerToLoad.SetLine(i + stickerToLoad.LineBase, 
                        activityresult.FineAdjustment[i]);
                }
            }

            //request to delete existing adjustments on the instrument
            activityresult.CellDataState = VulkanCellDataResult.Status.ConfirmClearAdjustment;
            // Cleared before asking, and read right after Update returns. Only a listener that
            // sets UserData to true during that call lets the load go on; otherwise it is
            // cancelled before anything is written.
            Result.UserData = false;
            Update(ActivityEventState.DataChanged);

            //ask the user: Do you really wish to clear the existing adjustments?
            if ((bool)Result.UserData == false)
            {
                activityresult.CellDataState = VulkanCellDataResult.Status.CancelCellDataLoad;
                Update(ActivityEventState.UsageDataChanged);
                return;
            }

            //write the cell data to the device
            if (resultok == false)
            {
                // A rejected temperature-compensation line selects WriteCellData, otherwise
                // WriteCellDataLoadPR is used. On a false return, the stickers' ErrorLine values
                // are checked to locate the fault.
                if (!dataWriter.Execute(DataID.WriteCellData, null))
                {
                    //an error occures, report to the user.
                    activityresult.CellDataState = VulkanCellDataResult.Status.ErrorInData;
                    // Checks prescaler, then temperature compensation, then fine adjustment, and
                    // stops at the first sticker whose ErrorLine is 0 or more. If none matches,
                    // ErrorLine ends as the fine-adjustment value and ErrorSticker keeps its
                    // previous value.
                    activityresult.ErrorLine = (DeviceContext.GetDataBlock() as
                        VulkanData).GetSticker(StickerType.PreScaler).ErrorLine;

                    if (activityresult.ErrorLine >= 0)
                    {
                        activityresult.ErrorSticker = StickerType.PreScaler;
                    }
                    else
                    {
                        activityresult.ErrorLine = (DeviceContext.GetDataBlock() as
                            VulkanData).GetSticker(StickerType.TemperatureCompensation).ErrorLine;

                        if (activityresult.ErrorLine >= 0)
                        {
                            activityresult.ErrorSticker = StickerType.TemperatureCompensation;
                        }
                        else
                        {
                            activityresult.ErrorLine = (DeviceContext.GetDataBlock() as
                                VulkanData).GetSticker(StickerType.FineAdjustment).ErrorLine;

                            if (activityresult.ErrorLine >= 0)
                            {
                                activityresult.ErrorSticker = StickerType.FineAdjustment;
                            }
                        }
                    }

                    Update(ActivityEventState.UsageDataChanged);
                    return;
                }
            }
            else
            {
                // Only the prescaler sticker is checked here. If its ErrorLine is negative,
                // ErrorLine stays negative and ErrorSticker keeps its previous value.
                if (!dataWriter.Execute(DataID.WriteCellDataLoadPR, null))
                {
                    //an error occures, report to the user.
                    activityresult.CellDataState = VulkanCellDataResult.Status.ErrorInData;
                    activityresult.ErrorLine = (DeviceContext.GetDataBlock() as
                        VulkanData).GetSticker(StickerType.PreScaler).ErrorLine;

                    if (activityresult.ErrorLine >= 0)
                    {
                        activityresult.ErrorSticker = StickerType.PreScaler;
                    }

                    Update(ActivityEventState.UsageDataChanged);
                    return;
                }
            }
        }

        /// <summary>
        /// Get the specific sticker (0, 2, 1), read it out and convert all data to a string.
        /// </summary>
        /// <param name="stickerType"></param>
        /// <returns></returns>
        private bool GetSticker(StickerType stickerType)
        {
            // Returns false only when the current device is not Vulkan. For a Vulkan device it
            // returns true even when the sticker is skipped, and the matching list is replaced
            // only when a sticker was found.
            Sticker currentsticker = null;
            String line = String.Empty;

            //Get the sticker.
            Device validDevice = DeviceManager.Instance.CurrentDevice;

            if (validDevice.BasePlatform == Platforms.Vulkan)
            {
                currentsticker = (validDevice.GetDataBlock() as VulkanData).GetSticker(stickerType);

                // Without FAD support the fine-adjustment sticker is dropped, so its list is left
                // untouched.
                if (stickerType == StickerType.FineAdjustment)
                {
                    if (!(validDevice.GetDataBlock() as VulkanData).Earom.IsFADAvailable())
                    {
                       currentsticker = null;
                    }
                }

                (validDevice.GetDataBlock() as VulkanData).Earom.IsEmptySticker(stickerType);
            }
            else
            {
                return false;
            }

            if (currentsticker != null)
            {
                List<string> stickerlist = new List<string>();

                // Walks lines LineBase through LineBase + LineCount - 1, the same range
                // LoadCellData writes.
                for (int i = currentsticker.LineBase;
                    i < currentsticker.LineBase + currentsticker.LineCount; ++i)
                {
                    line = currentsticker.GetLine(i);
                    // Trailing NUL, 'x' and '-' characters are stripped, and lines that become
                    // empty are dropped. Example: "12.5x--" becomes "12.5", while "xx--" is
                    // skipped. Dropped lines leave no placeholder, so LoadCellData writes the
                    // remaining ones to consecutive lines from LineBase.
                    line = line.TrimEnd(new char[] { '\0', 'x', '-' });

                    if (i != currentsticker.LineBase + currentsticker.LineCount
                        && line != String.Empty)
                    {
                        stickerlist.Add(line);
                    }
                }

                if (stickerType == StickerType.PreScaler)
                {
                    activityresult.PreScaler = stickerlist;
                }

                if (stickerType == StickerType.TemperatureCompensation)
                {
                    activityresult.TempComp = stickerlist;
                }

                if (stickerType == StickerType.FineAdjustment)
                {
                    activityresult.FineAdjustment = stickerlist;
                }
            }

            return true;
        }

        /// <summary>
        /// Forwards only a successful Completed and any ErrorOccurred; a Completed event without
        /// success, and every other state, raise nothing here.
        /// </summary>
        private void OnDataWriterUpdatedEvent(object sender, UpdatedEventArgs e)
        {
            //converts the datawriter events into issue events.
            if (e.Result.State == ActivityEventState.Completed && e.Result.Success)
            {
                Result.Success = true;
                Update(ActivityEventState.Completed);
            }

            //an error occures
            if (e.Result.State == ActivityEventState.ErrorOccurred)
            {
                Result.Error = e.Result.Error;
                Update(ActivityEventState.ErrorOccurred);
            }
        }

        /// <summary>
        /// Queries the Earom of the device context directly and does not depend on Execute having
        /// run.
        /// </summary>
        public bool IsStickerEmpty(StickerType sticker)
        {
            return (DeviceContext.GetDataBlock() as VulkanData).Earom.IsEmptySticker(sticker);
        }

        #endregion
    }
}
