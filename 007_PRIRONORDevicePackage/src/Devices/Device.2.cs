using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Events;
using PRIRONOR.DevicePackage.IO;

namespace PRIRONOR.DevicePackage.Devices
{
    #region Types
    /// <summary>
    /// The task a data controller is currently doing.
    /// </summary>
    public enum DataControllerTask {
        None,
        Read,
        Write,
        Unlock
    };

    public enum ResponseType {
        Prerequisite,
        IntermediateData, 
        FinalData,
        NotProcessed
    }

    public enum Platforms {
        Unknown,
        Vulkan,
        Gobi,
        GobiBoost,
        GobiF,
        Eisberg,
        Taurus,
        Tigris,
        Atlantis,
        Dragon,
        Duplo,
        JLC,
        Modulo,
        ModuloWMH,
        Phoenix,
        Piranha,
        Take5,
        Viking,
        Lotus,
        RealLotus,
        Magellan,
        PLL,
        Rainbow,
        SICSBalance,
        PHMeter,
        FireFox,
        DaVinci
    }

    /// <summary>
    /// States of a device: idle, handling a client request, or waiting for the device to reply.
    /// </summary>
    public enum State {
        Unknown,
        Idle,
        ProcessClientRequest,
        WaitForDeviceResponse
    }

    /// <summary>
    /// A client that receives each command result from a device.
    /// </summary>
    public interface IResultClient : IDeviceManagerClient
    {
        void HandleCommandResult(Kernel.CommandResult result);
    }

    // define the delegates
    public delegate void DeviceDataArrivedHandler(object sender, Task.DeviceDataReadEventArgs args);
    public delegate void DeviceDataWrittenHandler(object sender, Task.DeviceDataWrittenEventArgs args);
    public delegate void ResultReadyEventHandler(object sender, ResultReadyEventArgs args);
    #endregion

}
