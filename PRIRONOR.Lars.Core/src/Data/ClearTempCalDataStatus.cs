/*
 * Status of clearing temperature calibration data: None, then three line writes at 1 to 3.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum ClearTempCalDataStatus
    {
        None = 0,
        WriteFirstLine = 1,
        WriteSecondLine = 2,
        WriteThirdLine = 3
    }
}
