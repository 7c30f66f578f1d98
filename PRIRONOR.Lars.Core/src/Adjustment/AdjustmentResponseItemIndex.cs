namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Positions of the fields in an adjustment reply, after the command name (0) and status (1).
    /// </summary>
    public enum AdjustmentResponseItemIndex
    {
        State = 2,
        Prompt = 3,
        AdjustState = 4,
        PromptType = 5
    }
}
