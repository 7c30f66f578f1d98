/*
 * Balance types 0 to 13; each value matches BalanceFamily by number, from
 * AX_SWVersionTwoPointZeroHigher at 0 to Marco_Polo_Plus at 12, and ANY is 13, like Anytype.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum MinWeighBalType
    {
        MW_BalType_AX_New = 0,
        MW_BalType_AT_MT = 1,
        MW_BalType_AJ_PJ = 2,
        MW_BalType_AB_PB = 3,
        MW_BalType_AE = 4,
        MW_BalType_AM_PM = 5,
        MW_BalType_ABS_PBS = 6,
        MW_BalType_AG_PGS = 7,
        MW_BalType_PR_SR = 8,
        MW_BalType_MP = 9,
        MW_BalType_XS_XP = 10,
        MW_BalType_XS_XP_Precision = 11,
        MW_BalType_Marco_Polo_Plus = 12,
        MW_BalType_ANY = 13
    }
}
