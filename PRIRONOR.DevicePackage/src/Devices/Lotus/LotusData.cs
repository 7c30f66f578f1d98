/*
 * Keeps the data for one device family in the inherited DataBlock. The constructor adds an empty
 * DataItem for every ID in dataID, and because the inherited SetData never adds keys, only those
 * IDs can be written later. GetData is overridden to answer StandardCalibrationWeight from the
 * ExternalCalibrationWeight entry and to return an empty item rather than a NotAvailable one. The
 * Is* tests classify the device from the TechVersion string, and InitCurrentInterestBlockList uses
 * them to store a list of block numbers under AdjustBlocksInterest for the inherited IsInterest.
 * TechVersion therefore has to be set before that list is built.
 */
using System.Collections.Generic;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.TypeDefinition;


namespace PRIRONOR.DevicePackage.Devices.Lotus
{
     public class LotusData : DeviceDataBlock
     {
		 #region Constructor

         public LotusData()
         {
             // Field initializers such as dataID have already run at this point, so the list is
             // ready for the loop below.
             this.TypeDef = new TD();

             this.DataBlock = new Dictionary<DataID, DataItem>();

             foreach (DataID dataId in this.dataID)
             {
                 // Dictionary.Add throws ArgumentException on a repeated key, so each DataID may
                 // appear in dataID only once.
                 this.DataBlock.Add(dataId, new DataItem(dataId));
             }
         }

		 #endregion


		 #region Fields

