/*
 * Process size: undefined at -1, Big to Small at 0 to 2, and Off at 3.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41WeighingProcess
    {
        undefined = -1,
        Big = 0,
        Medium = 1,
        Small = 2,
        Off = 3
    }
}
