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
    Terminal,
    // Names the callers use, numbered on from the members above.
    WorkOrder,
    Device,
    Production,
    XPLOTUSBP48631_AHF,
    XPLOTUS_DP6151_AHF,
    XPLOTUS_MP6151_AHF,
  }
}
