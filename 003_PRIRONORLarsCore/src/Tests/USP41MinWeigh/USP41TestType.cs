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
        // Names the callers use, numbered on from the members above.
        Repeatability,
    }
} 
