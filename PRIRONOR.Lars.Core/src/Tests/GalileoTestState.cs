namespace PRIRONOR.Lars.Core.Tests
{
    /// <summary>
    /// Steps of a test session, from connection to fetching a report.
    /// </summary>
    public enum GalileoTestState
    {
        Connect = 0,
        GetInstrumentInfo = 1,
        SetTechName = 2,
        StartService = 3,
        EndService = 4,
        GetListReports = 5,
        GetReport = 6,
        // Other spellings the callers use, with the values of the members they name.
        GectReport = GetReport,
        GetListOfAvailReports = GetListReports,
        ConnectDevice = Connect,
        ReadDeviceInfo = GetInstrumentInfo,
        SetTechname = SetTechName,
    }
}
