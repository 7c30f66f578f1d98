namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Lengths of the texts the USP41 settings write to the balance.
    /// </summary>
    public enum USP41StringLimits
    {
        MaxMethodNameLength = 20
    }
}
