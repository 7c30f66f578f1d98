/*
 * Weighing mode: undefined at -1, then Universal to Checkweighing at 0 to 3.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41WeighingMode
    {
        undefined = -1,
        Universal = 0,
        Dosing = 1,
        SensorMode = 2,
        Checkweighing = 3,
    }
}
