/*
 * Single-bit values from 0x01 to 0x20 for ORing positions; First to Fourth take the same bits as
 * the corner names of EccentricityTestPosition.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum USP41EccentricityTestPosition
    {
        None = 0x0,
        CenterWeight = 0x00000001,
        FirstWeight = 0x00000002,
        SecondWeight = 0x00000004,
        ThirdWeight = 0x00000008,
        FourthWeight = 0x00000010,
        CenterValue = 0x00000020
    }
}
