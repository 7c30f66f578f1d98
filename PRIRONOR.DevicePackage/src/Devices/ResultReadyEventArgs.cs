/*
 * Event arguments carrying one CommandResult, set in the constructor and replaceable through the
 * setter.
 */
using System;

using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Devices
{
    public class ResultReadyEventArgs : System.EventArgs
    {
        public CommandResult Result { get; set; }

        public ResultReadyEventArgs(CommandResult result)
        {
            Result = result;
        }
    }
}
