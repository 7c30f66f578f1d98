/*
 * Status values for handling a user configuration, from Nil at 0 through Busy at 11, each given an
 * explicit number.
 */
namespace PRIRONOR.Lars.Core.Data.BackupRestore
{
    public enum UserConfigurationStatus
    {
        Nil = 0,
        WaitingForHA61Data = 1,
        WaitingForHA62Data = 2,
        WaitingForHA6XXData = 3,
        WaitingForCommonHA4XXData = 4,
        WaitingFor_HrSpecific_HA4XXData = 5,
        WaitingFor_HgSpecific_HA4XXData = 6,
        ProcessingList = 7,
        FinishedList = 8,
        WritingEarom = 9,
        WaitingForHAConfirm = 10,
        Busy = 11,
        /// <summary>
        /// The A11 states repeat those of UserConfStatus but sit at 12 to 17, not 1 to 6, so a cast
        /// between the two enums gives the wrong state.
        /// </summary>
        A11_StartReceivingData = 12,
        A11_ReceivingData = 13,
        A11_StartSendingData = 14,
        A11_SendingData = 15,
        A11_FinishedSuccess = 16,
        A11_FinishedError = 17,
    }
}
