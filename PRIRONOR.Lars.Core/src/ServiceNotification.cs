using System;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Delegate attached to all service activities
    /// </summary>
    public delegate bool ServiceNotification(
            object sender, UpdatedEventArgs e);
}
