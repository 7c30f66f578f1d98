namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Tare process states; Idle is 0.
    /// </summary>
    public enum TareStatus
    {
        Idle = 0,
        WaitingForPreTare = 1,
        WaitingForTare = 2,
        WaitingForLoad = 3,
        WaitingForNextStep = 4,
        WaitingForConfirmation = 5,
        SampleLimitReached = 6,
        ProcessIsLocked = 7,
        // Other spellings the callers use, with the values of the members they name.
        SampleLoad = WaitingForLoad,
        ConditionalSampleTare = WaitingForPreTare,
        SampleTare = WaitingForTare,
        Complete = SampleLimitReached,
        Questions = ProcessIsLocked,
        None = Idle,
    }
}
