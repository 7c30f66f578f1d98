/*
 * Service interval mode: None at 0, then two modes at 1 and 2.
 */
namespace PRIRONOR.Lars.Core.Maintenance
{
    public enum ServiceIntervalMode
    {
        None = 0,
        ServiceInterval = 1,
        OperatingTimeSinceLastService = 2,
    }
}
