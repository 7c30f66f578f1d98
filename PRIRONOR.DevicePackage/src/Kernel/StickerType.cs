namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for stickers.
  /// </summary>
  public enum StickerType
  {
    /// <summary>
    /// Sticker_PRC is 0 and is the default value of a StickerType field.
    /// </summary>
    Sticker_PRC = 0,
    Sticker_STD = 1,
    Sticker_FAD = 2,
    Sticker_EIS = 3,
    Sticker_TAU = 4,
    Sticker_TIG = 5, 
    Sticker_LOT = 6,
    // Other spellings the callers use, with the values of the members they name.
    PreScaler = Sticker_PRC,
    // The static temperature drift sticker.
    TemperatureCompensation = Sticker_STD,
    FineAdjustment = Sticker_FAD,
  }
}
