/*
 * Three tare groups numbered from 0, so Tare1 is 0.
 */
namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    public enum CompTareGroup
    {
        Tare1 = 0,
        Tare2 = 1,
        Tare3 = 2
    }
}
