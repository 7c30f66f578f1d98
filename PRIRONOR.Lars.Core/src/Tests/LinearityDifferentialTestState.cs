/*
 * Initializing is 2, after the two waiting states, and Done is 3.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum LinearityDifferentialTestState
    {
        WaitingForEmptyWeight,
        WaitingForLoadWeight,
        Initializing,
        Done
    }
}
