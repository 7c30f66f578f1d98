namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for weighspeed.
  /// </summary>
  public enum WeighSpeed
  {
    /// <summary>
    /// VeryFast is 0 and the values rise as the speed gets slower, up to VerySlow at 4.
    /// </summary>
    VeryFast = 0,
    Fast = 1,
    Medium = 2,
    Slow = 3,
    VerySlow = 4,
    // Names the callers use, numbered on from the members above.
    Stable,
    Standard,
    Unstable,
    VeryStable,
    VeryUnstable,
  }
}
