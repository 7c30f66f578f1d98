using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.DSMTools
{
    /// <summary>
    /// Data items kept in the data block for the program, with their DataID values.
    /// </summary>
    public enum DataId
    {
        MinweighBalanceFilterSetting = DataID.MinweighBalanceFilterSetting
    }
}
