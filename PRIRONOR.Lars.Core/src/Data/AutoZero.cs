/*
 * Two-state switch for automatic zeroing, with Off at 0 and On at 1.
 */
namespace PRIRONOR.Lars.Core.Data
{
    public enum AutoZero
    {
        Off = 0,
        On = 1
    }
}
