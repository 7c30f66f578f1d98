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
        Arm_B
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
        HeatingTube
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
    }
}
