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
    SensorError = 3 
  }
}
