/*
 * Test kinds: undefined at -1, two USP variants at 0 and 1, and MinWeigh at 2.
 */
namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public enum TestType
    {
        undefined = -1,
        USPZeroPointOneRounded = 0,
        USPZeroPointOneZeroRounded = 1,
        MinWeigh = 2
    }
}
