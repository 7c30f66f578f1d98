/*
 * TD loader status: Nil at 0, the steps in between, then FinishedWithOK at 9 and FinishedWithError
 * at 10.
 */
namespace PRIRONOR.Lars.Core.Data.TDNRUtils
{
    public enum TDLoaderStatus
    {
        Nil = 0,
        WriteTD = 1,
        WriteTDStarted = 2,
        WriteType = 3,
        WriteTDNR = 4,
        ReadClass = 5,
        RestartBalanceXP0701 = 6,
        RestartBalanceXP0400 = 7,
        StartUp = 8,
        FinishedWithOK = 9,
        FinishedWithError = 10
    }
}
