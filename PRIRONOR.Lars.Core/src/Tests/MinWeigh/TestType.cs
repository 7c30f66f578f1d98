namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Test types; undefined is -1.
    /// </summary>
    public enum TestType
    {
        undefined = -1,
        USPZeroPointOneRounded = 0,
        USPZeroPointOneZeroRounded = 1,
        MinWeigh = 2,
        // Other spellings the callers use, with the values of the members they name.
        EMPE = MinWeigh,
        USP = USPZeroPointOneZeroRounded,
        Min = MinWeigh,
    }
}
