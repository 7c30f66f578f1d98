namespace LARSII
{
	using System;

	/// <summary>
	/// Defines how a Module was closed.
	/// </summary>
	public enum ModuleCloseMethod
	{
		/// <summary>
		/// The Module was closed in response to a Close Tab button being clicked.
		/// </summary>
		TabClosed = -1,

		/// <summary>
		/// Cancel command was used to close the Module.
		/// </summary>
		Cancel = 0,

		/// <summary>
		/// Ok command was used to close the Module.
		/// </summary>
		Ok = 1
	}
    /// <summary>
    /// Report section blocks; values after None are implicit, so inserting a member renumbers every
    /// later one, and Title is 1.
    /// </summary>
    public enum ReportHeaderBlock
    {
        None = 0, 
		Title,
        SwitchMode,
        BalanceInfo,
        Type,
        TDNR,
	    SNR,
	    CellID,
        SoftwareVersion,
	    ServiceDate,
	    ServiceData,
	    Adjustments,
	    AdjustWeight,
	    SystemNumber,
	    Flags,
	    Statistics,
	    TestReports,
	    History,
	    NoAdjustmentInfo,
	    AdjustmentsDone,
	    Activities,
	    HistoryData,
	    CellParameters,
	    VulkanAdjustFlag,
	    CellDataFixedInfo,
	    CellDataManualInfo,
	    Comment,
	    ApplicationActivationCounters,
	    MAC_Address,
	    TotalDoorCycles,
        ModernTimesType,
        ModernTimesHWConfig,
        ModernTimesBasicTest,
        ModernTimesDrivesTest,
        ModernTimesSensorTest,
        ModernTimesPeripheralTest,
        ModernTimesOptionTest,
        ModernTimesServiceInfo,
        ModernTimesAdjustment,
        ModernTimesKFTest,
        BalanceFilterSettings,
        ComparatorMeasurementTest,
        WeighingMode,
        EnvironmentSetting,
        ESD,
        GalileoType,
        GalileoModules,
        GalileoTechnician,
        GalileoListOfReports,
        GalileoReports,
        SoftwareVersionList,
        HardwareIdentificationNumber,
        TechVersion,
        InclinoState,
        ProductRevision,
        ServiceProviderAddress,
        AnalogPCBACIdentification,
        MinimumWeight,
        LampWorkingHours,
        ProductionDate
    }
}
