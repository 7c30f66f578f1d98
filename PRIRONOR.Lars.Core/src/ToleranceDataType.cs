using System;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Enum for tolerance test type
    /// </summary>
    public enum ToleranceDataType
    {
        /// <summary>
        /// None tolerance
        /// </summary>
        None = 0,

        /// <summary>
        /// Eccentricity tolerance
        /// </summary>
        Eccentricity = 1,

        /// <summary>
        /// Linearity tolerance
        /// </summary>
        Linearity = 2,

        /// <summary>
        /// Sensitivity tolerance
        /// </summary>
        Sensitivity = 3,

        /// <summary>
        /// Repeatability tolerance
        /// </summary>
        Repeatability = 4,
        // Names the callers use, numbered on from the members above.
        StabilityToleranceType,
        // Other spellings the callers use, with the values of the members they name.
        TOLERANCE_ECCENTRICITY = Eccentricity,
        TOLERANCE_LINEARITY = Linearity,
        TOLERANCE_REPEATABILITY = Repeatability,
        TOLERANCE_SENSITIVITY = Sensitivity,
    }
}
