/*
 * Like EccentricityTestState, but with numbered weights and with Done at 6 in place of the second
 * center wait.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum USP41EccentricityTestState
    {
        Initial,
        WaitingFirstCenterWeight,
        WaitingFor1stWeight,
        WaitingFor2ndWeight,
        WaitingFor3rdWeight,
        WaitingFor4thWeight,
        Done
    }
}
