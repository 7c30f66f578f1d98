/*
 * Weighing mode: undefined at -1, then Universal to Checkweighing at 0 to 3.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum WeighingMode
    {
        undefined = -1,
        Universal = 0,
        Dosing = 1,
        SensorMode = 2,
        Checkweighing = 3,
    }
}
