using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Contains the possible settings for calibration and adjustment.
    /// </summary>
    public class SelectableCalibrationResult
	{
        /// <summary>
        /// Gets or sets whether the device allows an external adjustment 
        /// (normal calibration mode).
        /// </summary>
        /// <value>True if an external adjustment is possible; false otherwise.</value>
        public bool ExternalCalibrationPermissible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the device allows an internal adjustment 
        /// (adjust in operation mode).
        /// </summary>
        /// <value>True if an internal adjustment is possible; false otherwise.</value>
        public bool InternalCalibrationPermissible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the device allows FACT (Factory Adjustment Calibration Technology).
        /// </summary>
        /// <value>True if FACT is possible; false otherwise.</value>
        public bool FACTPermissible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the device allows FACT On/Off (Factory Adjustment Calibration Technology On/Off).
        /// </summary>
        /// <value>True if FACT On/Off is possible; false otherwise.</value>
        public bool FACTSwitchOnOff
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the device's FACT (Factory Adjustment Calibration Technology) is active.
        /// </summary>
        /// <value>True if FACT is active; false otherwise.</value>
        public bool FACTStatusActive
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the device's calibration status is external.
        /// </summary>
        /// <value>True if the calibration status is external; false otherwise.</value>
        public bool CalibrationStatusExternal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the device allows a power on FACT On/Off (Factory Adjustment Calibration Technology On/Off).
        /// True if power on FACT On/Off is possible; false otherwise.
        /// </summary>
        public bool PowerOnFactActive
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets whether the device allows a time controlled adjustment (CALT).
        /// </summary>
        /// <value>True if CALT is permissible; false otherwise.</value>
        public bool TimeCalibrationPermissible
        {
            get;
            set;
        }
    }
}
