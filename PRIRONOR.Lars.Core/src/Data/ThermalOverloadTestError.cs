/*
 * Thermal overload test result: None at 0, or one of two errors.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum ThermalOverloadTestError
    {
        None = 0,
        HighTemperatureOnSensor = 1,
        ThermalOverloadSwitchNotOk = 2
    }
}
