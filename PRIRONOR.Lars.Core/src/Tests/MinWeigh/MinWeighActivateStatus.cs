/*
 * Activation status values, implicitly 0 to 20: No, the activate checks, the deactivate steps,
 * then shared steps up to Startup; CheckM1 is 2, not 1.
 */
namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    public enum MinWeighActivateStatus
    {
        No,
        ActivateApp,
        CheckM1,
        CheckM2,
        CheckM3, 
        CheckM4,
        CheckM5,
        CheckSwitchOff, 
        GetMet,
        DeActivateApp,
        DeActivate1, 
        DeActivate2,
        DeActivate3, 
        DeActivate4,
        DeActivate5,
        Restart,
        UnlockXM,
        UnlockXP,
        InquireChecks,
        ConfirmDelete,
        Startup

    }
}
