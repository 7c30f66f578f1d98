using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// History commands of the NSX family, with their CommandID values.
    /// </summary>
    public enum CommandDataNSX
    {
        GetCalibrationJournal = CommandID.GetCalibrationJournal,
        GetAdjustmentHistory = CommandID.InquireAdjustmentHistory
    }
}
