namespace PRIRONOR.DevicePackage.TypeDefinition
{
  /// <summary>
  /// Specification of the target device
  /// </summary>
  public enum TargetDevice
  {
    /// <summary>
    /// Compact is 0, so an unset TargetDevice means Compact.
    /// </summary>
    Compact,
    Bridge,
    Terminal
  }
}
