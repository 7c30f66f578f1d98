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
    Invalid = 3,
    /// <summary>
    /// Empty: the item is not in the data block, the same as NotAvailable.
    /// </summary>
    Empty = NotAvailable,
    // Names the callers use, numbered on from the members above.
    ResultValue = 5,
    Queued = 6,
    Modified = 7,
    Verified = 8,
    DONE = 10,
    Finished = 11,
    New = 12,
    Report = 13,
    Add = 14,
    Completed = 15,
    Full = 16,
    Loaded = 17,
    Locked = 18,
    Normal = 19,
    Ready = 20,
    Set = 21,
    Test = 22,
    Updated = 23,
    NotSupported = 24,
    // Other spellings the callers use, with the values of the members they name.
    OK = Present,
    Ok = Present,
    Valid = Present,
    NoData = NotAvailable,
    Missing = NotAvailable,
    None = NotAvailable,
    EMPTY_ITEM = NotAvailable,
    NonExistent = NotAvailable,
    Answered = Present,
    Available = Present,
    Defined = Present,
    EMPTY = NotAvailable,
    Error = Invalid,
    MODIFIED = Modified,
    READ = Present,
    Received = Present,
    NotRead = NotAvailable,
    Read = Present,
    Acceptable = Present,
    // The device's answer is in the data block (the selectable weighing settings read at Connect).
    CONFIGURED = Present,
  }
}
