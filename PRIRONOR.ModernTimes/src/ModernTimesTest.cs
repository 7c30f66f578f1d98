/*
 * Wraps one CInMotionService connection in a lazily created singleton. ConnectUSB resets every
 * stored result through Initialize and then connects. RunDiagnostics and GetTolerances fill the
 * shared diagnostics and tolerance objects, and DoTest runs one hardware test and stores its
 * result in a per-test property or a per-part array slot. GetResultTableForTest then turns a
 * stored result plus the tolerances into a four-column DataTable, cached by name in one DataSet
 * and overwritten on each call. Part numbers arrive from callers as zero-based indexes, are
 * shifted into one-based service enum values, and are shifted back when tables are built.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using inMotionService;
using DeviceAdapter;

namespace PRIRONOR.ModernTimes
{
    public class ModernTimesTest
    {
        #region Sigleton

        /// <summary>
        /// Double-checked locking: the volatile field makes a fully built instance visible to other
        /// threads, and the second null test inside the lock stops two threads that both saw null
        /// from each creating an instance.
        /// </summary>
        private static volatile ModernTimesTest instance;
        private static object sync = new Object();

        /// <summary>
        /// The private constructor forces all access through Instance, so every caller shares the
        /// same service connection, stored results and cached tables.
        /// </summary>
        private ModernTimesTest() { }

        public static ModernTimesTest Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (sync)
                    {
                        if (instance == null)
                        {
                            instance = new ModernTimesTest();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// The one service object behind every hardware call. It is created with the instance and
        /// never replaced, so DisconnectUSB and a later ConnectUSB work on the same object.
        /// </summary>
        private inMotionService.CInMotionService inMotion = new inMotionService.CInMotionService();
       
        /// <summary>
        /// Backing field for DiagnosticsResult. It is non-null from construction, so the presence
        /// and count queries below return the values of a fresh object, not a
        /// NullReferenceException, before RunDiagnostics has run.
        /// </summary>
        private inMotionService.InMotionDiagnosticsResults diagnosticResult = new inMotionService.InMotionDiagnosticsResults();
        /// <summary>
        /// Port name given to the last ConnectUSB call. It is stored even when that connect failed,
        /// SetDeviceType reconnects with it, and it stays null if ConnectUSB was never called.
        /// </summary>
        private string COMPortUsed;
        /// <summary>
        /// Holds one DataTable per test and part, named by the test type name plus, for per-part
        /// tests, the part's enum name. A builder looks its table up by name or adds it, so
        /// repeated calls return the same DataTable object with rebuilt contents.
        /// </summary>
        private DataSet ResultTables = new DataSet();
        /// <summary>
        /// Per-tower flags indexed by the tower value 0 or 1. DoTest sets a flag after a
        /// beaker-detection run; Initialize and an empty result request clear it. The beaker table
        /// reports a fail while the flag is false.
        /// </summary>
        bool[] TestIsDoneBeakerDetection = new bool[2];
        /// <summary>
        /// Same role as the beaker flags, for SmartSens tower-lift runs and their table.
        /// </summary>
        bool[] TestIsDoneSmartSens = new bool[2];

        // public properties used for UI
        public bool Connected { get; internal set; }
        /// <summary>
        /// Limits shown in the criterion column of the tables. Voltage limits are divided by 1000
        /// and shown in V; current limits are shown unchanged in mA. GetTolerances replaces this
        /// object, and Initialize resets it to a fresh one.
        /// </summary>
        public inMotionService.InMotionTolerances Tolerances { get; internal set; }
        public inMotionService.InMotionInstrumentInfo InstrumentInfo { get; internal set; }
        public inMotionService.InMotionDiagnosticsResults DiagnosticsResult { get { return diagnosticResult; } 
                                                                       internal set { diagnosticResult = value; }}
        public inMotionService.InMotionPowerSupplyResults PowerSupplyResult { get; internal set; }
        public inMotionService.InMotionUsbResults USBResult { get; internal set;}
        public inMotionService.InMotionError LEDStatusResult { get; internal set; }
        public inMotionService.InMotionRackDriveResults RackDriveResult { get; internal set; }
        /// <summary>
        /// Per-part result arrays stay null until Initialize runs, then have fixed sizes: Tower,
        /// Arm, BeakerDetection, SmartSensTower, BarCode and RFID hold 2 slots each, Stirrer and
        /// Pump 6, CoverUp 4. DoTest and the table builders index them directly, so a part outside
        /// these ranges throws IndexOutOfRangeException.
        /// </summary>
        public inMotionService.InMotionTowerResults[] TowerResult { get; internal set; }
        public inMotionService.InMotionArmResults[] ArmResult { get; internal set; }
        public inMotionService.InMotionRackResults RackResult { get; internal set; }
        public inMotionService.InMotionError[] BeakerDetectionResult { get; internal set; }
        public inMotionService.InMotionError[] SmartSensTowerResult { get; internal set; }
        public inMotionService.InMotionStirrerResults[] StirrerResult { get; internal set; }
        public inMotionService.InMotionPumpResults[] PumpResult { get; internal set; }
        public inMotionService.InMotionCoverUpResults[] CoverUpResult { get; internal set; }
        public inMotionService.InMotionDataOptionResults[] BarCodeResult { get; internal set; }
        public inMotionService.InMotionDataOptionResults[] RFIDResult { get; internal set; }
        public inMotionService.InMotionError OvenResult { get; internal set; }
        public inMotionService.InMotionError StopValveResult { get; internal set; }
        public inMotionService.InMotionError AirPumpResult { get; internal set; }
        public inMotionService.InMotionError HeatingTubeResult { get; internal set; }
        public inMotionService.InMotionError GasFlowResult { get; internal set; }
        public inMotionService.InMotionError OvenFanResult { get; internal set; }

        public int[] IconsDisplay { get; set; }
      
        /// <summary>
        /// Reads the port name from the service each time, instead of returning COMPortUsed, the
        /// name this class stored at its last ConnectUSB.
        /// </summary>
        public string COMPort { 
            get
            {
                return inMotion.getConnectedComPortName(); 
            }
        }

        public string ServiceTechnician { get; set; }
                
        /// <summary>
        /// Replaces every result, tolerance and info object with a freshly built one, sizes the
        /// per-part arrays, clears both sets of done flags, zeroes the five IconsDisplay entries
        /// and empties ServiceTechnician. ConnectUSB calls it before each connect. Every test
        /// result gathered earlier is therefore lost on reconnect, including the reconnects inside
        /// SetDeviceType. DiagnosticsResult is reset as well, so presence checks need a fresh
        /// RunDiagnostics afterwards.
        /// </summary>
        public void Initialize()
        {
            try
            {
                Tolerances = new inMotionService.InMotionTolerances();
                InstrumentInfo = new inMotionService.InMotionInstrumentInfo();
                DiagnosticsResult = new inMotionService.InMotionDiagnosticsResults();
                PowerSupplyResult = new inMotionService.InMotionPowerSupplyResults();
                USBResult = new inMotionService.InMotionUsbResults();
                LEDStatusResult = new inMotionService.InMotionError();
                RackDriveResult = new inMotionService.InMotionRackDriveResults();
                // Each slot gets its own object so the table builders can read fields without null
                // checks, even for parts that were never tested.
                TowerResult = new inMotionService.InMotionTowerResults[2];
                TowerResult[0] = new inMotionService.InMotionTowerResults();
                TowerResult[1] = new inMotionService.InMotionTowerResults();
                ArmResult = new inMotionService.InMotionArmResults[2];
                ArmResult[0] = new inMotionService.InMotionArmResults();
                ArmResult[1] = new inMotionService.InMotionArmResults();
                RackResult = new inMotionService.InMotionRackResults();
                IconsDisplay = new int[5];               
                BeakerDetectionResult = new inMotionService.InMotionError[2];
                BeakerDetectionResult[0] = new inMotionService.InMotionError();
                BeakerDetectionResult[1] = new inMotionService.InMotionError();
                // Cleared together with the results, so each tower's beaker table reads "No" until
                // DoTest runs that tower again.
                TestIsDoneBeakerDetection[0] = false;
                TestIsDoneBeakerDetection[1] = false;
                SmartSensTowerResult = new inMotionService.InMotionError[2];
                SmartSensTowerResult[0] = new inMotionService.InMotionError();
                SmartSensTowerResult[1] = new inMotionService.InMotionError();
                TestIsDoneSmartSens[0] = false;
                TestIsDoneSmartSens[1] = false;
                // Six stirrer and six pump slots, matching the six values reachable through the +1
                // shift in DoTest for arg0 0 to 5.
                StirrerResult = new inMotionService.InMotionStirrerResults[6];
                StirrerResult[0] = new inMotionService.InMotionStirrerResults();
                StirrerResult[1] = new inMotionService.InMotionStirrerResults();
                StirrerResult[2] = new inMotionService.InMotionStirrerResults();
                StirrerResult[3] = new inMotionService.InMotionStirrerResults();
                StirrerResult[4] = new inMotionService.InMotionStirrerResults();
                StirrerResult[5] = new inMotionService.InMotionStirrerResults();
                PumpResult = new inMotionService.InMotionPumpResults[6];
                PumpResult[0] = new inMotionService.InMotionPumpResults();
                PumpResult[1] = new inMotionService.InMotionPumpResults();
                PumpResult[2] = new inMotionService.InMotionPumpResults();
                PumpResult[3] = new inMotionService.InMotionPumpResults();
                PumpResult[4] = new inMotionService.InMotionPumpResults();
                PumpResult[5] = new inMotionService.InMotionPumpResults();
                // Four cover-up slots for arg0 0 to 3, and two reader slots each for barcode and
                // RFID.
                CoverUpResult = new inMotionService.InMotionCoverUpResults[4];
                CoverUpResult[0] = new inMotionService.InMotionCoverUpResults();
                CoverUpResult[1] = new inMotionService.InMotionCoverUpResults();
                CoverUpResult[2] = new inMotionService.InMotionCoverUpResults();
                CoverUpResult[3] = new inMotionService.InMotionCoverUpResults();
                RFIDResult = new inMotionService.InMotionDataOptionResults[2];
                RFIDResult[0] = new inMotionService.InMotionDataOptionResults();
                RFIDResult[1] = new inMotionService.InMotionDataOptionResults();
                BarCodeResult = new inMotionService.InMotionDataOptionResults[2];
                BarCodeResult[0] = new inMotionService.InMotionDataOptionResults();
                BarCodeResult[1] = new inMotionService.InMotionDataOptionResults();
                
                OvenResult = new inMotionService.InMotionError();
                GasFlowResult = new inMotionService.InMotionError();
                OvenFanResult = new inMotionService.InMotionError();

                StopValveResult = new inMotionService.InMotionError();
                AirPumpResult = new inMotionService.InMotionError();
                HeatingTubeResult = new inMotionService.InMotionError();
                
                IconsDisplay[0] = 0;
                IconsDisplay[1] = 0;
                IconsDisplay[2] = 0;
                IconsDisplay[3] = 0;
                IconsDisplay[4] = 0;

                ServiceTechnician = String.Empty;
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact. The
                // same try/catch pattern recurs through the class and adds no handling, so service
                // exceptions reach the caller unchanged.
                throw;
            }  
        }

        /// <summary>
        /// Resets all state through Initialize before connecting, so a connect attempt always
        /// discards earlier results, even when it fails. Connected and the return value both carry
        /// the service's answer.
        /// </summary>
        public bool ConnectUSB(string COMPort)
        {
            try
            {
                Initialize();
                Connected = inMotion.connect(COMPort);
                // Stored after the connect and regardless of its outcome, so SetDeviceType later
                // retries the same port.
                COMPortUsed = COMPort;
                return Connected;
            }
            catch
            {
                throw;
            }
 
        }

        /// <summary>
        /// Inverts the service's disconnect answer into Connected and returns it inverted again.
        /// True therefore means the service reported a successful disconnect and Connected is now
        /// false. A false answer sets Connected to true, whatever it was before.
        /// </summary>
        public bool DisconnectUSB()
        {
            try
            {
                Connected = !inMotion.disconnect();
                return !Connected;
            }
            catch
            {
                throw;
            }  
        }

        /// <summary>
        /// Forwards to the service; this class stores no error of its own.
        /// </summary>
        public InMotionError GetLastError()
        {
            return inMotion.getLastError();
        }

        /// <summary>
        /// Stores the instrument info in InstrumentInfo for the UI and returns its success flag. An
        /// exception from the service propagates instead of producing false.
        /// </summary>
        public bool GetInstrumentInfo()
        {
            try
            {
                InstrumentInfo = inMotion.getInstrumentInfo();
                //write down info
                string info = String.Empty;
                info += "InstrumentInfo: \r\n\r\n";
                info = info + "InstrumentInfo.deviceId: " + InstrumentInfo.deviceId + "\r\n";
                info = info + "InstrumentInfo.devicePlatform: " + InstrumentInfo.devicePlatform + "\r\n";
                info = info + "InstrumentInfo.deviceType: " + InstrumentInfo.deviceType + "\r\n";
                info = info + "InstrumentInfo.error: " + InstrumentInfo.error + "\r\n";
                info = info + "InstrumentInfo.hardwareVersion: " + InstrumentInfo.hardwareVersion + "\r\n";
                info = info + "InstrumentInfo.instrumentType: " + InstrumentInfo.instrumentType + "\r\n";
                info = info + "InstrumentInfo.serialNumber: " + InstrumentInfo.serialNumber + "\r\n";
                info = info + "InstrumentInfo.softwareVersion: " + InstrumentInfo.softwareVersion + "\r\n";
                info = info + "InstrumentInfo.success: " + InstrumentInfo.success + "\r\n";
                return InstrumentInfo.success;
            }
            catch
            {
                throw;
            }  
        }
        
        public string GetInstrumentName()
        {
            try
            {
                return inMotion.getInstrumentName();
            }
            catch
            {
                throw;
            }  
        }
        
        public InMotionProductionInfo GetProductInfo()
        {
            try
            {
                return inMotion.getProductionInfo();
            }
            catch
            {
                throw;
            }  
        }

        /// <summary>
        /// Replaces Tolerances with the instrument's limits and returns true whenever the service
        /// call does not throw. Call it before building voltage or current tables; until then their
        /// criterion columns format the fresh defaults set by Initialize.
        /// </summary>
        public bool GetTolerances()
        {
            try
            {
                Tolerances = inMotion.getTolerances();
                return true;
            }
            catch
            {
                throw;
            }  
        }

        /// <summary>
        /// The count and presence queries only read DiagnosticsResult. They reflect the last
        /// RunDiagnostics, and after ConnectUSB or Initialize they return the defaults of a fresh
        /// object.
        /// </summary>
        public uint GetNrOfPumps()
        {
            return DiagnosticsResult.nrOfPumps;
        }

        public uint GetNrOfStirrers()
        {
            return DiagnosticsResult.nrOfStirrers;
        }

        public uint GetNrOfCoverUps()
        {
            return DiagnosticsResult.nrOfCoverUps;
        }

        public bool IsDataOptionBoardAvailable()
        {
            return DiagnosticsResult.dataOptionBoard_available;
        }

        /// <summary>
        /// Tower presence comes from the tower type block inside the diagnostics, not from a
        /// separate service call.
        /// </summary>
        public bool IsTowerAPresent()
        {
            return this.DiagnosticsResult.towerAType.towerAvailable;
        }

        public bool IsTowerBPresent()
        {
            return this.DiagnosticsResult.towerBType.towerAvailable;
        }

        /// <summary>
        /// An arm counts as present if either of its two chip flags is true, and is absent only
        /// when both L6470_Y1 and PCA9575_Y1 are false. Example: L6470 false and PCA9575 true gives
        /// true.
        /// </summary>
        public bool IsArmAPresent()
        {
            if ((this.DiagnosticsResult.L6470_Y1_available == false) && (this.DiagnosticsResult.PCA9575_Y1_available == false))
                return false;
            return true;
        }

        /// <summary>
        /// Same either-flag rule as arm A, using the Y2 flags.
        /// </summary>
        public bool IsArmBPresent()
        {
            if ((this.DiagnosticsResult.L6470_Y2_available == false) && (this.DiagnosticsResult.PCA9575_Y2_available == false))
                return false;
            return true;
        }

        public bool IsKfFunctionBoardPresent()
        {
            return DiagnosticsResult.kfBoard_available;
        }

        public bool IsOvenPowerBoardPresent()
        {
            return DiagnosticsResult.ovenPowerBoard_available;
        }
        /// <summary>
        /// get last service date from service settings
        /// </summary>
        /// <returns></returns>
        public string GetLastServiceDate()
        {
            try
            {
                return inMotion.getLastServiceDate();
            }
            catch
            {
                throw;
            } 
        }
        /// <summary>
        /// set last service date in service settings
        /// the only status that can be returned is success or fail
        /// </summary>
        /// <param name="date">date</param>
        /// <returns></returns>
        public InMotionError SetLastServiceDate(string date)
        {
            try
            {
                // The date string goes to the service unchanged, and the service's InMotionError
                // is returned to the caller as is.
                return inMotion.setLastServiceDate(date);
            }
            catch
            {
                throw;
            } 
        }

        public string GetNextServiceDate()
        {
            try
            {
                return inMotion.getNextServiceDate();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError SetNextServiceDate(string date)
        {
            try
            {
                return inMotion.setNextServiceDate(date);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The serial number and next-service-date calls are plain pass-throughs. Getters return
        /// the service's string; setters return its InMotionError.
        /// </summary>
        public string GetSerialNumber()
        {
            try
            {
                return inMotion.getSerialNumber();
            }
            catch
            {
                throw;
            }
        }

        public inMotionService.InMotionError SetSerialNumber(string snr)
        {
            try
            {
                return inMotion.setSerialNumber(snr);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the device type to the instrument. When the returned status has no error set, it
        /// drops and re-establishes the USB link, trying for up to 10 seconds. A failed reconnect
        /// replaces the status with an internal error, so the caller gets one InMotionError
        /// covering both steps.
        /// </summary>
        public inMotionService.InMotionError SetDeviceType(inMotionService.EInMotionDeviceTypesLars type)
        {
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            System.Diagnostics.Stopwatch stopWatch2 = new System.Diagnostics.Stopwatch();
            try
            {
                // An isSet() of false is taken as success, matching how the beaker and SmartSens
                // tables read it; only then is the reconnect attempted. An error status is
                // returned without touching the connection.
                inMotionService.InMotionError status = inMotion.setDeviceTypeFromLARS(type);

                if (status.isSet() == false)
                {
                    bool connected = false;
                    // Goes through Instance, which is this same object, so the Connected and
                    // COMPortUsed updated here are this instance's own fields.
                    Instance.DisconnectUSB();
                    stopWatch.Start();
                    // The outer stopwatch bounds the whole retry phase to 10000 ms. With a 500 ms
                    // pause before each attempt, the loop makes at most about twenty connects, and
                    // fewer if connect itself takes time. Every ConnectUSB runs Initialize, so all
                    // stored results and tolerances are reset again.
                    while (stopWatch.ElapsedMilliseconds < 10000) 
                    {
                        stopWatch2.Reset();
                        stopWatch2.Start();
                        // The empty loop spins the calling thread until 500 ms have passed. This
                        // guarantees at least that gap between the disconnect, or a failed
                        // attempt, and the next connect.
                        do { } while (stopWatch2.ElapsedMilliseconds < 500);
                        stopWatch2.Stop();
                        // COMPortUsed is still the port from the connect that preceded this call,
                        // because the failed attempts inside the loop store that same name again.
                        connected = Instance.ConnectUSB(COMPortUsed);
                        if(connected == true)
                        {
                            break;
                        }
                    }
                    stopWatch.Stop();
                    stopWatch2.Stop();
            
                    // connected is still false only when every attempt inside the window failed.
                    // In that case the earlier successful status is discarded.
                    if (connected == false)
                    {
                        status = new InMotionError();
                        status.setError(EInMotionErrorCode.EInMotionErrorCode_InternalError, "SetDeviceType", "Unable to reconnect after setting the device type.");
                    }
                }
                return status;
            }
            catch
            {
                throw;
            } 
            finally
            {
                // Runs on every exit path, including a rethrown exception, so both stopwatches are
                // stopped whether or not the device type call succeeded.
                stopWatch.Stop();
                stopWatch2.Stop();
                stopWatch = null;
                stopWatch2 = null;
            } 
        }

        /// <summary>
        /// Builds multi-line display text with the code, message, source and detail, one per line
        /// and separated by CRLF, under a heading followed by a blank line.
        /// </summary>
        public string FormatInMotionError(InMotionError error)
        {
            string errString = string.Format("Error encountered on InMotion function: \r\n\r\n" +
                                             "Error Code: " + error.errorCode + "\r\n" +
                                             "Error Message: " + error.errorMessage + "\r\n" + 
                                             "Error Source: " + error.errorSource + "\r\n" +
                                             "Error Detail: " + error.errorDetail);
            return errString;                               
        }
        // Diagnostics
        public bool RunDiagnostics()
        {
            try
            {
                string info = string.Empty;
                diagnosticResult = inMotion.runDiagnostics();
                info += "DiagnosticsResult: \r\n\r\n";
                info = info + "boardInSlot0: " + diagnosticResult.boardInSlot0 + "\r\n";
                info = info + "boardInSlot1: " + diagnosticResult.boardInSlot1 + "\r\n";
                info = info + "dataOptionBoard_available: " + diagnosticResult.dataOptionBoard_available + "\r\n";
                info = info + "error: " + diagnosticResult.error + "\r\n";
                info = info + "hardwareRevisionSlot0: " + diagnosticResult.hardwareRevisionSlot0 + "\r\n";
                info = info + "hardwareRevisionSlot1: " + diagnosticResult.hardwareRevisionSlot1 + "\r\n";
                info = info + "L6470_X_available: " + diagnosticResult.L6470_X_available + "\r\n";
                info = info + "L6470_Y1_available: " + diagnosticResult.L6470_Y1_available + "\r\n";
                info = info + "L6470_Y2_available: " + diagnosticResult.L6470_Y2_available + "\r\n";
                info = info + "L6470_Z1_available: " + diagnosticResult.L6470_Z1_available + "\r\n";
                info = info + "L6470_Z2_available: " + diagnosticResult.L6470_Z2_available + "\r\n";
                info = info + "nrOfCoverUps: " + diagnosticResult.nrOfCoverUps + "\r\n";
                info = info + "nrOfPumps: " + diagnosticResult.nrOfPumps + "\r\n";
                info = info + "nrOfStirrers: " + diagnosticResult.nrOfStirrers + "\r\n";
                info = info + "PCA9575_X_available: " + diagnosticResult.PCA9575_X_available + "\r\n";
                info = info + "PCA9575_Y1_available: " + diagnosticResult.PCA9575_Y1_available + "\r\n";
                info = info + "PCA9575_Y2_available: " + diagnosticResult.PCA9575_Y2_available + "\r\n";
                info = info + "PCA9575_Z1_available: " + diagnosticResult.PCA9575_Z1_available + "\r\n";
                info = info + "PCA9575_Z2_available: " + diagnosticResult.PCA9575_Z2_available + "\r\n";
                info = info + "rackType: " + diagnosticResult.rackType + "\r\n";
                info = info + "towerAType: " + diagnosticResult.towerAType + "\r\n";
                info = info + "towerBType: " + diagnosticResult.towerBType + "\r\n";
                info = info + "success: " + diagnosticResult.success + "\r\n";

                // Reads through the property, which returns the field just assigned above, so this
                // is the new result's success.
                return DiagnosticsResult.success;
            }
            catch
            {
                throw;
            }
        }
        
        // test entries to LARS
        public bool DoTest(ModernTimesTestType test, params object[] args)
        {
            try
            {
                // With no arguments arg0 is -1. The single-result tests ignore it, but any
                // per-part test then indexes with -1 and throws IndexOutOfRangeException.
                int arg0 = (args.Length > 0) ? (int)args[0] : -1;

                // Shows the wait cursor while the blocking service call below runs on the calling
                // thread.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
              
                switch (test)
                {
                    // Power Supply
                    case ModernTimesTestType.PowerSupply:
                        // Single-part tests replace their property with the object the service
                        // returns, discarding the previous result.
                        PowerSupplyResult = inMotion.checkPowerSupply();
                        break;

                    // USB
                    case ModernTimesTestType.USB:
                        USBResult = inMotion.runUsbTest();
                        break;

                    // LED Status Indicator
                    case ModernTimesTestType.LEDStatusIndicator:
                        LEDStatusResult = inMotion.runStatusTest();
                        break;

                    // Rack Drive
                    case ModernTimesTestType.RackDrive:
                        RackDriveResult = inMotion.runRackDriveTest();
                        break;

                    // Tower
                    case ModernTimesTestType.Tower:
                        // Tower and arm indexes are not shifted: arg0 is cast straight to
                        // EInMotionTower, so indexes 0 and 1 become tower values 0 and 1 and pick
                        // the matching array slot.
                        TowerResult[arg0] = inMotion.runTowerTest((EInMotionTower)arg0);
                        break;

                    // Arm
                    case ModernTimesTestType.Arm:
                        ArmResult[arg0] = inMotion.runArmTest((EInMotionTower)arg0); 
                        break;

                    // Rack Detection
                    case ModernTimesTestType.RackDetection:
                        RackResult = inMotion.checkRackDetection(); 
                        break;

                    // Beaker Detection
                    case ModernTimesTestType.BeakerDetection:
                        // The done flag is set after the result is stored, so the table builder
                        // treats this slot as a real result rather than the reset default.
                        BeakerDetectionResult[arg0] = inMotion.checkBeakerDetection((EInMotionTower)arg0);
                        TestIsDoneBeakerDetection[arg0] = true;
                        break;

                    // SmartSens Tower Lift
                    case ModernTimesTestType.SmartSensTowerLift:
                        SmartSensTowerResult[arg0] = inMotion.checkSmartSensor((EInMotionTower)arg0);
                        TestIsDoneSmartSens[arg0] = true;
                        break;

                    // Stirrer test
                    case ModernTimesTestType.Stirrer:
                        // The zero-based arg0 picks the array slot while the service enum is
                        // one-based. For arg0 2, the result goes into StirrerResult[2] for stirrer
                        // value 3, and GetStirrerResultTable maps back by subtracting 1.
                        StirrerResult[arg0] = inMotion.stirrerTestSingle((EInMotionStirrer)(arg0+1));
                        break;


                    // Pump
                    case ModernTimesTestType.Pump:
                        // Pumps use the same +1 shift and are always tested in OneWire mode. For
                        // arg0 0, pump value 1 is tested and PumpResult[0] filled.
                        PumpResult[arg0] = inMotion.pumpTestSingle(EInMotionPumpTestMode.EInMotionPumpTestMode_OneWire, (EInMotionPump)(arg0 + 1));
                        break;

                    // CoverUp
                    case ModernTimesTestType.CoverUp:
                        // Cover-ups use the +1 shift as well: arg0 0 to 3 become values 1 to 4.
                        CoverUpResult[arg0] = inMotion.runCoverUpTest((EInMotionCoverUp)(arg0+1));
                        break;

                    // Barcode Reader
                    case ModernTimesTestType.BarCodeReader:
                        // For barcode readers, arg0 0 and 1 become reader values 1 and 2.
                        BarCodeResult[arg0] = inMotion.runBarcodeTest((EInMotionDataOptionReader)(arg0+1));
                        break;

                    // RFID Reader
                    case ModernTimesTestType.RFIDReader:
                        // RFID readers share EInMotionDataOptionReader with the barcode readers
                        // but sit two values higher: arg0 0 becomes 0+1+2 = 3 and arg0 1 becomes
                        // 4. The result still lands in RFIDResult[0] or [1].
                        RFIDResult[arg0] = inMotion.runRfidTest((EInMotionDataOptionReader)(arg0+1+2));
                        break;

                    case ModernTimesTestType.Oven:
                        // no test available since no type is known
                        break;

                    case ModernTimesTestType.GasFlow:
                        // no test available since no type is known
                        break;
                }
                
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Empties a table and sets up the four columns in the order every builder passes row
        /// values: name, measured value, criterion, passed. Columns added by name alone are string
        /// columns, so every cell holds text. Clearing columns and rows first lets a cached table
        /// be rebuilt from scratch on each call.
        /// </summary>
        private void AddColumnsToTable(DataTable table)
        {
            table.Columns.Clear();
            table.Rows.Clear();
            table.Columns.Add("colName"); 
            table.Columns.Add("colMeasuredValue");
            table.Columns.Add("colCriterion");
            table.Columns.Add("colPassed");
        }
        
        /// <summary>
        /// Builds the display table for one test from its stored result. With empty true, it first
        /// replaces that test's stored results with fresh objects and clears the beaker or
        /// SmartSens done flags, so the table shows defaults. With empty false, it shows the last
        /// stored result unchanged. args[0] picks the part using the same shifts as DoTest.
        /// </summary>
        public ModernTimesTestResult GetResultTableForTest(ModernTimesTestType testType, bool empty, params object[] args)
        {
            try
            {
                // Without any argument, the caller gets a ModernTimesTestResult with its default
                // fields and no table.
                if (args.Length < 1)
                    // all entries need an arg even if it is not used
                    return new ModernTimesTestResult();

                if (empty == true)
                {
                    switch (testType)
                    {
                        // Power Supply
                        case ModernTimesTestType.PowerSupply:
                            // A single-part reset discards whatever DoTest stored, so a later
                            // non-empty request for this test also shows defaults until the test
                            // runs again.
                            PowerSupplyResult = new inMotionService.InMotionPowerSupplyResults();
                            return GetPowerSupplyResultTable();

                        // USB
                        case ModernTimesTestType.USB:
                            USBResult = new inMotionService.InMotionUsbResults();
                            return GetUSBResultTable();

                        // LED Status Indicator
                        case ModernTimesTestType.LEDStatusIndicator:
                            LEDStatusResult = new inMotionService.InMotionError();
                            // The LED test has no reading to format. args[0] is the operator's
                            // DialogResult answer, and only DialogResult.Yes counts as a pass.
                            return GetLEDStatusIndicatorResultTable((DialogResult)args[0]);

                        // Rack Drive
                        case ModernTimesTestType.RackDrive:
                            RackDriveResult = new inMotionService.InMotionRackDriveResults();
                            return GetRackDriveResultTable();

                        // Tower
                        case ModernTimesTestType.Tower:
                            TowerResult[0] = new inMotionService.InMotionTowerResults();
                            TowerResult[1] = new inMotionService.InMotionTowerResults();
                            // The reset covers both towers, but only the table for the tower in
                            // args[0] is returned.
                            return GetTowerResultTable((EInMotionTower)args[0]);

                        // Arm
                        case ModernTimesTestType.Arm:
                            ArmResult[0] = new inMotionService.InMotionArmResults();
                            ArmResult[1] = new inMotionService.InMotionArmResults();
                            return GetArmResultTable((EInMotionTower)args[0]);

                        // Rack Detection
                        case ModernTimesTestType.RackDetection:
                            RackResult = new inMotionService.InMotionRackResults();
                            return GetRackDetectionResultTable();

                        // Beaker Detection
                        case ModernTimesTestType.BeakerDetection:
                            // Both towers' beaker results and done flags are reset, so either
                            // tower's table reads "No" until DoTest runs it again.
                            BeakerDetectionResult[0] = new inMotionService.InMotionError();
                            BeakerDetectionResult[1] = new inMotionService.InMotionError();
                            TestIsDoneBeakerDetection[0] = false;
                            TestIsDoneBeakerDetection[1] = false;
                            return GetBeakerDetectionResultTable((EInMotionTower)args[0]);

                        // SmartSens Tower Lift
                        case ModernTimesTestType.SmartSensTowerLift:
                            SmartSensTowerResult[0] = new inMotionService.InMotionError();
                            SmartSensTowerResult[1] = new inMotionService.InMotionError();
                            TestIsDoneSmartSens[0] = false;
                            TestIsDoneSmartSens[1] = false;
                            return GetSmartSensTowerLiftResultTable((EInMotionTower)args[0]);

                        // Stirrer test
                        case ModernTimesTestType.Stirrer:
                            // A negative part index returns an empty result before anything is
                            // reset, so an unset selection leaves the stored stirrer results
                            // untouched.
                            if ((int)args[0] < 0) return new ModernTimesTestResult();
                            // Count() is the LINQ extension over the array, so the loop covers all
                            // six slots.
                            for (int i = 0; i < StirrerResult.Count(); i++ )
                                StirrerResult[i] = new inMotionService.InMotionStirrerResults();
                            return GetStirrerResultTable((EInMotionStirrer)((int)args[0]+1));

                        // Pump
                        case ModernTimesTestType.Pump:
                            if ((int)args[0] < 0) return new ModernTimesTestResult();
                            for (int i = 0; i < PumpResult.Count(); i++ )
				                PumpResult[i] = new inMotionService.InMotionPumpResults();
                            // Same shift as DoTest: index 0 asks for pump value 1, whose builder
                            // reads PumpResult[0].
                            return GetPumpResultTable((EInMotionPump)((int)args[0] + 1));

                        // CoverUp
                        case ModernTimesTestType.CoverUp:
                            	CoverUpResult[0] = new inMotionService.InMotionCoverUpResults();
                    	        CoverUpResult[1] = new inMotionService.InMotionCoverUpResults();
                                CoverUpResult[2] = new inMotionService.InMotionCoverUpResults();
                                CoverUpResult[3] = new inMotionService.InMotionCoverUpResults();
                            // All four cover-up slots are cleared, then one table is built from
                            // the +1 shifted index.
                            return GetCoverUpResultTable((EInMotionCoverUp)((int)args[0] + 1));

                        // Barcode Reader
                        case ModernTimesTestType.BarCodeReader:
                            BarCodeResult[0] = new inMotionService.InMotionDataOptionResults();
		                    BarCodeResult[1] = new inMotionService.InMotionDataOptionResults();
                            return GetBarcodeResultTable((EInMotionDataOptionReader)((int)args[0]+1));

                        // RFID Reader
                        case ModernTimesTestType.RFIDReader:
                            RFIDResult[0] = new inMotionService.InMotionDataOptionResults();
		                    RFIDResult[1] = new inMotionService.InMotionDataOptionResults();
                            // The +1+2 shift matches DoTest, so index 1 asks for reader value 4,
                            // which the RFID builder maps back to RFIDResult[1].
                            return GetRFIDResultTable((EInMotionDataOptionReader)((int)args[0]+1+2));

                        // Oven, GasFlow and any other test type have no table and get an empty
                        // result.
                        default:
                            return new ModernTimesTestResult();
                    }
                }
                else
                {
                    // Applies the same argument mapping without resetting anything, so it shows
                    // whatever the last DoTest or reset left in the stored result. Unlike the
                    // empty branch, a negative stirrer or pump index is not caught here: -1
                    // becomes value 0, and the builder reads slot -1, which throws
                    // IndexOutOfRangeException.
                    switch (testType)
                    {
                        // Power Supply
                        case ModernTimesTestType.PowerSupply:
                            return GetPowerSupplyResultTable();

                        // USB
                        case ModernTimesTestType.USB:
                            return GetUSBResultTable();

                        // LED Status Indicator
                        case ModernTimesTestType.LEDStatusIndicator:
                            return GetLEDStatusIndicatorResultTable((DialogResult)args[0]);

                        // Rack Drive
                        case ModernTimesTestType.RackDrive:
                            return GetRackDriveResultTable();

                        // Tower
                        case ModernTimesTestType.Tower:
                            return GetTowerResultTable((EInMotionTower)args[0]);

                        // Arm
                        case ModernTimesTestType.Arm:
                            return GetArmResultTable((EInMotionTower)args[0]);

                        // Rack Detection
                        case ModernTimesTestType.RackDetection:
                            return GetRackDetectionResultTable();

                        // Beaker Detection
                        case ModernTimesTestType.BeakerDetection:
                            return GetBeakerDetectionResultTable((EInMotionTower)args[0]);

                        // SmartSens Tower Lift
                        case ModernTimesTestType.SmartSensTowerLift:
                            return GetSmartSensTowerLiftResultTable((EInMotionTower)args[0]);

                        // Stirrer test
                        case ModernTimesTestType.Stirrer:
                            return GetStirrerResultTable((EInMotionStirrer)((int)args[0] + 1));

                        // Pump
                        case ModernTimesTestType.Pump:
                            return GetPumpResultTable((EInMotionPump)((int)args[0] + 1));

                        // CoverUp
                        case ModernTimesTestType.CoverUp:
                            return GetCoverUpResultTable((EInMotionCoverUp)((int)args[0] + 1));

                        // Barcode Reader
                        case ModernTimesTestType.BarCodeReader:
                            return GetBarcodeResultTable((EInMotionDataOptionReader)((int)args[0] + 1));

                        // RFID Reader
                        case ModernTimesTestType.RFIDReader:
                            return GetRFIDResultTable((EInMotionDataOptionReader)((int)args[0] + 1 + 2));

                        default:
                            return new ModernTimesTestResult();
                    }
                }
                
            }
            catch
            {
                throw;
            }
            
        }

        // Power Supply
        private ModernTimesTestResult GetPowerSupplyResultTable()
        {
            // Builds two rows, supply voltage and supply current. Voltage and its limits are
            // divided by 1000 and shown in V with one decimal: a reading of 12300 becomes "12.3
            // V". Current and its limits are shown with one decimal in mA. F1 follows the current
            // culture, so the decimal separator may be a comma.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            // Finds the table by test name or adds it. Either way, later calls get back the same
            // DataTable instance, so a caller still holding an earlier result sees its rows
            // replaced. Every builder below uses this lookup.
            if (ResultTables.Tables.Contains(ModernTimesTestType.PowerSupply.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.PowerSupply.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.PowerSupply.ToString());

            AddColumnsToTable(tbl);
            string measuredSupplyVoltage;
            string measuredSupplyCurrent;
            string criterionSupplyVoltage;
            string criterionSupplyCurrent;
            string passedVoltage;
            string passedCurrent;
            measuredSupplyVoltage = (Convert.ToDouble(PowerSupplyResult.voltage) / 1000.0).ToString("F1") + " V";
            measuredSupplyCurrent = (Convert.ToDouble(PowerSupplyResult.current)).ToString("F1") + " mA";
            // The criterion reads "min ... max": limits of 11000 and 13000 would show as "11.0 ...
            // 13.0 V".
            criterionSupplyVoltage = (Convert.ToDouble(Tolerances.supplyVoltage_min)/1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.supplyVoltage_max)/1000.0).ToString("F1") + " V";
            criterionSupplyCurrent = (Convert.ToDouble(Tolerances.supplyCurrent_min)).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.supplyCurrent_max)).ToString("F1") + " mA";
            // Each row's Yes/No comes from that reading's own success flag. The overall passed
            // flag uses PowerSupplyResult.success as reported, not a combination of the two rows.
            passedVoltage = (PowerSupplyResult.voltage_success == true) ? "Yes" : "No";
            passedCurrent = (PowerSupplyResult.current_success == true) ? "Yes" : "No";
            tbl.Rows.Add("Power Supply Voltage", measuredSupplyVoltage, criterionSupplyVoltage, passedVoltage);
            tbl.Rows.Add("Power Supply Current", measuredSupplyCurrent, criterionSupplyCurrent, passedCurrent);

            tempResult.table = tbl;
            tempResult.result = PowerSupplyResult;
            // partindex -1 marks a test without parts. Per-part builders put the tower value or
            // the one-based enum value here instead.
            tempResult.partindex = -1;
            tempResult.passed = PowerSupplyResult.success;
            return tempResult;
        }

        // USB
        private ModernTimesTestResult GetUSBResultTable()
        {
            // Adds one row per tested drive. With no drive tested, a single placeholder row
            // showing only the criterion is added, so the table never comes back empty.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.USB.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.USB.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.USB.ToString());

            AddColumnsToTable(tbl);
            if(USBResult.nrOfDrivesTested == 0)
                tbl.Rows.Add("", "", "Operability", "");
            // The loop bound is nrOfDrivesTested, so driveLetter and result must each hold at
            // least that many entries.
            for (int i = 0; i < USBResult.nrOfDrivesTested; i++)
            {
                // display results of drive
                string measuredValue;
                string criterionValue;
                string passedValue;
                // Drive letter plus ":\": a letter E gives "E:\".
                string driveName = USBResult.driveLetter[i].ToString() + @":\";
                measuredValue = "-";
                criterionValue = "Operability";
                passedValue = "";
                // Result code 0 is a pass, 1 and 2 are failures labelled volume error and file
                // error, and any other code leaves the passed cell blank.
                switch (USBResult.result[i])
                {
                    case 0:
                        passedValue = "Yes";
                        break;
                    case 1:
                        passedValue = "No (volume error)";
                        break;
                    case 2:
                        passedValue = "No (file error)";
                        break;
                    default:
                        passedValue = "";
                        break;
                }

                tbl.Rows.Add(driveName, measuredValue, criterionValue, passedValue);
            }

            tempResult.table = tbl;
            tempResult.result = USBResult;
            tempResult.partindex = -1;
            tempResult.passed = USBResult.success;
            return tempResult;
        }

        // LED Status Indicator
        private ModernTimesTestResult GetLEDStatusIndicatorResultTable(DialogResult response)
        {
            // The overall pass comes only from the operator's answer in response. LEDStatusResult
            // is attached to the result without being read.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.LEDStatusIndicator.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.LEDStatusIndicator.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.LEDStatusIndicator.ToString());

            AddColumnsToTable(tbl);
            string criterion = "-";
            string measured = "red/green";
            string passed = (response == DialogResult.Yes) ? "Yes" : "No";
            tbl.Rows.Add("LED Status Indicator color", criterion, measured, passed);
            
            tempResult.table = tbl;
            tempResult.result = LEDStatusResult;
            tempResult.partindex = -1;
            tempResult.passed = (response == DialogResult.Yes) ? true : false;
            return tempResult;
        }

        // Rack Drive
        private ModernTimesTestResult GetRackDriveResultTable()
        {
            // Every row has "-" as its measured value. Each row's pass comes from its own boolean
            // field, and the overall pass comes from RackDriveResult.success.
            ModernTimesTestResult tempResult = new ModernTimesTestResult();

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.RackDrive.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.RackDrive.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.RackDrive.ToString());

            AddColumnsToTable(tbl);
            string homeSensor ="-";
            string positioningCW = "-";
            string positioningCCW = "-";
            string fullTurn = "-";
            string slowSpeed = "-";
            string criterionOnOff = "ON/OFF";
            string criterionCW = "Operability";
            string criterionCCW = "Operability";
            string criterionFullTurn = "Operability";
            string criterionSlowSpeed = "Operability";
            string passedHomeSensor = (RackDriveResult.homeSensor == true) ? "Yes" : "No";
            string passedPositioningCW = (RackDriveResult.positioningCW == true) ? "Yes" : "No";
            string passedPositioningCCW = (RackDriveResult.positioningCCW == true) ? "Yes" : "No";
            string passedFullTurn = (RackDriveResult.fullTurn == true) ? "Yes" : "No";
            string passedSlowSpeed = (RackDriveResult.slowSpeed == true) ? "Yes" : "No";
            tbl.Rows.Add("Home Position Sensor", homeSensor, criterionOnOff, passedHomeSensor);
            tbl.Rows.Add("Positioning Clockwise", positioningCW, criterionCW, passedPositioningCW);
            tbl.Rows.Add("Positioning Counter-Clockwise", positioningCCW, criterionCCW, passedPositioningCCW);
            tbl.Rows.Add("Full Rack turn", fullTurn, criterionFullTurn, passedFullTurn);
            tbl.Rows.Add("Slow Speed test", slowSpeed, criterionSlowSpeed, passedSlowSpeed);

            tempResult.table = tbl;
            tempResult.result = RackDriveResult;
            tempResult.partindex = -1;
            tempResult.passed = RackDriveResult.success;
            return tempResult;
        }

        // Tower
        private ModernTimesTestResult GetTowerResultTable(EInMotionTower tower)
        {
            // The table name joins the test name and the tower's enum name, so each tower keeps
            // its own cached table.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.Tower.ToString() + tower.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.Tower.ToString() + tower.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.Tower.ToString() + tower.ToString());

            AddColumnsToTable(tbl);
            string homeSensor = "-";
            string rotationPositionSensor = "-";
            string positioning = "-";
            string slowSpeed = "-";
            string towerType = "-";
            string towerOrientation = "-";
            string criterionOnOff = "ON/OFF";
            string criterionOperability = "Operability";
            string criterionType = "Flex/Pro/Max/KF";
            string criterionOrientation = "Left/Right";
            // (int)tower indexes TowerResult directly, so only tower values 0 and 1 are valid
            // here.
            string passedHomeSensor = (TowerResult[(int)tower].homeSensor == true) ? "Yes" : "No";
            string passedRotationPositionSensor = (TowerResult[(int)tower].rotationPositionSensor == true) ? "Yes" : "No";
            string passedPositioning = (TowerResult[(int)tower].positioning == true) ? "Yes" : "No";
            string passedSlowSpeed = (TowerResult[(int)tower].slowSpeed == true) ? "Yes" : "No";
            // The type and orientation rows show the enum names the service reported, not Yes/No.
            string passedTowerType = TowerResult[(int)tower].towerType.towerType.ToString();
            string passedTowerOrientation = TowerResult[(int)tower].towerType.towerOrientation.ToString();
            tbl.Rows.Add("Home Position Sensor", homeSensor, criterionOnOff, passedHomeSensor);
            tbl.Rows.Add("Rotate Position Sensor", rotationPositionSensor, criterionOnOff, passedRotationPositionSensor);
            tbl.Rows.Add("Positioning", positioning, criterionOperability, passedPositioning);
            tbl.Rows.Add("Slow Speed test", slowSpeed, criterionOperability, passedSlowSpeed);
            // An empty row separates the sensor checks from the type information.
            tbl.Rows.Add("", "", "", "");
            tbl.Rows.Add("Tower Type", towerType, criterionType, passedTowerType);
            tbl.Rows.Add("Tower Orientation", towerOrientation, criterionOrientation, passedTowerOrientation);

            tempResult.table = tbl;
            tempResult.result = TowerResult[(int)tower];
            // Tower-based builders report the zero-based tower value as partindex.
            tempResult.partindex = (int)tower;
            tempResult.passed = TowerResult[(int)tower].success;
            return tempResult;
        }

        // Arm
        private ModernTimesTestResult GetArmResultTable(EInMotionTower tower)
        {
            // Built like the tower table but with only the home sensor and positioning rows,
            // indexed by tower value 0 or 1 into ArmResult.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.Arm.ToString() + tower.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.Arm.ToString() + tower.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.Arm.ToString() + tower.ToString());

            AddColumnsToTable(tbl);
            string homeSensor = "-";
            string positioning = "-";
            string criterionOnOff = "ON/OFF";
            string criterionOperability = "Operability";
            string passedHomeSensor = (ArmResult[(int)tower].homeSensor == true) ? "Yes" : "No";
            string passedPositioning = (ArmResult[(int)tower].positioning == true) ? "Yes" : "No";
            tbl.Rows.Add("Home Position Sensor", homeSensor, criterionOnOff, passedHomeSensor);
            tbl.Rows.Add("Positioning", positioning, criterionOperability, passedPositioning);
            
            tempResult.result = ArmResult[(int)tower];
            tempResult.table = tbl;
            tempResult.partindex = (int)tower;
            tempResult.passed = ArmResult[(int)tower].success;
            return tempResult;
        }

        // Rack Detection
        private ModernTimesTestResult GetRackDetectionResultTable()
        {
            // Rack detection passes when the reported rack type is marked valid. Rack data passes
            // when readwrite is true. The overall pass is the service's success flag.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.RackDetection.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.RackDetection.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.RackDetection.ToString());

            AddColumnsToTable(tbl);
            string rackDetection = "-";
            string rackData = "-";
            string criterionOperability = "Operability";
            string criterionReadWrite = "Read/Write";
            string passedRackDetection = (RackResult.rackType.valid == EModernTimes_RackValid.EModernTimesRackValid_valid) ? "Yes" : "No";
            string passedRackData = (RackResult.readwrite == true) ? "Yes" : "No";
            tbl.Rows.Add("Rack Detection", rackDetection, criterionOperability, passedRackDetection);
            tbl.Rows.Add("Rack Data", rackData, criterionReadWrite, passedRackData);

            tempResult.table = tbl;
            tempResult.result = RackResult;
            tempResult.partindex = -1;
            tempResult.passed = RackResult.success;
            return tempResult;
        }

        // Beaker Detection
        private ModernTimesTestResult GetBeakerDetectionResultTable(EInMotionTower tower)
        {
            // Before DoTest has run beaker detection for this tower, the row shows "No" and passed
            // is false. After a run, a set error means fail and an unset one means pass. Both
            // branches assign passed, and nothing later overrides it.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.BeakerDetection.ToString() + tower.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.BeakerDetection.ToString() + tower.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.BeakerDetection.ToString() + tower.ToString());

            AddColumnsToTable(tbl);
            string beakerDetectionSensor = "-";
            string criterionOnOff = "ON/OFF";
            string passedBeakerDetectionSensor = "";
            if (TestIsDoneBeakerDetection[(int)tower] == false)
            {
                passedBeakerDetectionSensor = "No";
                tempResult.passed = false;
            }
            else
            {
                // A fresh InMotionError from a reset is never judged here, because the done flag
                // routes that case to the branch above.
                passedBeakerDetectionSensor = (BeakerDetectionResult[(int)tower].isSet()) ? "No" : "Yes";
                tempResult.passed = (BeakerDetectionResult[(int)tower].isSet()) ? false : true;
            }

            tbl.Rows.Add("Beaker Detection Sensor", beakerDetectionSensor, criterionOnOff, passedBeakerDetectionSensor);

            tempResult.table = tbl;
            tempResult.result = BeakerDetectionResult[(int)tower];
            tempResult.partindex = (int)tower;
            return tempResult;
        }

        // SmartSens Tower Lift
        private ModernTimesTestResult GetSmartSensTowerLiftResultTable(EInMotionTower tower)
        {
            // Same done-flag rule as the beaker table, using the SmartSens flags and results for
            // the given tower.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.SmartSensTowerLift.ToString() + tower.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.SmartSensTowerLift.ToString() + tower.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.SmartSensTowerLift.ToString() + tower.ToString());

            AddColumnsToTable(tbl);
            string smartSensTowerLiftDetection = "-";
            string criterionOperability = "Operability";
            string passedSmartSensTowerLiftDetection = "";
            if (TestIsDoneSmartSens[(int)tower] == false)
            {
                passedSmartSensTowerLiftDetection = "No";
                tempResult.passed = false;
            }
            else
            {
                passedSmartSensTowerLiftDetection = (SmartSensTowerResult[(int)tower].isSet()) ? "No" : "Yes";
                tempResult.passed = (SmartSensTowerResult[(int)tower].isSet()) ? false : true;
            }
            
            tbl.Rows.Add("SmartSens Tower Lift", smartSensTowerLiftDetection, criterionOperability, passedSmartSensTowerLiftDetection);

            tempResult.table = tbl;
            tempResult.result = SmartSensTowerResult[(int)tower];
            tempResult.partindex = (int)tower;
            return tempResult;
        }

        // Stirrer test
        private ModernTimesTestResult GetStirrerResultTable(EInMotionStirrer stirrer)
        {
            // stirrer arrives as the one-based enum value, so each read subtracts 1: value 3 reads
            // StirrerResult[2]. Readings at 0%, 50% and 100% speed and their limits are divided by
            // 1000 and shown in V with one decimal.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.Stirrer.ToString() + stirrer.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.Stirrer.ToString() + stirrer.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.Stirrer.ToString() + stirrer.ToString());

            AddColumnsToTable(tbl);

            string stirrerDetection = "-";
            string stirrerVoltage0 = (Convert.ToDouble(StirrerResult[(int)(stirrer) - 1].voltage0) / 1000.0).ToString("F1") + " V";
            string stirrerVoltage50 = (Convert.ToDouble(StirrerResult[(int)(stirrer) - 1].voltage50) / 1000.0).ToString("F1") + " V";
            string stirrerVoltage100 = (Convert.ToDouble(StirrerResult[(int)(stirrer) - 1].voltage100) / 1000.0).ToString("F1") + " V";
            string criterionOperability = "Operability";
            // Each speed level has its own min/max pair. The 50% limits are stirrer50_min and
            // stirrer50_max, shown as "min ... max V".
            string criterion0 = (Convert.ToDouble(Tolerances.stirrer0_min) / 1000.0).ToString("F1") + " ... " +(Convert.ToDouble(Tolerances.stirrer0_max) / 1000.0).ToString("F1") + " V";
            string criterion50 = (Convert.ToDouble(Tolerances.stirrer50_min) / 1000.0).ToString("F1") + " ... " +(Convert.ToDouble(Tolerances.stirrer50_max) / 1000.0).ToString("F1") + " V";
            string criterion100 = (Convert.ToDouble(Tolerances.stirrer100_min) / 1000.0).ToString("F1") + " ... " +(Convert.ToDouble(Tolerances.stirrer100_max) / 1000.0).ToString("F1") + " V";
            string passedStirrerDetection = (StirrerResult[(int)stirrer-1].detection == true) ? "Yes" : "No";
            string passedVoltage0 = (StirrerResult[(int)(stirrer) - 1].voltage0_success == true) ? "Yes" : "No";
            string passedVoltage50 = (StirrerResult[(int)(stirrer) - 1].voltage50_success == true) ? "Yes" : "No";
            string passedVoltage100 = (StirrerResult[(int)(stirrer) - 1].voltage100_success == true) ? "Yes" : "No";
            tbl.Rows.Add("Detection", stirrerDetection, criterionOperability, passedStirrerDetection);
            tbl.Rows.Add("Voltage at 0% speed", stirrerVoltage0, criterion0, passedVoltage0);
            tbl.Rows.Add("Voltage at 50% speed", stirrerVoltage50, criterion50, passedVoltage50);
            tbl.Rows.Add("Voltage at 100% speed", stirrerVoltage100, criterion100, passedVoltage100);

            tempResult.table = tbl;
            tempResult.result = StirrerResult[(int)stirrer-1];
            // partindex keeps the one-based enum value, 3 for StirrerResult[2], unlike the
            // zero-based tower index.
            tempResult.partindex = (int)stirrer;
            tempResult.passed = StirrerResult[(int)stirrer - 1].success;
            return tempResult;
        }

        /// <summary>
        /// Builds rows for channel A at 0, 50 and 100%, channel B at 0 and 100%, the reversible
        /// readings at 0, 50 and 100%, and the OneWire flag, with blank rows between groups. All
        /// voltages and limits are divided by 1000 and shown in V. Pump value 2 reads
        /// PumpResult[1].
        /// </summary>
        private ModernTimesTestResult GetPumpResultTable(EInMotionPump pump)
        {
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.Pump.ToString() + pump.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.Pump.ToString() + pump.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.Pump.ToString() + pump.ToString());

            AddColumnsToTable(tbl);

            string pumpADetection = "";
            string pumpAVoltage0 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageA0) / 1000.0).ToString("F1") + " V";
            string pumpAVoltage50 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageA50) / 1000.0).ToString("F1") + " V";
            string pumpAVoltage100 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageA100) / 1000.0).ToString("F1") + " V";
            string pumpBDetection = "";
            string pumpBVoltage0 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageB0) / 1000.0).ToString("F1") + " V";
            string pumpBVoltage100 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageB100) / 1000.0).ToString("F1") + " V";
            string pumpSPRVoltage0 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageSPR0) / 1000.0).ToString("F1") + " V";
            string pumpSPRVoltage50 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageSPR50) / 1000.0).ToString("F1") + " V";
            string pumpSPRVoltage100 = (Convert.ToDouble(PumpResult[(int)pump - 1].voltageSPR100) / 1000.0).ToString("F1") + " V";
            string criterionOperability = "Operability";
            string criterionpa0 = (Convert.ToDouble(Tolerances.pumpa0_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpa0_max) / 1000.0).ToString("F1") + " V";
            string criterionpa50 = (Convert.ToDouble(Tolerances.pumpa50_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpa50_max) / 1000.0).ToString("F1") + " V";
            string criterionpa100 = (Convert.ToDouble(Tolerances.pumpa100_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpa100_max) / 1000.0).ToString("F1") + " V";
            string criterionb0 = (Convert.ToDouble(Tolerances.pumpb0_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpb0_max) / 1000.0).ToString("F1") + " V";
            string criterionb100 = (Convert.ToDouble(Tolerances.pumpb100_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpb100_max) / 1000.0).ToString("F1") + " V";
            string criterionspr0 = (Convert.ToDouble(Tolerances.pumpspr0_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpspr0_max) / 1000.0).ToString("F1") + " V";
            string criterionspr50 = (Convert.ToDouble(Tolerances.pumpspr50_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpspr50_max) / 1000.0).ToString("F1") + " V";
            string criterionspr100 = (Convert.ToDouble(Tolerances.pumpspr100_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.pumpspr100_max) / 1000.0).ToString("F1") + " V";
            // The detection rows leave the measured cell empty and show only whether pump A or B
            // was found.
            string passedPumpADetection = (PumpResult[(int)pump - 1].pumpAPresent == true) ? "Yes" : "No";
            string passedPumpAVoltage0 = (PumpResult[(int)pump - 1].voltageA0_success == true) ? "Yes" : "No";
            string passedPumpAVoltage50 = (PumpResult[(int)pump - 1].voltageA50_success == true) ? "Yes" : "No";
            string passedPumpAVoltage100 = (PumpResult[(int)pump - 1].voltageA100_success == true) ? "Yes" : "No";
            string passedPumpBDetection = (PumpResult[(int)pump - 1].pumpBPresent == true) ? "Yes" : "No";
            string passedPumpBVoltage0 = (PumpResult[(int)pump - 1].voltageB0_success == true) ? "Yes" : "No";
            string passedPumpBVoltage100 = (PumpResult[(int)pump - 1].voltageB100_success == true) ? "Yes" : "No";
            string passedPumpSPRVoltage0 = (PumpResult[(int)pump - 1].voltageSPR0_success == true) ? "Yes" : "No"; 
            string passedPumpSPRVoltage50 = (PumpResult[(int)pump - 1].voltageSPR50_success == true) ? "Yes" : "No";  
            string passedPumpSPRVoltage100 = (PumpResult[(int)pump - 1].voltageSPR100_success == true) ? "Yes" : "No"; 
           
            bool oneWire = PumpResult[(int)pump - 1].oneWire;

            // Row labels use the one-based pump number joined straight to the channel letter:
            // value 2 gives "Pump 2A detection".
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + "A detection", pumpADetection, criterionOperability, passedPumpADetection);
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + "A Voltage at 0% speed", pumpAVoltage0, criterionpa0, passedPumpAVoltage0);
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + "A Voltage at 50% speed", pumpAVoltage50, criterionpa50, passedPumpAVoltage50);
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + "A Voltage at 100% speed", pumpAVoltage100, criterionpa100, passedPumpAVoltage100);
            tbl.Rows.Add("", "", "", "");
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + "B detection", pumpBDetection, criterionOperability, passedPumpBDetection);
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + "B Voltage at 0% speed", pumpBVoltage0, criterionb0, passedPumpBVoltage0);
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + "B Voltage at 100% speed", pumpBVoltage100, criterionb100, passedPumpBVoltage100);
            tbl.Rows.Add("", "", "", "");
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + " reversible at 0% speed", pumpSPRVoltage0, criterionspr0, passedPumpSPRVoltage0);
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + " reversible at 50% speed", pumpSPRVoltage50, criterionspr50, passedPumpSPRVoltage50);
            tbl.Rows.Add("Pump " + ((int)pump).ToString() + " reversible at 100% speed", pumpSPRVoltage100, criterionspr100, passedPumpSPRVoltage100);
            tbl.Rows.Add("", "", "", "");
            tbl.Rows.Add("OneWire", "", criterionOperability, (oneWire == true) ? "Yes" : "No");

            tempResult.result = PumpResult[(int)pump - 1];
            tempResult.table = tbl;
            tempResult.partindex = (int)pump;
            tempResult.passed = PumpResult[(int)pump - 1].success;
            return tempResult;
        }

        // CoverUp
        private ModernTimesTestResult GetCoverUpResultTable(EInMotionCoverUp coverUp)
        {
            // Uses the same one-based mapping, so value 4 reads CoverUpResult[3]. Voltages are
            // divided by 1000 and shown with one decimal but, unlike the other builders, without a
            // " V" suffix.
            try
            {
                ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

                DataTable tbl = null;
                if (ResultTables.Tables.Contains(ModernTimesTestType.CoverUp.ToString() + coverUp.ToString()))
                    tbl = ResultTables.Tables[ModernTimesTestType.CoverUp.ToString() + coverUp.ToString()];
                else tbl = ResultTables.Tables.Add(ModernTimesTestType.CoverUp.ToString() + coverUp.ToString());

                AddColumnsToTable(tbl);

                string coverUpDetection = "-";
                string voltageHmDetectionOff = "";
                string voltageHMOff = (Convert.ToDouble(CoverUpResult[(int)coverUp - 1].voltageHMoff) / 1000.0).ToString("F1");
                string voltageHMOn = (Convert.ToDouble(CoverUpResult[(int)coverUp - 1].voltageHMon) / 1000.0).ToString("F1");
                string voltageHeDetectionOff = (Convert.ToDouble(CoverUpResult[(int)coverUp - 1].voltageEMoff) / 1000.0).ToString("F1");
                string voltageHeDetectionOn = (Convert.ToDouble(CoverUpResult[(int)coverUp - 1].voltageEMon) / 1000.0).ToString("F1");
                string criterionOperability = "Operability";
                string criterionOvenTempOff = "";
                // Both "Off" rows use the coverUpOff limits, while the lift magnet "On" row uses
                // the Hm limits and the electromagnet "On" row the Em limits.
                string criterionMotorHMOff = (Convert.ToDouble(Tolerances.coverUpOff_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.coverUpOff_max) / 1000.0).ToString("F1");
                string criterionMotorHMOn = (Convert.ToDouble(Tolerances.coverUpHm_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.coverUpHm_max) / 1000.0).ToString("F1");
                string criterionMotorHeDetectionOff = (Convert.ToDouble(Tolerances.coverUpOff_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.coverUpOff_max) / 1000.0).ToString("F1");
                string criterionMotorHeDetectionOn = (Convert.ToDouble(Tolerances.coverUpEm_min) / 1000.0).ToString("F1") + " ... " + (Convert.ToDouble(Tolerances.coverUpEm_max) / 1000.0).ToString("F1");
                string passedCoverUpDetection = (CoverUpResult[(int)coverUp - 1].detection == true) ? "Yes" : "No";
                string passedVoltageHmDetectionOff = "";
                string passedVoltageHMOff = (CoverUpResult[(int)coverUp - 1].voltageHMoff_success == true) ? "Yes" : "No";
                string passedVoltageHMOn = (CoverUpResult[(int)coverUp - 1].voltageHMon_success == true) ? "Yes" : "No";
                string passedVoltageHeDetectionOff = (CoverUpResult[(int)coverUp - 1].voltageEMoff_success == true) ? "Yes" : "No";
                string passedVoltageHeDetectionOn = (CoverUpResult[(int)coverUp - 1].voltageEMon_success == true) ? "Yes" : "No";

                tbl.Rows.Add("Detection", coverUpDetection, criterionOperability, passedCoverUpDetection);
                // The second row is blank in every column.
                tbl.Rows.Add("", voltageHmDetectionOff, criterionOvenTempOff, passedVoltageHmDetectionOff);
                tbl.Rows.Add("Lift Magnet Off", voltageHMOff, criterionMotorHMOff, passedVoltageHMOff);
                tbl.Rows.Add("Lift Magnet On", voltageHMOn, criterionMotorHMOn, passedVoltageHMOn);
                tbl.Rows.Add("Electromagnet Off", voltageHeDetectionOff, criterionMotorHeDetectionOff, passedVoltageHeDetectionOff);
                tbl.Rows.Add("Electromagnet On", voltageHeDetectionOn, criterionMotorHeDetectionOn, passedVoltageHeDetectionOn);

                tempResult.table = tbl;
                tempResult.result = CoverUpResult[(int)coverUp - 1];
                tempResult.partindex = (int)coverUp;
                tempResult.passed = CoverUpResult[(int)coverUp - 1].success;
                return tempResult;
            }
            catch
            {
                throw;
            }
        }

        // Barcode Reader
        private ModernTimesTestResult GetBarcodeResultTable(EInMotionDataOptionReader barcodeReader)
        {
            // Reader value 1 or 2 reads BarCodeResult[0] or [1]. The Read/Write row and the
            // overall pass both come from success, and both rows show "Operability" as the
            // criterion.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.BarCodeReader.ToString() + barcodeReader.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.BarCodeReader.ToString() + barcodeReader.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.BarCodeReader.ToString() + barcodeReader.ToString());

            AddColumnsToTable(tbl);

            string barcodeDetection = "-";
            string barcodeRead = "-";
            string criterionOperability = "Operability";
            string criterionReadWrite = "Operability";
            string passedBarcodeDetection = (BarCodeResult[(int)barcodeReader - 1].detection == true) ? "Yes" : "No";
            string passedBarcodeRead = (BarCodeResult[(int)barcodeReader - 1].success == true) ? "Yes" : "No";

            tbl.Rows.Add("Detection", barcodeDetection, criterionOperability, passedBarcodeDetection);
            tbl.Rows.Add("Read/Write", barcodeRead, criterionReadWrite, passedBarcodeRead);

            tempResult.table = tbl;
            tempResult.result = BarCodeResult[(int)barcodeReader - 1];
            tempResult.partindex = (int)barcodeReader;
            tempResult.passed = BarCodeResult[(int)barcodeReader - 1].success;
            return tempResult;
        }

        // RFID
        private ModernTimesTestResult GetRFIDResultTable(EInMotionDataOptionReader rfidReader)
        {
            // Undoes DoTest's +1+2 shift: reader value 3 reads RFIDResult[3-1-2] = RFIDResult[0],
            // and 4 reads RFIDResult[1]. partindex keeps 3 or 4.
            ModernTimesTestResult tempResult = new ModernTimesTestResult(); ;

            DataTable tbl = null;
            if (ResultTables.Tables.Contains(ModernTimesTestType.RFIDReader.ToString() + rfidReader.ToString()))
                tbl = ResultTables.Tables[ModernTimesTestType.RFIDReader.ToString() + rfidReader.ToString()];
            else tbl = ResultTables.Tables.Add(ModernTimesTestType.RFIDReader.ToString() + rfidReader.ToString());

            AddColumnsToTable(tbl);

            string RFIDDetection = "-";
            string RFIDRead = "-";
            string criterionOperability = "Operability";
            string criterionReadWrite = "Operability";
            string passedRFIDDetection = (RFIDResult[(int)rfidReader-1-2].detection == true) ? "Yes" : "No";
            string passedRFIDRead = (RFIDResult[(int)rfidReader-1-2].success == true) ? "Yes" : "No";

            tbl.Rows.Add("Detection", RFIDDetection, criterionOperability, passedRFIDDetection);
            tbl.Rows.Add("Read/Write", RFIDRead, criterionReadWrite, passedRFIDRead);

            tempResult.table = tbl;
            tempResult.result = RFIDResult[(int)rfidReader - 1 - 2];
            tempResult.partindex = (int)rfidReader;
            tempResult.passed = RFIDResult[(int)rfidReader-1-2].success;
            return tempResult;
        }
       
        // Do Manual Operations

        // general
        public bool ResetMechanics()
        {
            try
            {
                // Only a zero errorCode counts as success; the other fields of the returned
                // InMotionError are dropped.
                bool status = false;
                InMotionError lastError = inMotion.resetMechanics();
                status = (lastError.errorCode == 0) ? true : false;
                return status;
            }
            catch
            {
                throw;
            }
        }

        // Pump
        public bool StartPump(EInMotionPump pump, bool channel, uint speed)
        {
            // Passes the pump, the channel flag and the speed on as given. No range check happens
            // here, and the service's boolean answer is returned.
            try
            {
                return inMotion.startPump(pump, channel, speed);
            }
            catch
            {
                throw;
            }
        }

        public bool StopPump(EInMotionPump pump, bool channel)
        {
            try
            {
                return inMotion.stopPump(pump, channel);
            }
            catch
            {
                throw;
            }
        }

        // Stirrer
        public bool StartStirrer(EInMotionStirrer stirrer, uint speed)
        {
            // The stirrer enum value and speed go to the service unchanged. This path does not
            // touch StirrerResult.
            try
            {
                return inMotion.startStirrer(stirrer, speed);
            }
            catch
            {
                throw;
            }
        }

        public bool StopStirrer(EInMotionStirrer stirrer)
        {
            try
            {
                return inMotion.stopStirrer(stirrer);
            }
            catch
            {
                throw;
            }
        }

        // RackDrive
        public bool TurnRackDrive(bool backward)
        {
            // The backward flag picks the turning direction. StopRackDrive below ends the motion
            // started here.
            try
            {
                return inMotion.turnRackDrive(backward);
            }
            catch
            {
                throw;
            }
        }

        //Tower
        public InMotionError ManualOpTower(EInMotionTower tower)
        {
            // Manual tower and arm operations take the tower enum directly, with no index shift,
            // and return the service's InMotionError.
            try
            {
                return inMotion.manOpTower(tower);
            }
            catch
            {
                throw;
            }
        }
        
        // Arm
        public InMotionError ManualOpArm(EInMotionTower tower)
        {
            try
            {
                return inMotion.manOpArm(tower);
            }
            catch
            {
                throw;
            }
        }

        // RackDrive
        public bool StopRackDrive()
        {
            try
            {
                return inMotion.stopRackDrive();
            }
            catch
            {
                throw;
            }
        }

        // Final Inspection
        // adjustment RackDrive
        public InMotionError StartXYAdjustment()
        {
            // The XY and Z adjustment calls below are forwarded unchanged and keep no state in
            // this class. The order of start, step, move and save is therefore left to the caller
            // and the service.
            try
            {
                return inMotion.startXYAdjustmentFromLARS();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The height is passed through as an unsigned value.
        /// </summary>
        public InMotionError StartZAdjustment(uint height)
        {
            try
            {
                return inMotion.startZAdjustmentFromLARS(height);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each call makes one adjustment step for the given tower. direction is passed through,
        /// and the step result comes back from the service.
        /// </summary>
        public FinalInspectionMotorAdjustmentResults ArmAdjustmentStep(EInMotionTower tower, bool direction)
        {
            try
            {
                return inMotion.armAdjustmentStep(tower, direction);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same single-step pattern for the rack motor, with only a direction flag.
        /// </summary>
        public FinalInspectionMotorAdjustmentResults RackAdjustmentStep(bool direction)
        {
            try
            {
                return inMotion.rackAdjustmentStep(direction);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The beaker position is passed unchanged as an unsigned value.
        /// </summary>
        public InMotionError ZAdjustmentMoveToBeaker(uint position)
        {
            try
            {
                return inMotion.zAdjustmentMoveToBeaker(position);
            }
            catch
            {
                throw;
            }
        }

        public InMotionError SaveXYAdjustments()
        {
            try
            {
                return inMotion.saveXYAdjustmentFromLARS();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError SaveZAdjustments()
        {
            try
            {
                return inMotion.saveZAdjustmentFromLARS();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError CheckOppositeBeakerPosition()
        {
            try
            {
                return inMotion.checkOppositeBeakerPosition();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError CheckLastBeakerPosition()
        {
            try
            {
                return inMotion.checkLastBeakerPosition();
            }
            catch
            {
                throw;
            }
        }

        public uint GetBeakerHeightInMM()
        {
            try
            {
                return inMotion.getBeakerHeightInMM();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The motor id goes to the service as given, and the signed adjustment value comes back.
        /// </summary>
        public int GetMotorAdjustmentValue(uint motorId)
        {
            try
            {
                return inMotion.getMotorAdjustmentValue(motorId);
            }
            catch
            {
                throw;
            }
        }


        // final inspection
        // advance FI
        // OvenFan
        public InMotionError EnableOvenFan()
        {
            // Each enable/disable pair maps to the service's start and stop calls and returns its
            // InMotionError.
            try
            {
                return inMotion.startOvenFan();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError DisableOvenFan()
        {
            try
            {
                return inMotion.stopOvenFan();
            }
            catch
            {
                throw;
            }
        }

        // StopValve
        public InMotionError EnableStopValve()
        {
            // Enable opens the stop valve and Disable closes it.
            try
            {
                return inMotion.openStopValve();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError DisableStopValve()
        {
            try
            {
                return inMotion.closeStopValve();
            }
            catch
            {
                throw;
            }
        }

        // AirPump
        public InMotionError EnableAirPump()
        {
            try
            {
                return inMotion.startAirPump();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError DisableAirPump()
        {
            try
            {
                return inMotion.stopAirPump();
            }
            catch
            {
                throw;
            }
        }

        // GasFlow
        public InMotionError EnableHeatingTube()
        {
            // The heating tube methods sit under the GasFlow heading but call the service's
            // heating tube start and stop.
            try
            {
                return inMotion.startHeatingTube();
            }
            catch
            {
                throw;
            }
        }
        public InMotionError DisableHeatingTube()
        {
            try
            {
                return inMotion.stopHeatingTube();
            }
            catch
            {
                throw;
            }
        }

        // Oven
        public InMotionError GetOvenTemperature(ref float temp)
        {
            // Waits 100 ms on the calling thread before each read. temp is filled through the ref
            // parameter, and the error status is returned.
            try
            {
                System.Threading.Thread.Sleep(100);
                return inMotion.getCurrentTemperature(ref temp);
            }
            catch
            {
                throw;
            }
        }

        public ModernTimesTestResult SetOvenTemperature(float rate)
        {
            try
            {
                // The argument goes to setTargetTemperatureAndSlope as the target with slope 0,
                // and Target holds it with one decimal: 80 gives "80.0 °C". Only result and Target
                // are set here.
                return new ModernTimesTestResult() { result = inMotion.setTargetTemperatureAndSlope(rate, 0), Target = string.Format("{0:0.0} °C", rate) };
            }
            catch
            {
                throw;
            }
        }

        // GasFlow
        public ModernTimesTestResult GetGasFlowRate(ref float rate)
        {
            try
            {
                // Waits 100 ms before reading, like the temperature read. rate is filled through
                // the ref parameter, and the service's status is wrapped in result.
                ModernTimesTestResult result = new ModernTimesTestResult();
                System.Threading.Thread.Sleep(100);
                result.result = inMotion.getGasFlowRate(ref rate);
                return result;
            }
            catch
            {
                throw;
            }
        }

        public ModernTimesTestResult SetGasFlowRate(float rate)
        {
            try
            {
                // Target holds the requested rate with one decimal: 12.34 becomes "12.3 mL/min".
                return new ModernTimesTestResult() { result = inMotion.setGasFlowRate(rate), Target = string.Format("{0:0.0} mL/min", rate)};
            }
            catch
            {
                throw;
            }
        }

        public ModernTimesTestResult StopGasFlow()
        {
            try
            {
                // Only result is set. The same wrapping is used for StopOven below.
                return new ModernTimesTestResult() { result = inMotion.stopGasFlow() };
            }
            catch
            {
                throw;
            }
        }

        public ModernTimesTestResult StopOven()
        {
            try
            {
                return new ModernTimesTestResult() { result = inMotion.stopOven() };
            }
            catch
            {
                throw;
            }
        }

        // final pre inspection
        // FPI RackDrive
        public InMotionError StartRotationAdjustment()
        {
            // The rotation adjustment calls are forwarded unchanged. Start, then step with
            // RotationAdjustmentStep, then save or check, in the order the caller chooses.
            try
            {
                return inMotion.startRotationAdjustmentFromLARS();
            }
            catch
            {
                throw;
            }
        }

        public FinalInspectionMotorAdjustmentResults RotationAdjustmentStep(bool Up)
        {
            try
            {
                // One step per call, with the Up flag passed through as the direction.
                return inMotion.rotationAdjustmentStep(Up);
            }
            catch
            {
                throw;
            }
        }

        public InMotionError SaveRotationAdjustment()
        {
            try
            {
                return inMotion.saveRotationAdjustmentFromLARS();
            }
            catch
            {
                throw;
            }
        }

        public InMotionError CheckRotationAdjustment()
        {
            try
            {
                return inMotion.checkRotationAdjustment();
            }
            catch
            {
                throw;
            }
        }

        // GasFlow
        public InMotionError StartGasFlowAdjustment(int step)
        {
            // The same step number goes to start and to perform, and perform also sends a float
            // value for that step. SaveGasFlowAdjustment takes no arguments.
            try
            {
                return inMotion.startGasFlowAdjustment(step);
            }
            catch
            {
                throw;
            }
        }

        public InMotionError PerformGasFlowAdjustment(int step, float value)
        {
            try
            {
                return inMotion.performGasFlowAdjustment(step, value);
            }
            catch
            {
                throw;
            }
        }

        public InMotionError SaveGasFlowAdjustment()
        {
            try
            {
                return inMotion.saveGasFlowAdjustment();
            }
            catch
            {
                throw;
            }
        }
    }
}
