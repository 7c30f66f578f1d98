/*
 * Declares enums, interfaces and one delegate shared across the modules. None of them contains
 * logic: each enum fixes the integer values that callers store and compare, and each interface
 * names the start and end calls a function object must offer.
 */
namespace LARSII.Modules
{
	using System;

	internal enum BalanceSettings
	{
		Balance = 0,
		TerminalType = 1,
		TerminalSerial = 2,
		BridgeType = 3,
		BridgeSerial = 4,
		Manufacturer = 5,
		SerialNumber = 6,
		BalanceFamily = 7,
		BalanceUnit = 8,
		WeighingMode = 9,
		Environment = 10,
		ValueRelease = 11,
		AutoZero = 12,
		InnerDraftShield = 13,
		ShelfDraftShield = 14,
		Readability = 15,
		Notes = 16,
		WeighingProcess = 17,
		VibrationAdapter = 18,
		ASD = 19,
		FineReadability = 20,
		IntegrationTime = 21,
		Range = 22,
		ReadabilityD = 23,
		DeltaDisplayDD = 24,
		Doorway = 25,
		ScalesPan = 26,
		Repeatability = 27
	}

	/// <summary>
	/// Unknown, None and NotApplicable all equal -1, so they compare equal and cannot be separate
	/// switch cases. Initialize is 0, the value of an unset field.
	/// </summary>
	public enum CCTestStatus
	{
		Unknown = -1,
		Initialize = 0,
		Busy = 1,
		Done = 2,
		// Other spellings the callers use for the not-yet-started state.
		None = Unknown,
		NotApplicable = Unknown
	}

	public interface ICCFunction
	{
		CCTestStatus Status();
		void Start();
		void End();
		bool ResultAddedToReport{get;set;}
	}

	public interface IOnlineMinWeighFunction
	{
		void Start();
		void End();
	}

	public interface IServiceIntervalFunction
	{
		void StartFunction();
		void Run(params object[] args);
		void EndFunction();
	}

	public interface IUSP41Function
	{
		void StartFunction();
		void EndFunction();
	}

	/// <summary>
	/// Undefined aliases value 0, so a field of this type left at its default equals both Undefined
	/// and testXPcommands.
	/// </summary>
	internal enum InternalState
	{
		testXPcommands = 0,
		testLastDate = 1,
		testNextDate = 2,
		testWorkHours = 3,
		testShowIcon = 4,
		// The first probe's state, the default the sequence starts from.
		Undefined = testXPcommands
	}

	public enum TDNRSearch
	{
		Type = 0,
		Number = 1,
		Wildcard = 2
	}

	public enum TestButton
	{
		None = 0,
		StartNextAcceptButton = 1,
		UndoButton = 2,
		ResetButton = 3
	}

	public delegate void TextParameterHandler(object ctrl, string value);

	/// <summary>
	/// Shares values 0 to 3 with TestButton and adds RangeAdjust as 4.
	/// </summary>
	public enum USP41TestButton
	{
		None = 0,
		StartNextAcceptButton = 1,
		UndoButton = 2,
		ResetButton = 3,
		RangeAdjust = 4
	}

	internal enum WeightType
	{
		OIML = 0,
		ASTM = 1
	}
}
