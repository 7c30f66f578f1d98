namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for DevicePackageErrors.
  /// </summary>
  public enum DevicePackageError
  { 
    /// <summary>
    /// Success is 1, not 0, so default(DevicePackageError) is 0, which matches no member. Code that
    /// checks for success has to compare with Err_None rather than with 0.
    /// </summary>
    Err_None = 1,
    /// <summary>
    /// Unknown is -1. The specific errors run without gaps from -1000 up to -923, each one greater
    /// than the one before. A new error should take -922 so that no existing value changes.
    /// </summary>
    Err_Unknown = -1,
    /// <summary>
    /// Err_Timeout is the lowest value, -1000.
    /// </summary>
    Err_Timeout = -1000,
    Err_NoRestart = -999,
    Err_Cancel = -998,
    Err_SICS_B = -997,
    Err_SICS_I = -996,
    Err_SICS_L = -995,
    Err_SICS_ES = -994,
    Err_SICS_ET = -993,
    Err_SICS_EL = -992,
    Err_Sticker_EmptyLine = -991,
    Err_Sticker_Format = -990,
    Err_Earom_Checksum = -989,
    Err_IntelHex = -988,
    Err_Earom_NotSet = -987,
    Err_TDNR_NotFound = -986,
    Err_TDNR_Format = -985,
    Err_TD_Definition = -984,
    Err_TD_NotTKCompatible = -983,
    Err_TDNR_Empty = -982,
    Err_TDNR_Eichcode = -981,
    Err_TDNR_Checksum = -980,
    Err_TDNR_TypeTest = -979,
    Err_FileNotOpen = -978,
    Err_FileEmptyDefect = -977,
    Err_FileRead = -976,
    Err_TDNR_FileVersion = -975,
    Err_TDNR_LoadSame = -974,
    Err_TDNR_UpgradeBalance = -973,
    Err_TDNR_UpgradeResolution = -972,
    Err_TDNR_DiffBrand = -971,
    Err_TDNR_DiffTechVersion = -970,
    Err_TDNR_DiffModel = -969,
    Err_TDNR_DiffConstruction = -968,
    Err_TDNR_Class = -967,
    Err_SNR_8or10Digits = -966,
    Err_SNR_DigitsOnly = -965,
    Err_SNR_POCode = -964,
    Err_SNR_Year = -963,   
    Err_SNR_Range8 = -962,
    Err_SNR_Write = -961,
    Err_SNR_Trunc2Six = -960,
    Err_SNR_EisbergOkTaurusNot = -959,
    Err_Data_NotAvailable = -958,
    Err_INR_Cdddddd = -957,
    Err_Cal_WeightRange = -956,
    Err_Cal_LoadToHeavy = -955,
    Err_Cal_LoadToLight = -954,
    Err_BalanceUnstable = -953,
    Err_BalanceUnderload = -952,
    Err_BalanceOverload = -951,
    Err_Adj_MissingPreceedingAdj = -950,
    Err_CellPar = -949,
    Err_Flash_OldBootmonitor = -948,
    Err_Flash_NoSlaveChannel = -947,
    Err_Flash_NoTerminal = -946,
    Err_Flash_NoAppInBalance = -945,
    Err_Flash_Dataformat = -944,
    Err_Flash_Bootlock = -943,
    Err_NoPMErase = -942,
    Err_Flash_Ident = -941,
    Err_Option = -940,
    Err_TDNR_NoBalanceClear = -939,
    Err_TDNR_ClearEAROM = -938,
    Err_TDNR_Incompatible = -937,
    Err_TDNR_NoClassCode = -936,
    Err_TDNR_NoBalance = -935,
    Err_TDNR_InvalidQCode = -934,
    Err_AdjustmentError = -933,
    Err_AdjNotPossibleTryFromMenu = -932,
    Err_InvalidWeight = -931,
    Err_NoBalance = -930,
    Err_InterfaceClosed = -929,
    Err_UnableToGetStableWeight = -928,
    Err_CannotExecute = -927,
    Err_InvalidValue = -926,
    Err_NotAuthorized = -925,
    Err_CustomError = -924,
    Err_UnableToGetWeight = -923,
  }
}
