namespace PRIRONOR.Lars.Core.Data.Godot
{
    /// <summary>
    /// Linearity test kinds.
    /// </summary>
    public enum LinearityType
    {
        Absolute = 0,
        Differential = 1,
        // Names the callers use, numbered on from the members above.
        Relative,
    }
}
