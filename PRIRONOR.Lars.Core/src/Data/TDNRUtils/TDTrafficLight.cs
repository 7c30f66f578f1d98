/*
 * Traffic light values: Off is 0, then Red, Yellow and Green at 1 to 3.
 */
namespace PRIRONOR.Lars.Core.Data.TDNRUtils
{
    public enum TDTrafficLight
    {
        Off = 0,
        Red = 1,
        Yellow = 2,
        Green = 3
    }
}
