namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Balance families; undefined is -1, and the numbers match the MinWeigh BalanceFamily enum.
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
        // Names the callers use, numbered on from the members above: the families of the
        // weighing-parameter reads and writes, and the terminal-and-bridge and mono-sensor ones.
        BD,
        D1,
        I,
        J,
        L,
        MD,
        MS,
        P,
        XP,
        ReferenceMonoSensor,
        XPR_XPE_TerminalBridge,
        XSR_XPR_TerminalBridge,
        // Other spellings the callers use, with the values of the members they name: the family
        // strings of DetermineBalanceFamily ("AT/MT/UMT" is AT) and the family selector's items.
        AX_MX = AX_SWVersionTwoPointZeroHigher,
        AT = AT_MT_UMT,
        PJ = AJ_PJ,
        PB = AB_PB,
        PM = AM_PM,
        PB_S = ABdashS_PBdashS,
        PG_S = AG_PGdashS,
        PR = PR_SR,
        ML = MP_MS_ML,
        XSA = XS_XP_Analytical,
        XSR = XS_XP_Precision,
        AnyType = Anytype,
        // A balance that isn't listed: "Any type".
        Custom = Anytype,
        // No family found: the value DetermineBalanceFamily starts from.
        Invalid = undefined,
    }
}
