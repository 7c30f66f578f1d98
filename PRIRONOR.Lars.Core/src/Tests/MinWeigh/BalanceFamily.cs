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
        // A name the callers use, numbered on from the members above.
        XsTerminal,
        // Other spellings the callers use, with the values of the members they name: the family
        // strings of DetermineBalanceFamily ("AT/MT/UMT" is MT) and the family selector's items.
        AX_MX_UMX = AX_SWVersionTwoPointZeroHigher,
        MX = AX_SWVersionTwoPointZeroHigher,
        MT = AT_MT_UMT,
        PJ = AJ_PJ,
        AB_PB_SB = AB_PB,
        PB = AB_PB,
        AE_PE = AE,
        PE = AE,
        AM_PM_SM = AM_PM,
        PM = AM_PM,
        AB_PBS = ABdashS_PBdashS,
        PB_S = ABdashS_PBdashS,
        AG_PG_SAG = AG_PGdashS,
        PG_S = AG_PGdashS,
        PR = PR_SR,
        MS = MP_MS_ML,
        MS_ML = MP_MS_ML,
        XX_Analytical = XS_XP_Analytical,
        XX_Precision = XS_XP_Precision,
        MarcoPoloPlus = Marco_Polo_Plus,
        MS_ML_T = Marco_Polo_Plus,
        AnyType = Anytype,
        GENERAL = Anytype,
        // A balance that isn't listed: "Any type".
        UnSupportedMetterAlnolor = Anytype,
        NotInThisList = Anytype,
        // No family found: the value DetermineBalanceFamily starts from.
        UNDEFINED = undefined,
        UNKNOWN = undefined,
        Unknown = undefined,
        None = undefined,
        NotKnown = undefined,
    }
}
