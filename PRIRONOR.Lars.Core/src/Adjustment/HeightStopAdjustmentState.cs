/*
 * Height-stop adjustment steps: read the upper and lower stop positions, then move to the middle.
 */
namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum HeightStopAdjustmentState
    {
        _1GotoUpperStop,
        _2ReadUpperPosition,
        _3GotoLowerStop,
        _4ReadLowerPosition,
        _7GotoMiddlePosition
    }
}
