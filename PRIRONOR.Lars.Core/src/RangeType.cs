namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// How many ranges this device have.
    /// </summary>
    public enum RangeType
    {
        /// <summary>
        /// The range type is unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// A single-range type of device.
        /// </summary>
        SingleRange = 0,

        /// <summary>
        /// A dual-range type of device.
        /// </summary>
        DualRange = 1,

        /// <summary>
        /// A delta-range type of device.
        /// </summary>
        DeltaRange = 2
    }
}
