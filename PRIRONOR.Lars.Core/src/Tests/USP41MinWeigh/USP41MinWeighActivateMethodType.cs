using System;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// The minimum weighing methods selected in the user data, one bit each: method n is bit n-1.
    /// </summary>
    [Flags]
    public enum USP41MinWeighActivateMethodType
    {
        MethodDescription1 = 1,
        MethodDescription2 = 2,
        MethodDescription3 = 4,
        MethodDescription5 = 16
    }
}
