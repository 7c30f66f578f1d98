namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// USP41 tare groups, numbered from 0.
    /// </summary>
    public enum USP41TareGroup
    {
        Tare1 = 0,
        Tare2 = 1,
        Tare3 = 2
    }
}
