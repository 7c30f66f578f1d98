namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum InclinometerFunction
    {
        None, GetStatus, Restart, LightOn, LightOff, Adjust,
        // Other spellings the callers use, with the values of the members they name.
        TurnOff = LightOff,
        TurnOn = LightOn,
        ForcedLightOff = LightOff,
        Start = Restart,
        // The screen (LARSII InclinationSensor) starts the adjustment so.
        DisplayBalanceManual = Adjust,
    }
    public enum InclinometerState
    {
        /// <summary>
        /// Normal_Levelled to Error report status; PreAdjust to Error_Adjust follow an Adjust run
        /// from start to success or failure.
        /// </summary>
        None, Normal_Levelled, Normal_Inclined, Busy, Error, PreAdjust, Start1, Start2,
        Incline, Wait1, Level, Wait2, Restart_PostAdjust, Success, Error_Adjust,
        // Other spellings the callers use, with the values of the members they name: the screen
        // (LARSII InclinationSensor) shows the states 0-14 under these names (its Level is Normal_Levelled).
        NotMeasured = None,
        NotLevel = Normal_Inclined,
        Measure = Busy,
        Input = PreAdjust,
        InputLog = Start1,
        InputElog = Start2,
        Balance = Incline,
        BalanceN = Wait1,
        BalanceFinished = Level,
        Level4 = Wait2,
        Level2 = Restart_PostAdjust,
        FinishedSuccessfully = Success,
        FinishedUnsuccessfully = Error_Adjust,
    }
}
