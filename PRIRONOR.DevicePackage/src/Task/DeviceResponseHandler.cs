using PRIRONOR.DevicePackage.IO;

namespace PRIRONOR.DevicePackage.Task
{
  /// <summary>
  /// Postponed responses are accepted using this type of delegate
  /// </summary>
  public delegate void DeviceResponseHandler(object sender, StringReceivedEventArgs e);
}
