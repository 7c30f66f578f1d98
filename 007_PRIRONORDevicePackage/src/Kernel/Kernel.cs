using System.Collections.Generic;

using NameValueSection = System.Collections.Generic.Dictionary<string, string>;

using PRIRONOR.Singularity.Collections;
using PRIRONOR.Singularity.Logging;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

using PRIRONOR.DevicePackage.Events;
using PRIRONOR.DevicePackage.Packages;

using PRIRONOR.DevicePackage.Interfaces.GUI;
using PRIRONOR.DevicePackage.Interfaces.Client;
using PRIRONOR.DevicePackage.DataTypes;

namespace PRIRONOR.DevicePackage.Kernel
{
    #region Adjustment

    public enum AdjustmentMethod
    {
        /// <summary>
        /// Explicit codes from 1 to 0x13. They are kept fixed so the numeric value of each method
        /// does not change.
        /// </summary>
        ExternalUserVerification =                     0x01,
        ExternalUserCalibration =                      0x02,
        External3PtCoarseUserLinearizationWithUserCalibration = 0x03,
        ExternalFactoryCalibration =                   0x04,
        External3PtCoarseFactoryLinearization =        0x05,
        External3PtFineFactoryLinearization =          0x06,
        External5PtFineFactoryLinearization =          0x07,
        External2x3PtFineFactoryLinearization =        0x08,
        InternalUserVerification =                     0x09,
        InternalUserCalibration =                      0x0A,
        Internal3PtCoarseUserLinearizationIncludingUserCalibration = 0x0B,
        Internal3PtFineUserLinearizationIncludingUserCalibration = 0x0C,
        Internal2x3PtFineUserLinearizationIncludingUserCalibration = 0x0D,
        UserStandardCalibration =                      0x0E,
        InternalFactoryCalibration =                   0x0F,
        Internal3PtCoarseFactoryLinearization =        0x10,
        Internal3PtFineFactoryLinearization =          0x11,
        Internal2x3PtFineFactoryLinearization =        0x12,
        FactoryStandardCalibration =                   0x13
    }

    public enum AdjustmentTrigger
    {
        User,
        TemperatureFACT,
        TimeIntervalFACT,
        DayTimeFACT,
        StartupFACT
    }

    #endregion

    #region Activity
    // define the delegates
    public delegate void ActivityUpdatedEventHandler(object sender, UpdatedEventArgs e);
    public delegate void ActivityTerminatedEventHandler(object sender, TerminatedEventArgs e);

    // define the event state types
    public enum ActivityEventState {
        /// <summary>
        /// -1 means no state. The values after it count up from 0, so inserting a member renumbers
        /// all the ones that follow it.
        /// </summary>
        None = -1,
        Initialize,
        Busy,
        Done,
        TimedOut,
        Error,
        Undo,
        Reset,
        Query,
        Next,
        Retry,
    };
    #endregion
}
