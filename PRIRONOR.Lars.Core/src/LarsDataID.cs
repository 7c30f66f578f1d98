using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core
{
    /// <summary>
    /// Report data items of the program, as DataID values.
    /// </summary>
    public static class LarsDataID
    {
        public const DataID CC_Linearity_Result = DataID.Report_CCLinearityTest;
    }
}
