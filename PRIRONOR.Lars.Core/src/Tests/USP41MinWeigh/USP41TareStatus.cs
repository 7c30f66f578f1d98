namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// USP41 tare process states; Idle is 0.
    /// </summary>
    public enum USP41TareStatus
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
        Testing = WaitingForLoad,
        TareReady = WaitingForTare,
        PreTare = WaitingForPreTare,
        Ready = SampleLimitReached,
        Empty = Idle,
        Finished = ProcessIsLocked,
    }
}
