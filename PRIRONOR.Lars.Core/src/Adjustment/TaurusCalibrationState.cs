namespace PRIRONOR.Lars.Core.Adjustment
{
    /// <summary>
    /// Overall state of a Taurus calibration, kept in its result's State.
    /// </summary>
    public enum TaurusCalibrationState
    {
        Idle,
        Done,
        Quit
    }
}
