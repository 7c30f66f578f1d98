/*
 * Holds shared constants: a data length limit and a set of EaromFlag values, each created once as
 * a static readonly field.
 */
namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Has no instance fields, so its members are read through the type name and a Constants
    /// instance carries no state.
    /// </summary>
    public struct Constants
    {
        /// <summary>
        /// 255 equals the largest value an unsigned byte can hold.
        /// </summary>
        public const int MaxDataLength = 255;

        // Vulkan EAROM application (0x53) and configuration (0x58) flags, as in VulkanEarom.
        public static readonly EaromFlag FADAppF = new EaromFlag(0x53, 2);
        public static readonly EaromFlag LINAppF = new EaromFlag(0x53, 4);
        public static readonly EaromFlag DYNAppF = new EaromFlag(0x53, 5);
        public static readonly EaromFlag WCRAppF = new EaromFlag(0x53, 6);
        public static readonly EaromFlag SchlimF = new EaromFlag(0x54, 7);
        public static readonly EaromFlag FADConF = new EaromFlag(0x58, 2);
        public static readonly EaromFlag LINConF = new EaromFlag(0x58, 4);
        public static readonly EaromFlag DYNConF = new EaromFlag(0x58, 5);
        public static readonly EaromFlag WCRConF = new EaromFlag(0x58, 6);
        public static readonly EaromFlag FLNConF = new EaromFlag(0x58, 7);
    }
}
