namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// As-found or as-left test, in the order of the settings' choices.
    /// </summary>
    public enum AsfoundAsLeftTypes
    {
        AsFound = 0
    }
}
