/*
 * Same members in the same order as MinWeighActivateStatus, implicitly 0 to 20, so values carry
 * across by cast only while both lists stay in step.
 */
namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    public enum USP41MinWeighActivateStatus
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
