namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Dryer service functions; None means no function is selected.
    /// </summary>
    public enum DryerFunction
    {
        None = 0,
        TestThermalOverload = 1,
        SetUnderload = 2,
        ClearTempCalData = 3,
        ClearTempCalCounter = 4,
        ClearWeightCalCounter = 5,
        // Other spellings the callers use, with the values of the members they name.
        CheckThermalOverload = TestThermalOverload,
        ClearCountTemp = ClearTempCalCounter,
        ClearCountWeight = ClearWeightCalCounter,
        ClearTempData = ClearTempCalData,
        SetDryerUnderloadLimit = SetUnderload,
        ThermalOverload = TestThermalOverload,
        UnderloadLimit = SetUnderload,
    }
}
