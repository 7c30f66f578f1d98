namespace PRIRONOR.Lars.Core.Data.Godot
{
    /// <summary>
    /// Linearity test kinds.
    /// </summary>
    public enum LinearityType
    {
        Absolute = 0,
        Differential = 1
    }
}
