/*
 * Declares the steps of a EAROM clearing sequence and the outcomes reported to dialogs; neither
 * enum sets values, so both count from 0 in declaration order.
 */
namespace PRIRONOR.DevicePackage.Task
{
  /// <summary>
  /// Enumerated status types for ClearEarom.
  /// </summary>
  public enum ClearEaromStates
  {
    /// <summary>
    /// Nil is 0, the default for an unset state.
    /// </summary>
    EaromClearStatus_Nil,
    EaromClearStatus_UnlockXPFirst,
    EaromClearStatus_Check0700,
    EaromClearStatus_WaitForUserConfirmCellData, 
    EaromClearStatus_WaitForUserConfirmBridge,
    EaromClearStatus_WaitRestart0700,
    EaromClearStatus_UnlockXPSecond,
    EaromClearStatus_WaitRestart0701,
    EaromClearStatus_UnlockXAFirst,      
    EaromClearStatus_Check0001,      
    EaromClearStatus_WaitForUserConfirmTerminal,
    EaromClearStatus_WaitRestart0001,
    EaromClearStatus_UnlockXASecond,
    EaromClearStatus_WaitRestart0002
  }

  /// <summary>
  /// Enumerated result types (feedback for dialogs) for ClearEarom.
  /// </summary>
  public enum ClearEaromResultType
  {
    /// <summary>
    /// AllOk is 0; inserting a member shifts every value after it.
    /// </summary>
    EaromClearResult_AllOk,
    EaromClearResult_BridgeCleared,
    EaromClearResult_BridgeAndCellCleared,
    EaromClearResult_TerminalCleared,
    EaromClearResult_BridgeAndTerminalCleared,
    EaromClearResult_AllCleared,
    EaromClearResult_StillDefect
  }
}
