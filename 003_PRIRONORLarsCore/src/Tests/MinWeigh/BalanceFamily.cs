namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Balance families; undefined is -1, and the numbers match the ComparatorCalibration enum.
    /// </summary>
    public enum BalanceFamily
    {
        undefined = -1,
        AX_SWVersionTwoPointZeroHigher = 0,
        AT_MT_UMT = 1,
        AJ_PJ = 2,
        AB_PB = 3,
        AE = 4,
        AM_PM = 5,
        ABdashS_PBdashS = 6,
        AG_PGdashS = 7,
        PR_SR = 8,
        MP_MS_ML = 9,
        XS_XP_Analytical = 10,
        XS_XP_Precision = 11,
        Marco_Polo_Plus = 12,
        Anytype = 13,
        // Names the callers use, numbered on from the members above.
        UNKNOWN,
        AB_PBS,
        AB_PB_SB,
        AE_PE,
        AG_PG_SAG,
        AM_PM_SM,
        AX_MX_UMX,
        GENERAL,
        MS,
        MS_ML,
        MS_ML_T,
        MT,
        MX,
        None,
        NotInThisList,
        NotKnown,
        PB,
        PB_S,
        PE,
        PG_S,
        PJ,
        PM,
        PR,
        UnSupportedMetterAlnolor,
        XX_Analytical,
        XX_Precision,
        XsTerminal,
        // Other spellings the callers use, with the values of the members they name.
        AnyType = Anytype,
        MarcoPoloPlus = Marco_Polo_Plus,
        UNDEFINED = undefined,
        Unknown = UNKNOWN,
    }
}
