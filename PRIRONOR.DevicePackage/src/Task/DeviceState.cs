/*
 * Gives IdentifyDeviceState values a second set of names as constants, so both names compile to
 * the same enum value and compare equal in switches and tests.
 */
namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Identification states as the connect screen names them, with their IdentifyDeviceState values.
    /// </summary>
    public static class DeviceState
    {
        public const IdentifyDeviceState USBMODE = IdentifyDeviceState.TryUSB;
        public const IdentifyDeviceState IDLE = IdentifyDeviceState.InitialState;
        /// <summary>
        /// A model that is not found maps to the step that tries generic SICS, not to a separate
        /// failure value.
        /// </summary>
        public const IdentifyDeviceState MODEL_NOTFOUND = IdentifyDeviceState.TryGenericSICS;
        public const IdentifyDeviceState RETRYING = IdentifyDeviceState.CancelConnection;
        public const IdentifyDeviceState MODEL_M = IdentifyDeviceState.MODEL_M;
        public const IdentifyDeviceState MODEL_AT = IdentifyDeviceState.MODEL_AT;
        public const IdentifyDeviceState MODEL_RGB = IdentifyDeviceState.MODEL_RGB;
        public const IdentifyDeviceState MODEL_IQ = IdentifyDeviceState.MODEL_IQ;
        public const IdentifyDeviceState MODEL_XP = IdentifyDeviceState.MODEL_XP;
    }
}
