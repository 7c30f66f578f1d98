namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for weighmode. 
  /// </summary>
  public enum WeighMode
  {
    /// <summary>
    /// Universal is 0, so it is the default WeighMode.
    /// </summary>
    Universal = 0,
    Dosing = 1,
    Special = 2,
    Check = 3,
    // Other spellings the callers use, with the values of the members they name.
    Sensor = Special,
  }
}
