namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Delegate type for the response parser function.
  /// </summary>
  public delegate ResponseItems ResponseParser(Command command, string response);
}
