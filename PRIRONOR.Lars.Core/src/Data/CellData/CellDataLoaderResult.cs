/*
 * Result object for a cell data loader activity. It holds the loader's status, identification
 * strings, progress range and position, answer error count, a reset request and an int bit set of
 * pending actions and errors.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data.CellData
{
    public class CellDataLoaderResult : ActivityResult
    {
        /// <summary>
        /// Each value is a single bit, so several combine in the int Flags. For example,
        /// UpdateState | StepProgress gives 0x41, and (Flags &amp; 0x40) != 0 tests for
        /// StepProgress.
        /// </summary>
        public enum FlagValues
        {
            None = 0,
            UpdateState = 0x01,
            WrongSerialNumber = 0x02,
            WrongCellID = 0x04,
            ChangeState = 0x08,
            InitProgressBar = 0x10,
            ClearAdjustments = 0x20,
            StepProgress = 0x40,
            ShowErrorCount = 0x80,
            PromptServiceMode = 0x100,
            RestartTimerOccured = 0x200,
            WrongPCBACIdentification = 0x400,
            DaVinciBalanceErrorMessage = 0x800
        }

        public CellDataLoaderStatus Status { get; set; }
        public int Flags { get; set; }
        public string SerialNumber { get; set; }
        public string CellDataFileName { get; set; }
        public string CellID { get; set; }
        public string PCBACID { get; set; }
        public int ProgressMin { get; set; }
        public int ProgressMax { get; set; }
        public int Progress { get; set; }
        public int AnswerErrorCount { get; set; }
        public bool ResetDevice { get; set; }

        /// <summary>
        /// DaVinci: Reply to the XP0238 command and saves the data in the balance
        /// </summary>
        public string ReplyToXP0238 { get; set; }
    }
}
