namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Tare groups, numbered from 0.
    /// </summary>
    public enum TareGroup
    {
        Tare1 = 0,
        Tare2 = 1,
        Tare3 = 2
    }
}
