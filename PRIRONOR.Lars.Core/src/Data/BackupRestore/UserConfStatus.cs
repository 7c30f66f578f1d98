/*
 * Progress of a user configuration transfer: None at 0, then the receiving and sending states,
 * then a success or error result, at 1 to 6.
 */
namespace PRIRONOR.Lars.Core.Data.BackupRestore
{
    public enum UserConfStatus
    {
        None = 0,
        A11_StartReceivingData = 1,
        A11_ReceivingData = 2,
        A11_StartSendingData = 3,
        A11_SendingData = 4,
        A11_FinishedSuccess = 5,
        A11_FinishedError = 6
    }
}
