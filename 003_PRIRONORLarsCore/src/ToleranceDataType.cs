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
        Repeatability = 4
    }
}
