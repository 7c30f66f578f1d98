/*
 * Single-bit values from 0x01 to 0x20 that can be ORed into a mask; for example, CenterWeight ORed
 * with LeftFrontWeight is 3, and None is 0.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum EccentricityTestPosition
    {
        None = 0x0,
        CenterWeight = 0x00000001,
        LeftFrontWeight = 0x00000002,
        LeftRearWeight = 0x00000004,
        RightRearWeight = 0x00000008,
        RightFrontWeight = 0x00000010,
        CenterValue = 0x00000020
    }
}