         /// <summary>
         /// The set of IDs this block supports. An ID left out here reads back as an empty item,
         /// and SetData with a value does not store it.
         /// </summary>
         private DataID[] dataID = new DataID[]
         { 
		     //////////
			 // G43
			 //////////

             // Technical Information
             DataID.Class,
             DataID.Block43,
             DataID.TechVersion,
             DataID.BootNumber,
             DataID.StartUpVersion,
             DataID.MonitorVersion,

             DataID.TypeBalance,
             DataID.TypeBridge,
             DataID.TypeTerminal,
             DataID.TypeOption,

             DataID.TDNRBalance,
             DataID.TDNRBridge,
             DataID.TDNRTerminal,

             DataID.TerminalType,
             DataID.Subsystem0,
             DataID.Subsystem1,
             DataID.Subsystem2,
             DataID.Subsystem3,
             DataID.Subsystem4,
             DataID.Subsystem5,
             DataID.Type,

             // System numbers
             DataID.SNRBalance,
             DataID.SNRBridge,
             DataID.SNRTerminal,

             // Software Version
             DataID.SoftwareVersionBalance,
             DataID.SoftwareVersionBridge,
             DataID.SoftwareVersionTerminal,
             DataID.SoftwareVersionOption,

             DataID.ServiceCounter,

             DataID.ExternalCalibrationWeight,
             DataID.ModExtCalibrationWeight,
             DataID.NumberOfBuiltInWeights,
             DataID.NumberOfBuiltInWeightsXP2300,
             DataID.BatteryExpirationDate,
             DataID.MemoryBlocks,
             DataID.SystemNumberBalance,
             DataID.SystemNumberTerminal,
             DataID.LastServiceDate,
             DataID.NextServiceDate,
             DataID.ServiceProviderAddress1,
             DataID.ServiceProviderAddress2,
             DataID.ServiceProviderAddress3,
             DataID.ServiceProviderAddress4,
             DataID.ServiceProviderAddress5,
             DataID.ServiceProviderAddress6,
             DataID.ServiceProviderAddress7,
             DataID.ServiceProviderAddress8,
             DataID.CellID,

             DataID.AnalogPCBACIdentification,
             DataID.ServiceTechnician,

             DataID.RevisionCellProductTolerance,
             DataID.RevisionBridgeProductTolerance,
             DataID.RevisionAssortmentTolerance,

             DataID.LinearizationToleranceRange1, // XP2010
             DataID.LinearizationToleranceRange2,
             DataID.LinearizationToleranceRange3,
             DataID.LinearizationToleranceRange4,
             DataID.LinearizationToleranceRange5,

             DataID.RepeatabilityToleranceRange1,		// XP2010
             DataID.RepeatabilityToleranceRange2,
             DataID.RepeatabilityToleranceRange3,
             DataID.RepeatabilityToleranceRange4,
             DataID.RepeatabilityToleranceRange5,
             DataID.SensitivityToleranceRange1,		// XP2010
             DataID.SensitivityToleranceRange2,
             DataID.SensitivityToleranceRange3,
             DataID.SensitivityToleranceRange4,
             DataID.SensitivityToleranceRange5,

            DataID.CornerLoadToleranceRange1,		// XP2010
            DataID.CornerLoadToleranceRange2,
            DataID.CornerLoadToleranceRange3,
            DataID.CornerLoadToleranceRange4,
            DataID.CornerLoadToleranceRange5,

             ////////////////////
             // Face adjustment
             ////////////////////

             DataID.AdjustBlocks,
             DataID.AdjustBlocksStates,
             DataID.AdjustBlocksInterest,

             ////////////
             // Commands
             ////////////

             DataID.ServiceMenuLockStatus,
             DataID.InclinoState,
             DataID.ServiceMode,

             DataID.InternalWeightStatus,
             DataID.FineLinearization,

             DataID.SelectableUnits1, // XP2010
             DataID.SelectableUnits2, // XP2010
             DataID.NumberOfKeyPresses,
             DataID.CalibrationWeightMovements,
             DataID.OperatingTime,
             DataID.LoadWeighed,
             DataID.Weighings,
             DataID.BacklightOperatingTime,
             DataID.ServiceInterval,
             DataID.OperatingHoursSinceLastService,

             DataID.LinWeight1,
             DataID.LinWeight2,
             DataID.LinWeight3,
             DataID.LinWeight4,
             DataID.LinWeight5,

             // Active check app counters
             DataID.ApplicationActivationCounters,

             DataID.GetCsaActiveStatus,
             DataID.GetCsaCorrectionFactor,
             DataID.InquireWeighingMode,
             DataID.InquireEnvironmentSettings,
             DataID.InquirePowerUpTime,
             DataID.InquireSoftwareVersionList,
             DataID.InquireHardwareIdentificationNumber,
             DataID.ProductRevision,
             DataID.ServiceWeighingSettings,
             DataID.AutoZeroFunctionSettingsSelectable,
             DataID.WeighingModesSelectable,
             DataID.EnvironmentConditionsSelectable,
             DataID.ValueReleaseSelectable,
             DataID.ReadabilitySelectable,
             DataID.GetDefinitionUnit,
             DataID.GetBridgeMinWeighMethods,
             DataID.GetBridgeMinWeighLimit,
             DataID.ProductionDate,
             DataID.ServiceWeighingSettingsGetCommand,
             DataID.ServiceWeighingSettingsSetCommand,
             DataID.GetFactAdjustmentProcedure,
             // Function-block interface parameter
             DataID.FunctionBlockInputValue,
             DataID.FunctionBlockParameterValue,

             // XP2010
             DataID.MaxWeight,

             //
             // Undocumented commands
             //
             DataID.PasswordResetAdminCommand,
	    };

		 #endregion


		 #region Properties

         public TD TypeDef
         { get; set; }

         public int UnknownCommands
         { get; set; }

         #endregion

         #region Constants

         /// <summary>
         /// Subsystem names that GetSubsystem compares against the stored subsystem data; the
         /// comparison is exact and case-sensitive.
         /// </summary>
         public const string Bridge = "Bridge";
         public const string Terminal = "Terminal";
         public const string Option = "Option";
         public const string Balance = "Balance";
         public const string Meter = "Meter";
         public const string MoistureAnalyzer = "Moisture Analyzer";

         #endregion


        #region Methods

         public Subsystem GetSubsystem(int index)
         {
             // The key is Subsystem0 shifted by index in the DataID enum, so index 0 reads
             // Subsystem0. A key absent from DataBlock makes the indexer throw
             // KeyNotFoundException, and non-string data becomes null and thus Subsystem.None.
             string str = this.DataBlock[DataID.Subsystem0 + index].Data as string;

             // Meter and Moisture Analyzer are both reported as Balance; an unmatched or missing
             // name gives None.
             if (str == Bridge)
                 return Subsystem.Bridge;
             else if (str == Terminal)
                 return Subsystem.Terminal;
             else if (str == Option)
                 return Subsystem.Option;
             else if (str == Balance)
                 return Subsystem.Balance;
             else if (str == Meter)
                 return Subsystem.Balance;
             else if (str == MoistureAnalyzer)
                 return Subsystem.Balance;
             else
                 return Subsystem.None;
         }

