/*
 * Eccentricity test states, implicitly 0 to 6: Initial, then waiting for the center, the four
 * corners and the center again.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum EccentricityTestState
    {
        Initial,
        WaitingFirstCenterWeight,
        WaitingForLeftFrontWeight,
        WaitingForLeftRearWeight,
        WaitingForRightRearWeight,
        WaitingForRightFrontWeight,
        WaitingForSecondCenterWeight
    }
}
