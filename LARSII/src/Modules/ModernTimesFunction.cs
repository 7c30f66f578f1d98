/*
 * Fills the service report from the state ModernTimesTest holds: instrument identity, the latest
 * diagnostics, service dates and component test outcomes. The parameterless
 * AddTestResultToServiceReport first lists "-" for each test the fitted parts allow. The per-part
 * overload later writes "OK" or "Not OK" through the same TestDataID mapping, so both agree on
 * which item a test and part use. The screens index messages by number (4, 11, 15 and 16 among
 * them), so its order matters.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.ModernTimes;
using inMotionService;

namespace LARSII.Modules
{
    /// <summary>
    /// Writes what ModernTimesTest holds about the connected autosampler (identity, diagnostics,
    /// service dates and component test results) into the service report, and holds the prompts
    /// the autosampler screens show.
    /// </summary>
    public static class ModernTimesFunction
    {
        /// <summary>Prompts of the autosampler screens, by number.</summary>
        public static readonly string[] messages =
        {
            "Remove the rack.",
            "Place the rack.",
            "Remove all beakers from the rack.",
            "Place a beaker at position 1.",
            "Is the LED status indicator lit red and green?",
            "Connect the USB test sticks to the USB ports.",
            "Connect the stirrer to be tested.",
            "Connect the pump to be tested.",
            "Place the cover-up on the tower.",
            "Hold a barcode in front of the reader.",
            "Place a SmartSample tag on the reader.",
            "After OK, touch the SmartSens sensor of the tower within 5 seconds.",
            "Connect the flow meter to the gas outlet.",
            "Enter the gas flow shown by the flow meter.",
            "The gas flow adjustment has been saved.",
            "The test passed.",
            "The test failed.",
            "Remove the KF oven from the tower before the tower is adjusted.",
        };

        private static void Report(DataID id, object data)
        {
            // All report writes in this class pass through here, each as a new DataItem in report
            // state on the shared ServiceReport.
            ServiceReport.Instance.Update(new DataItem(id, data, DataItemState.Report));
        }

        private static string YesNo(bool value)
        {
            return value ? "Yes" : "No";
        }

        public static void AddInstrumentInfoToServiceReport()
        {
            // Copies the four identity fields of the stored instrument info into the EXT1 identity
            // items.
            InMotionInstrumentInfo info = ModernTimesTest.Instance.InstrumentInfo;
            Report(DataID.EXT1Type, info.instrumentType);
            Report(DataID.EXT1SerialNr, info.serialNumber);
            Report(DataID.EXT1SWVersion, info.softwareVersion);
            Report(DataID.EXT1HWVersion, info.hardwareVersion);
        }

        public static void AddDiagnosticsResultToServiceReport()
        {
            ModernTimesTest mt = ModernTimesTest.Instance;
            // Reads the result stored by the last diagnostics run; ModernTimesDiagnostics calls
            // this only when that run succeeded.
            InMotionDiagnosticsResults diagnostics = mt.DiagnosticsResult;
            Report(DataID.EXT1RackDetected, diagnostics.rackType.type.ToString());
            // Presence checks are written as "Yes" or "No"; the rack type and option-slot boards
            // are written as their ToString text.
            Report(DataID.EXT1SlotATowerDetected, YesNo(mt.IsTowerAPresent()));
            Report(DataID.EXT1SlotBTowerDetected, YesNo(mt.IsTowerBPresent()));
            Report(DataID.EXT1SlotAArmDetected, YesNo(mt.IsArmAPresent()));
            Report(DataID.EXT1SlotBArmDetected, YesNo(mt.IsArmBPresent()));
            Report(DataID.EXT1BoardinOptionSlot0, diagnostics.boardInSlot0.ToString());
            Report(DataID.EXT1BoardinOptionSlot1, diagnostics.boardInSlot1.ToString());
            Report(DataID.EXT1KFFunctionBoardDetected, YesNo(mt.IsKfFunctionBoardPresent()));
            Report(DataID.EXT1OvenPowerBoardDetected, YesNo(mt.IsOvenPowerBoardPresent()));
        }

        public static void AddServiceInfoToServiceReport()
        {
            Report(DataID.ServiceDate, ModernTimesTest.Instance.GetLastServiceDate());
            Report(DataID.NextServiceDate, ModernTimesTest.Instance.GetNextServiceDate());
        }

        /// <summary>
        /// Lists every component test of the parts the autosampler has, as not yet run ("-").
        /// </summary>
        public static void AddTestResultToServiceReport()
        {
            ModernTimesTest mt = ModernTimesTest.Instance;
            // The five single-unit tests all use part 0; .Value cannot fail because TestDataID
            // maps each of them.
            foreach (ModernTimesTestType type in new[] { ModernTimesTestType.PowerSupply, ModernTimesTestType.USB, ModernTimesTestType.LEDStatusIndicator,
                ModernTimesTestType.RackDrive, ModernTimesTestType.RackDetection })
                Report(TestDataID(type, 0).Value, "-");
            for (int tower = 0; tower < 2; tower++)
            {
                // Tower and beaker-detection tests follow tower presence, while arm and SmartSens
                // lift tests follow arm presence. This is the same split FillParts in
                // ModernTimesModule uses for these four tests.
                if (tower == 0 ? mt.IsTowerAPresent() : mt.IsTowerBPresent())
                {
                    Report(TestDataID(ModernTimesTestType.Tower, tower).Value, "-");
                    Report(TestDataID(ModernTimesTestType.BeakerDetection, tower).Value, "-");
                }
                if (tower == 0 ? mt.IsArmAPresent() : mt.IsArmBPresent())
                {
                    Report(TestDataID(ModernTimesTestType.Arm, tower).Value, "-");
                    Report(TestDataID(ModernTimesTestType.SmartSensTowerLift, tower).Value, "-");
                }
            }
            // Counts are capped at 6 stirrers, 6 pumps and 4 cover-ups. The pump count is halved
            // with integer division, so 5 pump channels list only pumps 1 and 2. Barcode and
            // SmartSample reader tests get no placeholder here.
            for (int i = 0; i < Math.Min(6u, mt.GetNrOfStirrers()); i++) Report(TestDataID(ModernTimesTestType.Stirrer, i).Value, "-");
            for (int i = 0; i < Math.Min(6u, mt.GetNrOfPumps() / 2); i++) Report(TestDataID(ModernTimesTestType.Pump, i).Value, "-");
            for (int i = 0; i < Math.Min(4u, mt.GetNrOfCoverUps()); i++) Report(TestDataID(ModernTimesTestType.CoverUp, i).Value, "-");
        }

        /// <summary>Writes the outcome of one component test on one part into the service report.</summary>
        public static void AddTestResultToServiceReport(ModernTimesTestType type, int part, ModernTimesTestResult result)
        {
            // Types without a report item give null and are skipped silently.
            DataID? id = TestDataID(type, part);
            if (id != null)
                Report(id.Value, result.passed ? "OK" : "Not OK");
        }

        /// <summary>The report item of a component test on a part (tower, stirrer, pump, reader; 0-based).</summary>
        public static DataID? TestDataID(ModernTimesTestType type, int part)
        {
            // Single-unit tests ignore part. For the A/B items, part 0 means A and any other value
            // means B; for the two reader types, part 0 means reader 1 and any other value means
            // reader 2.
            switch (type)
            {
                case ModernTimesTestType.PowerSupply: return DataID.EXT1PowerSupplyTest;
                case ModernTimesTestType.USB: return DataID.EXT1USBTest;
                case ModernTimesTestType.LEDStatusIndicator: return DataID.EXT1LEDStatusIndicatorAndBeeperTest;
                case ModernTimesTestType.RackDrive: return DataID.EXT1TestRackDetected;
                case ModernTimesTestType.RackDetection: return DataID.EXT1TestRackPosition;
                case ModernTimesTestType.Tower: return part == 0 ? DataID.EXT1TestTowerA : DataID.EXT1TestTowerB;
                case ModernTimesTestType.Arm: return part == 0 ? DataID.EXT1TestArmA : DataID.EXT1TestArmB;
                case ModernTimesTestType.BeakerDetection: return part == 0 ? DataID.EXT1TestBeakerDetectionTowerA : DataID.EXT1TestBeakerDetectionTowerB;
                case ModernTimesTestType.SmartSensTowerLift: return part == 0 ? DataID.EXT1TestSmartSensTowerA : DataID.EXT1TestSmartSensTowerB;
                // part is added to the enum value of the first item, so part 2 gives the value two
                // past EXT1TestStirrer1. The callers here keep part below 6 for stirrers and pumps
                // and below 4 for cover-ups.
                case ModernTimesTestType.Stirrer: return DataID.EXT1TestStirrer1 + part;
                case ModernTimesTestType.Pump: return DataID.EXT1TestPump1 + part;
                case ModernTimesTestType.CoverUp: return DataID.EXT1TestCoverUp1 + part;
                case ModernTimesTestType.BarCodeReader: return part == 0 ? DataID.EXT1TestBarcodeReader1 : DataID.EXT1TestBarcodeReader2;
                case ModernTimesTestType.RFIDReader: return part == 0 ? DataID.EXT1TestSmartSample1 : DataID.EXT1TestSmartSample2;
                // Any other type, including the KF oven parts, Error and notInMotion, has no
                // report item.
                default: return null;
            }
        }
    }
}