		 public override DataItem GetData(DataID id)
		 {
			 DataItem item;
			 
			 // StandardCalibrationWeight is not in dataID and is answered from the
			 // ExternalCalibrationWeight entry.
			 if(id == DataID.StandardCalibrationWeight)
			 {
				 DataBlock.TryGetValue(DataID.ExternalCalibrationWeight, out item);
			 }
			 else
			 {
				 DataBlock.TryGetValue(id, out item);
			 }

			 // Unlike the base class, a missing key yields a parameterless DataItem rather than
			 // one marked NotAvailable; the Is* tests below then rely on that item's default
			 // Status.
			 if (item == null)
				 item = new DataItem();

			 return item;
		 }

		 public override DataItem SetData(DataID id, object value)
		 {
			 DataItem item = new DataItem();

			 // The result is whatever the base SetData gives, including a fresh unstored item for
			 // an unknown key.
			 item = base.SetData(id, value);

			 return item;
		 }

		 #endregion

         #region Classes

         /// <summary>
         /// Every Is* test reads TechVersion through the overridden GetData and looks only at a
         /// Present value, whose Data must be a string.
         /// </summary>
         private bool IsRealLotus()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 if (tech.Length == 0)
                     return false;
                 // LO.000 and LO.001 also match the LO. prefix test below; DA.000 must match
                 // exactly, while any value starting with DP. is accepted.
                 if (tech == "LO.000")
                     return true;
                 if (tech == "LO.001")
                     return true;
                 if (tech == "DA.000")
                     return true;
                 if (tech.StartsWith("DP."))
                     return true;
                 // The length guard keeps Substring(0, 3) from throwing on one- or two-character
                 // values.
                 if (tech.Length > 2)
                 {
                     if (tech.Substring(0, 3) == "LO.")
                         return true;
                 }
             }
             return false;
         }

         private bool IsMagellan()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 if (tech.Length == 0)
                     return false;
                 // MA.000 to MA.003 are exact matches that the MA. prefix test below covers as
                 // well.
                 if (tech == "MA.000")
                     return true;
                 if (tech == "MA.001")
                     return true;
                 if (tech == "MA.002")
                     return true;
                 if (tech == "MA.003")
                     return true;
                 if (tech.Length > 2)
                 {
                     if (tech.Substring(0, 3) == "MA.")
                         return true;
                 }
             }
             return false;
         }

         private bool IsPLL()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 if (tech.Length == 0)
                     return false;
                 if (tech == "PL.R01")
                     return true;
                 // A value of four or more characters counts when it starts with PL.R, for example
                 // PL.R05; PL.R01 is also matched exactly above.
                 if (tech.Length > 3)
                 {
                     if (tech.Substring(0, 4) == "PL.R")
                         return true;
                 }
             }
             return false;
         }

         private bool IsWMS()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 // Exact match only, so WS.001 does not count as WMS here, though IsOEMDevice
                 // still accepts it through the WS. prefix.
                 if (tech == "WS.000")
                     return true;
             }
             return false;
         }

         private bool IsCUBE()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 // Exact match only; other CU. values can still count as OEM through IsOEMDevice.
                 if (tech == "CU.000")
                     return true;
             }
             return false;
         }

         private bool IsMP()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 // StartsWith needs no length guard, so an empty value simply returns false.
                 if (tech.StartsWith("MP."))
                     return true;
             }
             return false;
         }

         /// <summary>
         /// KP. values also satisfy IsOEMDevice, but InitCurrentInterestBlockList tries this test
         /// first.
         /// </summary>
         private bool IsKP()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 if (tech.StartsWith("KP."))
                     return true;
             }
             return false;
         }

         /// <summary>
         /// InitCurrentInterestBlockList has no branch for TF. values, so for such a device
         /// AdjustBlocksInterest keeps its earlier content.
         /// </summary>
         public bool IsPHMeter()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string Tech = (string)item.Data;
                 if (Tech.StartsWith("TF."))
                     return true;
             }
             return false;
         }

         public bool IsBricFighter()
         {
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string Tech = (string)item.Data;
                 if (Tech.StartsWith("BF."))
                     return true;
             }
             return false;
         }

         public bool IsRallara()
         {
             // Tests the DV. prefix; this is the last test InitCurrentInterestBlockList tries.
             DataItem item = GetData(DataID.TechVersion);
             if (item.Status == DataItemState.Present)
             {
                 string tech = (string)item.Data;
                 if (tech.StartsWith("DV."))
                     return true;
             }
             return false;
         }

         /// <summary>
         /// Creates list of block which for the device to refresh different face adjustment block.
         /// For special devices we are interested in the spcial blocks.
         /// </summary>
         public virtual void InitCurrentInterestBlockList()
         {
             // Tests run in a fixed order, and the first match stores its list and returns, so
             // overlapping prefixes resolve by position. KP., WS.000 and CU.000 match earlier
             // tests before IsOEMDevice, so they get the second list rather than the OEM one.
             List<int> interestBlocks = new List<int>();

             if (IsRealLotus())
             {
                 interestBlocks.Add(1);
                 interestBlocks.Add(7);
                 interestBlocks.Add(16);
                 interestBlocks.Add(8);
                 interestBlocks.Add(34);
                 interestBlocks.Add(9);
                 // Storing a List<int> goes through the base SetData, which marks the entry
                 // Present because a list's ToString is never empty.
                 base.SetData(DataID.AdjustBlocksInterest, interestBlocks);

                 return;
             }

             // Same order as the LO. list, but with 37 in place of 34.
             if (IsMagellan() || IsWMS() || IsCUBE() || IsMP() || IsKP())
             {
                 interestBlocks.Add(1);
                 interestBlocks.Add(7);
                 interestBlocks.Add(16);
                 interestBlocks.Add(8);
                 interestBlocks.Add(37);
                 interestBlocks.Add(9);
                 base.SetData(DataID.AdjustBlocksInterest, interestBlocks);

                 return;
             }

             // PLL devices and the BF. devices below share the four-entry list 1, 7, 8, 9.
             if (IsPLL())
             {
                 interestBlocks.Add(1);
                 interestBlocks.Add(7);
                 interestBlocks.Add(8);
                 interestBlocks.Add(9);
                 base.SetData(DataID.AdjustBlocksInterest, interestBlocks);

                 return;
             }

             if (IsBricFighter())
             {
                 interestBlocks.Add(1);
                 interestBlocks.Add(7);
                 interestBlocks.Add(8);
                 interestBlocks.Add(9);
                 base.SetData(DataID.AdjustBlocksInterest, interestBlocks);

                 return;
             }

             // The OEM list is the longest at ten entries; its order differs from the others, but
             // IsInterest only tests membership, so the order does not change results.
             if (IsOEMDevice())
             {
                 interestBlocks.Add(1);
                 interestBlocks.Add(31);
                 interestBlocks.Add(7);
                 interestBlocks.Add(8);
                 interestBlocks.Add(16);
                 interestBlocks.Add(34);
                 interestBlocks.Add(9);
                 interestBlocks.Add(77);
                 interestBlocks.Add(78);
                 interestBlocks.Add(76);

                 base.SetData(DataID.AdjustBlocksInterest, interestBlocks);
                 return;
             }

             // Reached only when every earlier test failed; if this one fails too, nothing is
             // stored and AdjustBlocksInterest keeps whatever it held before.
             if (IsRallara())
             {
                 interestBlocks.Add(1);
                 interestBlocks.Add(7);
                 interestBlocks.Add(8);
                 interestBlocks.Add(9);
                 interestBlocks.Add(16);
                 interestBlocks.Add(29);
                 interestBlocks.Add(34);
                 interestBlocks.Add(38);
                 interestBlocks.Add(39);

                 base.SetData(DataID.AdjustBlocksInterest, interestBlocks);
                 return;
             }
         }

         #endregion

         #region Support Data Types

         /// <summary>
         /// Values returned by GetSubsystem. None is -1, so it is not the enum default;
         /// default(Subsystem) is Balance (0).
         /// </summary>
         public enum Subsystem
         {
             None = -1,
             Balance = 0,
             Bridge = 1,
             Terminal = 2,
             Option = 3
         }
         #endregion
    }
}
