/*
 * Holds three sets of codes across two namespaces: sticker types, cassette types, and the status
 * steps of a sticker controller.
 */
namespace PRIRONOR.DevicePackage.Devices.Vulkan
{
    /// <summary>
    /// Visible only inside this assembly; its codes count down from 9 to 7.
    /// </summary>
    internal enum TypeOfSticker
    {
        Type_PRC = 9,
        Type_STD = 8,
        Type_FAD = 7
    }
}

namespace PRIRONOR.DevicePackage.Devices.Taurus
{
    public enum CassetteType
    {
        Cassette_Nil = 0,
        Cassette_STD = 1,
        Cassette_SER = 2,
        Cassette_SET = 3,
        // Names the callers use, numbered on from the members above.
        Delta80,
        Precision,
        Gradient,
        TypeDef,
        Ultramicro,
        C4000,
        Delta160,
        Delta40,
        Eisberg,
        ModeBB,
        ModeWBB,
        SM500,
        Service,
        Type2MR2000,
        newLars,
    }

    public enum TaurusStickerControllerStatus
    {
        Status_Nil = 0,
        Status_StartedForWriting = 1,
        Status_WaitForNextStickerLine = 2,
        Status_WaitForDigitConfirm = 3,
        Status_WaitForLineConfirm = 4,
        Status_WaitForUserInput = 5,
        Status_WaitForX11 = 6,
        Status_WaitForX12 = 7,
        Status_WaitForX16 = 8,
        Status_WaitForErrorsAtEnd = 9
    }

}
