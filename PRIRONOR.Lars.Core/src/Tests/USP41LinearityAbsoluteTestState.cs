/*
 * Empty, loaded and Done, implicitly 0 to 2, as in LinearityAbsoluteTestState.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum USP41LinearityAbsoluteTestState
    {

        WaitingForEmptyWeight,
        WaitingForLoadWeight,
        Done
    }
}
