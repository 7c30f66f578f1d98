namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// History column headers; members take implicit values from 0, so inserting a member renumbers
    /// every member after it.
    /// </summary>
    public enum HistoryColumnHeader
    {
        Method,
        Trigger,
        DateTime,
        Temperature1,
        Temperature2,
        RefWeight,
        DeviationFactor,
        WeighMode,
        Environment,
        ValueRelease,
        AutoZero,
        RSP,
        JustID,
        Inclinometer,
        ServiceTech,
        Number,
        UserName,
        UserID,
        ItemChanged,
        BeforeChange,
        AfterChange,
        Designation,
        ProofNumber,
        Version,
        ImplementedThrough,
        Date,
        Time,
        Target1,
        Time1,
        Target2,
        Time2,
        MP1,
        MP2,
        MP3,
        MP4,
        ServiceDate,
        NextServiceDate,
        AdjustmentType
    }
}
