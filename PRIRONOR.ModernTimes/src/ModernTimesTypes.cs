using System.Data;

namespace PRIRONOR.ModernTimes
{
    public enum ModernTimesMotorID
    {
        Rack,
        Arm_A,
        Tower_A,
        Arm_B,
        Tower_B
    }

    /// <summary>
    /// Values mix group entries (TowerAdjustment, RackArmAdjustment) with single axes, so ordinals
    /// do not line up with ModernTimesMotorID.
    /// </summary>
    public enum ModernTimesAdjustmentID
    {
        TowerAdjustment,
        Tower_A,
        Tower_B,
        RackArmAdjustment,
        Rack,
        Arm_A,
        Arm_B,
        // Names the callers use for the rows above: the arm and rack motors the rack and arm
        // adjustment saves, and the tower adjustment with its two lift motors.
        ArmAOutAdjustment = Arm_A,
        ArmBOutAdjustment = Arm_B,
        MODERN_TIMES_MECHANICS_AdjustID = TowerAdjustment,
        MODERN_TIMES_MECHANICS_Z1_ADJUST_VALUE = Tower_A,
        MODERN_TIMES_MECHANICS_Z2_ADJUST_VALUE = Tower_B,
        RackCWAdjustment = Rack,
    }

    public enum ModernTimesTestType
    {
        /// <summary>
        /// Default value of the enum, so an unset test type reads as None.
        /// </summary>
        None,
        PowerSupply,
        USB,
        LEDStatusIndicator,
        RackDrive,
        Tower,
        Arm,
        RackDetection,
        BeakerDetection,
        SmartSensTowerLift,
        Stirrer,
        Pump,
        CoverUp,
        BarCodeReader,
        RFIDReader,
        Oven,
        GasFlow,
        OvenFan,
        StopValve,
        AirPump,
        HeatingTube,
        // Names the callers use, numbered on from the members above.
        Error,
        AutoTowerAdjustment,
        AutoTowerArmAdjustment,
        RackDriveMotorAdjustment,
        SemiAutoTowerAdjustment,
        SemiAutoTowerArmAdjustment,
        notInMotion,
        // Other spellings the callers use, with the values of the members they name.
        OvenTest = Oven,
        GasFlowTest = GasFlow,
        Barcode_Reader = BarCodeReader,
        Beaker_Detection = BeakerDetection,
        Cover_Up = CoverUp,
        LED_Status_Indicator = LEDStatusIndicator,
        MtAirPump = AirPump,
        MtOvenFan = OvenFan,
        Rack_Detection = RackDetection,
        USB_Test = USB,
        SmartSample = RFIDReader,
    }

    /// <summary>
    /// A struct, so assigning or returning it copies the fields; the table and result references
    /// are shared between copies, not cloned.
    /// </summary>
    public struct ModernTimesTestResult
    {
        public DataTable table;
        public object result;
        public int partindex;
        public bool passed;
        public string Target;
        public string Actual;

        /// <summary>The reading taken, as the service report shows it.</summary>
        public override string ToString()
        {
            return Actual;
        }
    }
}
