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
    // Other spellings the callers use, with the values of the members they name: the weighing
    // environment, from very stable (weighs very fast) to very unstable (very slow).
    VeryStable = VeryFast,
    Stable = Fast,
    Standard = Medium,
    Unstable = Slow,
    VeryUnstable = VerySlow,
  }
}
