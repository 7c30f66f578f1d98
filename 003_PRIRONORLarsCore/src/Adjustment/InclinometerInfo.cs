namespace PRIRONOR.Lars.Core.Adjustment
{
    public enum InclinometerFunction
    {
        None, GetStatus, Restart, LightOn, LightOff, Adjust
    }
    public enum InclinometerState
    {
        /// <summary>
        /// Normal_Levelled to Error report status; PreAdjust to Error_Adjust follow an Adjust run
        /// from start to success or failure.
        /// </summary>
        None, Normal_Levelled, Normal_Inclined, Busy, Error, PreAdjust, Start1, Start2,
        Incline, Wait1, Level, Wait2, Restart_PostAdjust, Success, Error_Adjust
    }
}
