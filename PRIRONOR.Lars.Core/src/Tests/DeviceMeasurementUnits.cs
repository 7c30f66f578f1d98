namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Unit numbers of the device's unit list that bound the selectable units: the ones from
    /// UnknownUnit0 to UnknownUnit7 are reserved, and none is above MGN.
    /// </summary>
    public enum DeviceMeasurementUnits
    {
        UnknownUnit0 = 21,
        UnknownUnit7 = 28,
        MGN = 31
    }
}
