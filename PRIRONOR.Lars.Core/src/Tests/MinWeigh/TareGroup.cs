namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Tare groups, numbered from 0.
    /// </summary>
    public enum TareGroup
    {
        Tare1 = 0,
        Tare2 = 1,
        Tare3 = 2,
        // Other spellings the callers use, with the values of the members they name.
        TareGroup1 = Tare1,
        TareGroup2 = Tare2,
        TareGroup3 = Tare3,
        TareSet_1 = Tare1,
        TareSet_2 = Tare2,
        TareSet_3 = Tare3,
        Min1 = Tare1,
        Min2 = Tare2,
        Min3 = Tare3,
        One = Tare1,
        Three = Tare3,
        Two = Tare2,
    }
}
