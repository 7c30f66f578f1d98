namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Services of the comparator screens, with their LarsServiceId values.
    /// </summary>
    public enum SACScalesServices
    {
        BALANCERESULTSREPCOMBI = LarsServiceId.RepeatabilityCombinedTest
    }
}
