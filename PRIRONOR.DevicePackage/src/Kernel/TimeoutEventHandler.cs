namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Delegate type for the command timeout event.
  /// </summary>
  public delegate void TimeoutEventHandler(object sender, TimeoutEventArgs e);
}
