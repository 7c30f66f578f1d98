namespace PRIRONOR.DevicePackage.Kernel 
{
  /// <summary>
  /// Enumerated types for linearization.
  /// </summary>
  public enum LinearizationTypes
  {
    /// <summary>
    /// LinearizationGeneral is 0 and is the default; the values after it are explicit and run
    /// without gaps from 1 to 9.
    /// </summary>
    LinearizationGeneral =0,
    Linearization3Pt = 1,
    Linearization5Pt = 2,
    LinCalHyst3Pt = 3,
    LinCalHyst5Pt = 4,
    LinCal3Pt = 5,
    LinCal5Pt = 6,
    Lin3PtInternal = 7,
    Lin3PtExternal = 8,
    Lin5PtExternal = 9
  }
}
