using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data.CellData
{
    /// <summary>
    /// Class for the result of the CellData
    /// </summary>
    public class VulkanCellDataResult : ActivityResult
    {
        /// <summary>
        /// Steps of a cell data load in the order the activity sets them; CancelCellDataLoad and
        /// ErrorInData end a load early.
        /// </summary>
        public enum Status
        {
            None,
            InitializeLoader,
            GetStickerLines,
            ConfirmClearAdjustment,
            CancelCellDataLoad,
            ErrorInData
        }

        /// <summary>
        /// Lists start empty, so reading them before any sticker is loaded is valid and loads zero
        /// lines.
        /// </summary>
        public VulkanCellDataResult()
        {
            PreScaler = new List<string>();
            TempComp = new List<string>();
            FineAdjustment = new List<string>();
        }

        public Status CellDataState { get; set; }
        /// <summary>
        /// Line number within ErrorSticker; negative when no sticker reported a bad line.
        /// </summary>
        public int ErrorLine { get; set; }
        public StickerType ErrorSticker { get; set; }

        /// <summary>
        /// pre scaler input data
        /// </summary>
        public List<string> PreScaler { get; set; }

        /// <summary>
        /// temperature compensation input data
        /// </summary>
        public List<string> TempComp { get; set; }

        /// <summary>
        /// fine adjustment input data
        /// </summary>
        public List<string> FineAdjustment { get; set; }

        public bool FineAdjustmentAvailable { get; set; }

        public Sticker Sticker_PRC { get; set; }
        public Sticker Sticker_STD { get; set; }
        public Sticker Sticker_FAD { get; set; }
    }
}
