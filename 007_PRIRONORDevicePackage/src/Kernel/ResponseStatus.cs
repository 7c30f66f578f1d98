namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for ResponseStatus.
  /// </summary>
  public enum ResponseStatus
  {
    /// <summary>
    /// Unknown is 0 and is the default; the weight states come before the command outcome states.
    /// </summary>
    Unknown,
    Stable,
    Dynamic,
    Overload,
    Underload,
    Inaccessible,
    MoreResponsesPending,
    WaitingForNextCommand,
    Success,
    SyntaxError,
    TimeoutError,
    LogicalError,   
    EndFunction,
    CustomError
  }
}
