namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Defines the direction of the adjustment.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// No direction.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Clockwise
        /// </summary> 
        Clockwise = 0x01,

        /// <summary>
        /// Counter-clockwise
        /// </summary>
        CounterClockwise = 0x02,
    }
}
