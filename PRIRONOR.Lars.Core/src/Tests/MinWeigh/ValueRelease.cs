/*
 * Value release: undefined at -1, then VeryFast to VeryReliable at 0 to 4.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum ValueRelease
    {
        undefined = -1,
        VeryFast = 0,
        Fast = 1,
        ReliablePlusFast = 2,
        Reliable = 3,
        VeryReliable = 4,
    }
}
