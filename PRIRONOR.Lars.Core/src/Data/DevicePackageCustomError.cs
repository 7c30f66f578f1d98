namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Custom error codes of the data loaders.
    /// </summary>
    public enum DevicePackageCustomError
    {
        CorruptConvertFileDetected = 1
    }
}
