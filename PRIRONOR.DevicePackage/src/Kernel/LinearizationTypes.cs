namespace PRIRONOR.DevicePackage.Kernel 
{
  /// <summary>
  /// Enumerated types for linearization.
  /// </summary>
  public enum LinearizationTypes
  {
    /// <summary>
    /// LinearizationGeneral is 0 and is the default; the values after it are explicit and run
    /// without gaps from 1 to 9.
    /// </summary>
    LinearizationGeneral =0,
    Linearization3Pt = 1,
    Linearization5Pt = 2,
    LinCalHyst3Pt = 3,
    LinCalHyst5Pt = 4,
    LinCal3Pt = 5,
    LinCal5Pt = 6,
    Lin3PtInternal = 7,
    Lin3PtExternal = 8,
    Lin5PtExternal = 9,
    // Other spellings the callers use, with the values of the members they name. The core names
    // each linearization service's type twice: LarsApplication (Gain, Linear, ThreePoint, Extern)
    // and the adjustment that reads it (Hysteresis, External, Internal, ExternalNew).
    ThreePointGain = LinCalHyst3Pt,
    FivePointGain = LinCalHyst5Pt,
    ThreePointLinear = LinCal3Pt,
    FivePointLinear = LinCal5Pt,
    ThreePointExternalNew = Lin3PtExternal,
    FivePointExternalNew = Lin5PtExternal,
    LinearizationGeneral5Pt = Linearization5Pt,
    ThreePoint = Linearization3Pt,
    FivePoint = Linearization5Pt,
    LinearizationGeneral3Pt = Linearization3Pt,
    CAL3PT = LinCal3Pt,
    CAL5PT = LinCal5Pt,
    CALHYST3PT = LinCalHyst3Pt,
    CALHYST5PT = LinCalHyst5Pt,
    EXT_FS3PT = Lin3PtExternal,
    EXT_FS5PT = Lin5PtExternal,
    FivePointExtern = Lin5PtExternal,
    FivePointExternal = LinCal5Pt,
    FivePointHysteresis = LinCalHyst5Pt,
    General = LinearizationGeneral,
    // The general form that the workflow's linearisation step opens for balances without
    // linearization commands (BLN13), as the ribbon opens it with General.
    None = LinearizationGeneral,
    INT_FS3PT = Lin3PtInternal,
    ThreePointExtern = Lin3PtExternal,
    ThreePointExternal = LinCal3Pt,
    ThreePointHysteresis = LinCalHyst3Pt,
    ThreePointInternal = Linearization3Pt,
  }
}
