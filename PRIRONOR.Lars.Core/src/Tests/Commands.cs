/*
 * Collects five CommandID members as constants under the same names, so core tests reach them
 * through this class.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Commands the core tests send, by their CommandID.
    /// </summary>
    public static class Commands
    {
        public const CommandID TEMPERATURE = CommandID.TEMPERATURE;
        public const CommandID CELL_TEMPERATURE = CommandID.CELL_TEMPERATURE;
        public const CommandID ENABLE_GWP_TEST = CommandID.ENABLE_GWP_TEST;
        /// <summary>
        /// Each constant equals its CommandID member, so either form compares the same.
        /// </summary>
        public const CommandID RESET_BRIDGE_SN = CommandID.RESET_BRIDGE_SN;
        public const CommandID RESET_WEIGHING_UNIT_SN = CommandID.RESET_WEIGHING_UNIT_SN;
    }
}
