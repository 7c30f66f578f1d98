namespace PRIRONOR.DevicePackage.Kernel
{
 /// <summary>
 /// Enumerated types for LevelStates.
 /// </summary>
  public enum LevelState
  {
    /// <summary>
    /// UnknownStatus is -1, so the default value 0 means SensorNotAvailable, not unknown.
    /// </summary>
    UnknownStatus = -1,
    SensorNotAvailable = 0,
    LevelOk = 1,
    LevelNotOk = 2,
    SensorError = 3,
    // Names the callers use, numbered on from the members above.
    CorrectionExceeded,
    Unstable,
    Empty,
    Full,
    NoI20,
    // Other spellings the callers use, with the values of the members they name.
    NotLevelled = LevelNotOk,
    // The level sensor's reading out of its range: I28 answers 1, the balance is not level.
    OutOfRange = LevelNotOk,
    LevelOut = LevelNotOk,
    NotLevel = LevelNotOk,
    OK = LevelOk,
    Undefined = UnknownStatus,
    Error = SensorError,
    NotAvailable = SensorNotAvailable,
    NotOK = LevelNotOk,
    Unknown = UnknownStatus, 
  }
}
