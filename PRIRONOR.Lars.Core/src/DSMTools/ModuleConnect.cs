namespace PRIRONOR.Lars.Core.DSMTools
{
    /// <summary>
    /// Results of DSMInfo.GetMinWeighBalanceData other than 0 (found): 1 no model configuration,
    /// 2 no device for the serial number.
    /// </summary>
    public enum ModuleConnect
    {
        ModelConfigMissing = 1,
        SnrNotFound = 2
    }
}
