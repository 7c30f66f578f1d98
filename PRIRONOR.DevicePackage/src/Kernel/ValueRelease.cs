namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for value release.
  /// </summary>
  public enum ValueRelease
  {
    /// <summary>
    /// Values rise from VeryFast at 0 to VeryAccurate at 4, going from faster to more accurate.
    /// </summary>
    VeryFast = 0,
    Fast = 1,
    Universal = 2,
    Accurate = 3,
    VeryAccurate =4,
    // Other spellings the callers use, with the values of the members they name.
    ReliableFast = Universal,
    Reliable = Accurate,
    VeryReliable = VeryAccurate,
  }
}
