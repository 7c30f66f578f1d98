namespace PRIRONOR.DevicePackage.Task
{
  /// <summary>
  /// Describes the states of the connection over DaVinci API 
  /// </summary>
  public enum ConnectToDaVinciState
  {
    /// <summary>
    /// The numbers follow declaration order from Initialize at 0 up to Finished at 3.
    /// </summary>
    Initialize,
    RequestServiceSessionConnection,
    SendServiceSessionAuthentication,
    Finished
  }
}
