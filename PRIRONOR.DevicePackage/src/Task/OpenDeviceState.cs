/*
 * Declares the steps of opening a device, counted from 0 in declaration order, so Initialize is
 * the default.
 */
namespace PRIRONOR.DevicePackage.Task
{
  /// <summary>
  /// Enumerated types for OpenDeviceStates. 
  /// </summary>
  public enum OpenDeviceState
  {
    Initialize,
    CheckTechVersion,
    CheckType,       
    InquireType,
    GetDeviceType,
    AfterCheckingIfAuthorized,
    CheckEarom,
    WaitForXaUnlockAnswer,
    WaitForXpUnlockAnswer,
    CheckServiceMode,
    WaitForUserReplyToContinueWithUserMode,        
    SetOperatingModeAfterRestart,        
    Finished
  }
}
