namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Named DataItemState values for data structures read from a device.
  /// </summary>
  public static class DataItemStatus
  {
    /// <summary>
    /// The data structure holds no data: the item is not in the data block.
    /// </summary>
    public const DataItemState DataStructure_NoData = DataItemState.NotAvailable;
  }
}
