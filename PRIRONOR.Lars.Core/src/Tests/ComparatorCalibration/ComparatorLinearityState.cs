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
        // Other spellings the callers use, with the values of the members they name: the linearity
        // screen's prompts for the preloads, the reference weight and its removal.
        LINEARITYSTATE_PRELOADS = WaitingForPreload1,
        LINEARITYSTATE_LOAD = WaitingForRefWeight,
        LINEARITYSTATE_REMOVEWEIGHT = WaitingForPreload2,
    }
}
