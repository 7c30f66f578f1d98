namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Balance families as the USP41 settings name them, with their USP41BalanceFamily values.
    /// </summary>
    public enum USP41BalanceFamilies
    {
        brUnknown = USP41BalanceFamily.undefined,
        MSMSD = USP41BalanceFamily.MP_MS_ML,
        MarcoPoloPlusMarc3700 = USP41BalanceFamily.Marco_Polo_Plus,
        TigrisGwp = USP41BalanceFamily.TigrisGwp
    }
}
