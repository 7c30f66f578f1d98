namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for DataItemStates.
  /// </summary>
  public enum DataItemState
  {
    /// <summary>
    /// NotAvailable is 0, so an unassigned DataItemState defaults to NotAvailable.
    /// </summary>
    NotAvailable = 0,
    Absent = 1,
    Present = 2,
    Invalid = 3
  }
}
