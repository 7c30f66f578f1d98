namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// USP41 tare groups, numbered from 0.
    /// </summary>
    public enum USP41TareGroup
    {
        Tare1 = 0,
        Tare2 = 1,
        Tare3 = 2,
        // Other spellings the callers use, with the values of the members they name.
        BaseTare = Tare1,
        MainTare = Tare1,
        LowRange = Tare1,
        MiddleRange = Tare2,
        HighRange = Tare3,
        Minimum = Tare1,
        Group1 = Tare1,
        GroupI = Tare1,
    }
}
