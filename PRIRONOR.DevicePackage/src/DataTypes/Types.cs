namespace PRIRONOR.DevicePackage.DataTypes
{
    public enum WeightStatus
    {
        NoWeight,
        Unknown,
        Underload,
        Overload,
        Stable,
        Unstable,
        // Names the callers use, numbered on from the members above.
        OutOfRange,
        Invalid,
        AdditionalWeightingDone,
        UnstableWeightingTimeout,
        // Other spellings the callers use, with the values of the members they name.
        OverLoad = Overload,
        UnderLoad = Underload,
    }

    public enum AccuracyClass
    {
        E1 = 0,
        E2 = 1,
        F1 = 2,
        F2 = 3,
        M1 = 4,
        M2 = 5,
        M3 = 6
    }

    public enum EaromUserFunctions
    {
        Function_Continue = 0,
        Function_ContinueWithCancel = 1,
        EaromUserConfirmOrOpenScale = Function_Continue,
        EaromUserCancelClearingNow = Function_ContinueWithCancel
    }
}
