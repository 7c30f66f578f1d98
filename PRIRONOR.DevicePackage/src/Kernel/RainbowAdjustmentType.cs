/*
 * Lists the adjustment kinds as numbered values 0 to 16, grouped by name into prescaler, factory,
 * customer, scale production and scale placement steps. The alias block gives second names to the
 * same numbers, so each alias converts to and compares equal with its target.
 */
namespace PRIRONOR.DevicePackage.Kernel
{
  /// <summary>
  /// Enumerated types for RainbowAdjustmentTypes.  
  /// </summary>
  public enum RainbowAdjustmentType
  {
    /// <summary>
    /// Value 0, so an unset field of this type reads as this member.
    /// </summary>
    PrescalerAndOffsetAdjustment = 0,
    FactoryLinearization = 1,
    FactoryStandardCalibration   = 2,
    FactoryOffsetAndSensitivityAdjustment = 3,
    FactoryZeroAdjustment = 4,
    CustomerLinearizationAndSensitivityAdjustment = 5,
    CustomerStandardCalibration = 6,
    CustomerSensitivityAdjustment = 7,
    CustomerZeroAdjustment = 8,
    ScaleProductionLinearization = 9,
    ScaleProductionOffsetAndSensitivityAdjustment = 10,
    ScaleProductionZeroAdjustment = 11,
    ScalePlacementSensitivityAdjustment = 12,
    /// <summary>
    /// Customer test sits at 13, between the placement values, so the numbering does not follow the
    /// name groups.
    /// </summary>
    CustomerCalibrationTest = 13,
    ScalePlacementGEOSensitivityAdjustment = 14,
    ResetScalingParameter = 15,
    ScaleProductionLoadHysteresisAdjustment = 16,
    // Other spellings the callers use, with the values of the members they name.
    AssemblyHysteresisAdjustment = ScaleProductionLoadHysteresisAdjustment,
    /// <summary>
    /// Because these share values with earlier members, a switch cannot list an alias and its
    /// target as separate cases, and ToString may return either name.
    /// </summary>
    AssemblyLinearization = ScaleProductionLinearization,
    AssemblyOffsetAndSensitivityAdjustment = ScaleProductionOffsetAndSensitivityAdjustment,
    AssemblyZeroAdjustment = ScaleProductionZeroAdjustment,
    CustomerCalibrationCheck = CustomerCalibrationTest,
    PlacementGeoSensitivityAdjustment = ScalePlacementGEOSensitivityAdjustment,
    PlacementSensitivityAdjustment = ScalePlacementSensitivityAdjustment,
    PreScalerAndOffsetAdjustment = PrescalerAndOffsetAdjustment,
  }
}
