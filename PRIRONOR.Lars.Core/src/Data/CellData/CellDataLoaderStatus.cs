/*
 * Status values of the cell data loader: No at 0, then thirteen named steps, each set explicitly
 * to a number from 1 to 13.
 */
namespace PRIRONOR.Lars.Core.Data.CellData
{
    public enum CellDataLoaderStatus
    {
        No = 0,
        TryXP0238 = 1,
        SerieNumb = 2,
        CellID = 3,
        ClearEarom = 4,
        CleaningRS = 5,
        UnlockXP = 6,
        UnlockXM = 7,
        UnlockXA = 8,
        WriteTK = 9,
        RestartAfterWriteTK = 10,
        SetRestartMode = 11,
        AnalogPCBAC = 12,
        ConnectToDaVinci = 13
    }
}
