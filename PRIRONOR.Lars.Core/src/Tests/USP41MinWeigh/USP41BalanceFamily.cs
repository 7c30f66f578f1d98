/*
 * Families -1 to 13 match the other BalanceFamily enums, but 14 differs: it is TigrisGwp here, and
 * BD or XsTerminal there, so casts agree only up to 13.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41BalanceFamily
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
        TigrisGwp = 14,
    }
}
