/*
 * Environment: undefined at -1, then VeryStable to VeryUnstable at 0 to 4.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41Environment
    {
        undefined = -1,
        VeryStable = 0,
        Stable =1,
        Standard = 2,
        Unstable = 3,
        VeryUnstable = 4
    }
}
