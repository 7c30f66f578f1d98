namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Comparator linearity steps; a preload comes before and after the reference weight.
    /// </summary>
    public enum ComparatorLinearityState
    {
        Zeroing,
        WaitingForPreload1,
        WaitingForRefWeight,
        WaitingForPreload2,
        // Names the callers use, numbered on from the members above.
        LINEARITYSTATE_LOAD,
        LINEARITYSTATE_PRELOADS,
        LINEARITYSTATE_REMOVEWEIGHT,
    }
}
