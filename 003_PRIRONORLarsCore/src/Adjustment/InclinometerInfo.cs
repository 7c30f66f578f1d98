namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum InclinometerFunction
    {
        None, GetStatus, Restart, LightOn, LightOff, Adjust,
        // Names the callers use, numbered on from the members above.
        DisplayBalanceManual,
        // Other spellings the callers use, with the values of the members they name.
        TurnOff = LightOff,
        TurnOn = LightOn,
        ForcedLightOff = LightOff,
        Start = Restart,
    }
    public enum InclinometerState
    {
        /// <summary>
        /// Normal_Levelled to Error report status; PreAdjust to Error_Adjust follow an Adjust run
        /// from start to success or failure.
        /// </summary>
        None, Normal_Levelled, Normal_Inclined, Busy, Error, PreAdjust, Start1, Start2,
        Incline, Wait1, Level, Wait2, Restart_PostAdjust, Success, Error_Adjust,
        // Names the callers use, numbered on from the members above.
        NotMeasured,
        Balance,
        BalanceFinished,
        BalanceN,
        Input,
        InputElog,
        InputLog,
        Level2,
        Level4,
        Measure,
        NotLevel,
        // Other spellings the callers use, with the values of the members they name.
        FinishedSuccessfully = Success,
        FinishedUnsuccessfully = Error_Adjust,
    }
}
