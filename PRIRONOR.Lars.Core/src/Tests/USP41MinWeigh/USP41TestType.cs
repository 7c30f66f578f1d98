namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// USP41 test types; undefined is -1.
    /// </summary>
    public enum USP41TestType
    {
        undefined = -1,
        USPZeroPointOneRounded = 0,
        USPZeroPointOneZeroRounded = 1,
        MinWeigh = 2,
        // Other spellings the callers use, with the values of the members they name: the USP41
        // settings run every tare test as type 2, the repeatability test.
        Repeatability = MinWeigh,
    }
} 
