/*
 * Adapter size: undefined at -1, then Big, Medium and Small at 0 to 2.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum VibrationAdapter
    {
        undefined = -1,
        Big = 0,
        Medium = 1,
        Small = 2
    }
}
