/*
 * OneS to ThreeS are 0 to 2, and undefined is -1.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41ExpansionFactor
    {
        undefined = -1,
        OneS = 0,
        TwoS = 1,
        ThreeS = 2
    }
}
