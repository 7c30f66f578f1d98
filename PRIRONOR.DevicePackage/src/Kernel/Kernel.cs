using System.Collections.Generic;

using NameValueSection = System.Collections.Generic.Dictionary<string, string>;


using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;

using PRIRONOR.DevicePackage.Events;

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
        FactoryStandardCalibration =                   0x13,
        // Other spellings the callers use, with the values of the members they name.
        FactoryCalibraExternal = ExternalFactoryCalibration,
        FactoryCalibraInternal = InternalFactoryCalibration,
        Linear3ptCoarseExternal = External3PtCoarseUserLinearizationWithUserCalibration,
        Linear3ptCoarseFacExternal = External3PtCoarseFactoryLinearization,
        Linear3ptCoarseFacInternal = Internal3PtCoarseFactoryLinearization,
        Linear3ptCoarseInternal = Internal3PtCoarseUserLinearizationIncludingUserCalibration,
        Linear3ptFineFacExternal = External3PtFineFactoryLinearization,
        Linear3ptFineFacInternal = Internal3PtFineFactoryLinearization,
        Linear3ptFineInternal = Internal3PtFineUserLinearizationIncludingUserCalibration,
        Linear3x3ptFineFacExternal = External2x3PtFineFactoryLinearization,
        Linear3x3ptFineFacInternal = Internal2x3PtFineFactoryLinearization,
        Linear3x3ptFineInternal = Internal2x3PtFineUserLinearizationIncludingUserCalibration,
        Linear5ptFineFacExternal = External5PtFineFactoryLinearization,
        UserCalibraExternal = ExternalUserCalibration,
        UserCalibraInternal = InternalUserCalibration,
        UserVerificationExternal = ExternalUserVerification,
        UserVerificationInternal = InternalUserVerification,
    }

    public enum AdjustmentTrigger
    {
        User,
        TemperatureFACT,
        TimeIntervalFACT,
        DayTimeFACT,
        StartupFACT,
        // Other spellings the callers use, with the values of the members they name.
        DayTime = DayTimeFACT,
        Power = StartupFACT,
        Temperature = TemperatureFACT,
        Time = TimeIntervalFACT,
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
        // Names the callers use, numbered on from the members above.
        ENDED,
        Started,
        Aborted,
        UpdateStatusOnly,
        Active,
        Ready,
        Updated,
        DataChanged,
        Idle,
        OK,
        Terminated,
        Waiting,
        End,
        Preliminary,
        Initialized,
        UpdatedByEvent,
        Input,
        Rejected,
        Passed,
        Request,
        UsageDataChanged,
        WaitingForInput,
        Cancelled,
        DataProvided,
        NeedRequest,
        PartOK,
        Progress,
        Queued,
        UpdateStatusHandlerOnly,
        WORK_STOPPED,
        ActionBegan,
        ActionUpdated,
        CompleteUpdating,
        ContinueWithCustomStateHandling,
        EndOfDialog,
        Incomplete,
        PartialDataAvailable,
        Status,
        Accepted,
        ActivityEnded,
        Begin,
        Created,
        DataAvailable,
        Incorrect,
        Partial,
        Pending,
        ReadingData,
        Undone,
        UpdatedByRequest,
        UpdatedByStepBack,
        UpdatedByStepReset,
        Activated,
        Activity,
        Attribute,
        BreakAndRepeat,
        Cancelling,
        Change,
        Configured,
        Confirm,
        DataAvailableMedium,
        DataChangesAccepted,
        DataReceived,
        DataUpdateComplete,
        Denied,
        Dispose,
        Exception,
        ExecutingCancel,
        Final,
        Finishing,
        INPUT_REQUIRED,
        Information,
        InsideSubactivity,
        KeyPressed,
        LogMessage,
        Message,
        ModifiedData,
        NewDataAvailable,
        NoData,
        Notification,
        ObjectEdited,
        OfflineLinearTestEnter,
        PauseEvent,
        Prepared,
        Question,
        REPEATED,
        Rainbow2UnstableEvent,
        Read,
        ReceivedData,
        ResetCompleted,
        Resumed,
        Run,
        SERVICE_PERFORMED,
        Saved,
        SentCommands,
        Stable,
        StepCompleted,
        StopTest,
        Tare,
        UndoCompleted,
        UpdatingDataOK,
        User,
        UserRequest,
        WaitingForData,
        WaitingForInteraction,
        Warning,
        Finish,
        NotifyFinished,
        Success,
        Failed,
        // Other spellings the callers use, with the values of the members they name.
        Finished = Done,
        Completed = Done,
        Running = Busy,
        InProgress = Busy,
        GotTransportResult = Busy,
        GotProtocolResult = Done,
        Successful = Success,
        COMPLETED = Done,
        Complete = Done,
        FAILED = Failed,
        ActivityCompleted = Done,
        Processing = Busy,
        Start = Started,
        Executing = Busy,
        Failure = Failed,
        STARTED = Started,
        ActionFailed = Failed,
        Ended = ENDED,
        Cancel = Cancelled,
        Unsuccessful = Failed,
        Abort = Aborted,
        ErrorOccurred = Error,
        HaltedWithError = Error,
        EXECUTING = Busy,
        ExecuteFault = Failed,
        Successfull = Success,
        ActionInProgress = Busy,
        ExecuteSuccessful = Done,
        Initializing = Initialize,
        IsCancelled = Cancelled,
        OperationCompleted = Done,
        OperationDone = Done,
        Starting = Started,
        Timeout = TimedOut,
        Update = Updated,
        Wait = Waiting,
        Canceled = Cancelled,
        ERROR = Error,
        ErrorOccured = Error,
        Executed = Busy,
        IDLE = Idle,
        Init = Initialize,
        OnReset = Reset,
        OnUndo = Undo,
        RUNNING = Busy,
        SUCCEEDED = Success,
        Succeeded = Success,
        // The online tare test screens (LARSII TareTestOnline, USP41TareTestOnline) name the states of
        // their services (PRIRONOR.Lars.Core Tests.MinWeigh.TareTestOnline, Tests.USP41MinWeigh.USP41TareTestOnline) so.
        Resetted = Tare,
        ValueUpdated = Updated,
        WeighingActivityInProgress = Started,
        // The min-weigh settings screen (LARSII TareSettingsOnline) reads what its service (PRIRONOR.Lars.Core
        // Tests.MinWeigh.LoadMinWeighSettings) reports while it reads the balance so.
        ActivityInfo = Busy,
        // The min-weigh certificate screen (LARSII TareCertificateOnline) reads the steps of its service (PRIRONOR.Lars.Core
        // Tests.MinWeigh.LoadDataIntoBalance) so.
        Action = Done,
        // The comparator linearity page (LARSII CCLinearity) waits for the start, the steps and the reset
        // of its service (PRIRONOR.Lars.Core Tests.ComparatorCalibration.ComparatorLinearityTest) so.
        Beginning = Initialize,
        Continue = Busy,
        Clear = Reset,
        // The comparator eccentricity page (LARSII CCEccentricity) waits for the start and the steps of
        // its service (PRIRONOR.Lars.Core Tests.ComparatorCalibration.ComparatorEccentricityTest) so.
        New = Initialize,
        Capture = Busy,
        // The password reset handler (LARSII MainForm.DelegatesAndPasswordReset) waits for the end and the error of the
        // clear-password services (PRIRONOR.Lars.Core Maintenance.ClearPasswordAndId, ClearELoaderTerminalPassword,
        // ClearELoaderBridgePassword) so; the comparator repeatability service (PRIRONOR.Lars.Core Tests.RepeatabilityCombined)
        // ends its test with Stopped, which its page (LARSII CCRepeatabilityCombined) waits for as Completed.
        Stopped = Done,
        Empty = Error,
        // The selectable calibration screen (LARSII SelectableCalibrationModule) waits for the error of
        // its service (PRIRONOR.Lars.Core Data.SelectableCalibration) so.
        NotExecuted = Error,
        // The USP41 settings screen (LARSII USP41TareSettingsOnline) reads what its service (PRIRONOR.Lars.Core
        // Tests.USP41MinWeigh.USP41LoadMinWeighSettings) reports while it reads the balance so.
        Event = Updated,
        // The general linearization page (LARSII AdjustLinGeneral) waits for the start and the weight prompts
        // of its services (PRIRONOR.Lars.Core Adjustment.Linearization3Pt: Started, Paused; Linearization5Pt: Updating) so.
        Initiated = Started,
        Paused = Request,
        Updating = Request,
        // The comparator sensitivity page (LARSII CCSensitivity) fills its fields on the start of its service (PRIRONOR.Lars.Core
        // Tests.ComparatorCalibration.ComparatorSensitivityTest) and waits for the service's reset so.
        Settings = Initialized,
        ResetDone = Terminated,
        // The comparator eccentricity page (LARSII CCEccentricity) waits for the last position and the undo of its
        // service (PRIRONOR.Lars.Core Tests.ComparatorCalibration.ComparatorEccentricityTest) so.
        StableCapture = WaitingForInteraction,
        Data = UpdatingDataOK,
        // The comparator repeatability page (LARSII CCRepeatabilityCombined) waits for the undo of its service
        // (PRIRONOR.Lars.Core Tests.RepeatabilityCombinedTest) so.
        Running_Completed = Paused,
        // The internal weight screen (LARSII InternalWeight) waits for the setting its service (PRIRONOR.Lars.Core
        // Tests.InternalWeightTest) reads first (Idle) and for the new setting's start (Success) so; the
        // terminal test screen (LARSII TestTerminal) waits for the test its service (PRIRONOR.Lars.Core Tests.TerminalTest)
        // has started so.
        CommencedExecution = Idle,
        Verified = Success,
        Execute = InProgress,
        // The inclination sensor screen (LARSII InclinationSensor) waits for the start and the replies of its
        // service (PRIRONOR.Lars.Core Adjustment.InclinationSensorAdjustment: Initial, Executing) so.
        Initial = Started,
        Replied = Busy,
    };
    #endregion
}
