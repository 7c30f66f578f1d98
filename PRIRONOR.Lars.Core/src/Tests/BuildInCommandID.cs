using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Weighing settings and door commands, as the CommandID numbers that a CommandResult carries
    /// in its ID. The _OLD pair is the XM1084 get/set that the data block names when the plain
    /// get is not known to the device.
    /// </summary>
    public static class BuildInCommandID
    {
        public const int GET_WEIGHING_SETTINGS = (int)CommandID.GetServiceWeighingSettings;
        public const int GET_WEIGHING_SETTINGS_OLD = (int)CommandID.GetServiceWeighingSettingsXM1084;
        public const int SET_WEIGHING_SETTINGS = (int)CommandID.SetServiceWeighingSettings;
        public const int SET_WEIGHING_SETTINGS_OLD = (int)CommandID.SetServiceWeighingSettingsXM1084;
        public const int GET_DOOR_SETTINGS = (int)CommandID.InquireAutoDoorSetting;
        public const int SET_DOOR_SETTINGS = (int)CommandID.SetAutoDoorSetting;
        public const int SET_DOOR_MOVEMENT = (int)CommandID.SetDraftShieldDoorPosition;
    }
}
