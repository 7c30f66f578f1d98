/*
 * Holds the settings for one minimum-weight check of a balance: identity text, weighing
 * parameters, per-tare-group values, test selections and test results. Nearly every setter goes
 * through SetPropertyValue from the base class, so each change carries its property name. Several
 * int parameters are positions in shared static lists, and each of those is paired with a text
 * property kept in step in both directions. Values for the three tare groups live in fixed arrays,
 * reached both through numbered properties and through Get/Set methods keyed by USP41TareGroup,
 * and the text forms parse input after guessing its culture from the separators. Reset restores
 * the defaults for a new method, CopyFrom and Clone copy one instance into another, and the
 * Point41d and decimal-place methods pick a repeatability value from MinWeighBalanceData by its
 * range type and the group's load.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PRIRONOR.Lars.Core.Tests.USP41MinWeigh
{
    /// <summary>
    /// Settings for one balance minimum-weight check. Per-tare-group data is held in three-element
    /// arrays indexed by (int)USP41TareGroup, so each group value must cast to 0, 1 or 2.
    /// </summary>
    [Serializable()]
    public class USP41MinWeighSettings : USP41PropertyChangedNotification
    {
        /// <summary>
        /// Every per-group array is allocated with length 3 here. The indexed properties and the
        /// Get/Set methods below read and write them directly, so they depend on that length.
        /// </summary>
        public USP41MinWeighSettings(bool onLineMode)
        {
            // The per-group arrays are created here, before any property can run. Every
            // TareValueN, MinWeighValueN, SmallestNetWeightN and vessel property reads an element
            // directly, so without these allocations the first read would throw
            // NullReferenceException.
            tareValue = new double[3];
            minWeighValue = new double[3];
            smallestNetWeight = new double[3];
            tareDecimalPlaces = new int[3];
            minWeightDecimalPlaces = new int[3];
            smallestnetweightDecimalPlaces = new int[3];
            // RepeatabilityAtLeastOneDone is a public settable property rather than a private
            // field, so a caller can replace this array. Reset and CopyFrom index it 0 to 2, so a
            // shorter replacement makes them throw IndexOutOfRangeException.
            RepeatabilityAtLeastOneDone = new bool[3];
            useTareVesselField = new bool[3];
            // Vessel IDs and descriptions start as empty strings rather than null.
            tareVesselIDField = new string[] { string.Empty, string.Empty, string.Empty };
            tareVesselDescriptionField = new string[] { string.Empty, string.Empty, string.Empty };
            // Test counts start at zero for each group, so TareTestTotalCount reads 0 until a
            // count is set.
            tareTestCountField = new int[3];
            // The weight set number starts as empty text. Most other string settings, such as
            // Balance or EccentricityTestWeight, stay null until Reset or a setter assigns them.
            this.weightSetNumberField = String.Empty;
            // In the shown code this private flag is read only by Clone, which passes it to the
            // new instance's constructor.
            this.onLineMode = onLineMode;
            // The elements of a new enum array start at the enum's zero value, whereas the three
            // single statuses below are set to Initialize explicitly.
            RepeatabilityTestStatus = new USP41AccuracyTestStatus[3];
            EccentricityTestStatus = USP41AccuracyTestStatus.Initialize;
            LinearityTestStatus = USP41AccuracyTestStatus.Initialize;
            SensitivityTestStatus = USP41AccuracyTestStatus.Initialize;
        }

        /// <summary>
        /// The balance data object is created with the instance and never replaced, because
        /// MinWeighBalanceData has no setter. CopyFrom writes into the members of this object
        /// instead of swapping the reference.
        /// </summary>
        private USP41MinWeighBalanceData minWeighBalanceData = new USP41MinWeighBalanceData();
        public USP41MinWeighBalanceData MinWeighBalanceData
        {
            get
            {
                return minWeighBalanceData;
            }
        }

        private string balance;
        /// <summary>
        /// The name passed to SetPropertyValue is a plain string that the compiler does not check
        /// against the property name. Renaming a property therefore means updating this text by
        /// hand, here and in every similar setter.
        /// </summary>
        public string Balance
        {
            get { return balance; }
            set
            {
                SetPropertyValue("Balance", ref balance, value);
            }
        }

        private string serial;
        public string Serial
        {
            get { return serial; }
            set
            {
                SetPropertyValue("Serial", ref serial, value);
            }
        }

        private string manufacturer;
        public string Manufacturer
        {
            get { return manufacturer; }
            set
            {
                SetPropertyValue("Manufacturer", ref manufacturer, value);
            }
        }

        private string terminalType;
        public string TerminalType
        {
            get { return terminalType; }
            set
            {
                SetPropertyValue("TerminalType", ref terminalType, value);
            }
        }

        private string terminalSerial;
        public string TerminalSerial
        {
            get { return terminalSerial; }
            set
            {
                SetPropertyValue("TerminalSerial", ref terminalSerial, value);
            }
        }

        private string bridgeType;
        public string BridgeType
        {
            get { return bridgeType; }
            set
            {
                SetPropertyValue("BridgeType", ref bridgeType, value);
            }
        }

        private string bridgeSerial;
        public string BridgeSerial
        {
            get { return bridgeSerial; }
            set
            {
                SetPropertyValue("BridgeSerial", ref bridgeSerial, value);
            }
        }


        private string notes;
        public string Notes
        {
            get { return notes; }
            set
            {
                SetPropertyValue("Notes", ref notes, value);
            }
        }

        /// <summary>
        /// Reset sets this to 0 and CopyFrom copies it. GetFamilyCode returns a code for a family
        /// name but does not store its result here.
        /// </summary>
        private int balanceFamily;
        public int BalanceFamily
        {
            get { return balanceFamily; }
            set
            {
                SetPropertyValue("BalanceFamily", ref balanceFamily, value);
            }
        }

        /// <summary>
        /// Unit is a reference that Reset sets to null, so readers must allow for null. CopyFrom
        /// assigns the source's object itself, so a copy and its source refer to the same Unit.
        /// </summary>
        private Unit unit;
        public Unit Unit
        {
            get
            {
                return unit;
            }
            set
            {
                SetPropertyValue("Unit", ref unit, value);
            }
        }

        /// <summary>
        /// DefinitionUnit is copied by CopyFrom but not assigned in Reset, so it keeps its value
        /// across a reset.
        /// </summary>
        private Unit definitionUnit;
        public Unit DefinitionUnit
        {            
            get
            {
                return definitionUnit;
            }
            set
            {                
                SetPropertyValue("DefinitionUnit", ref definitionUnit, value);
            }
        }

        private int weighingMode;
        public int WeighingMode
        {
            get { return weighingMode; }
            set
            {
                // The index is stored before the text is looked up. When the lookup throws for an
                // index past the end, the new index is already stored and the text keeps its old
                // value.
                SetPropertyValue("WeighingMode", ref weighingMode, value);
                // A negative index clears the text. An index past the end of listWeighingMode
                // throws ArgumentOutOfRangeException. The same rule holds for the other int/string
                // property pairs below.
                SetPropertyValue("WeighingModeStringValue", ref weighingModeStringValue, value < 0 ? string.Empty : listWeighingMode[value]);
            }
        }

        private int environment;
        public int Environment
        {
            get { return environment; }
            set
            {
                SetPropertyValue("Environment", ref environment, value);
                // Environment follows the same pairing: with the default list, 1 stores "Stable"
                // as the text and -1 stores empty text.
                SetPropertyValue("EnvironmentStringValue", ref environmentStringValue, value < 0 ? string.Empty : listEnvironment[value]);
            }
        }

        private int valueRelease;
        public int ValueRelease
        {
            get { return valueRelease; }
            set
            {
                SetPropertyValue("ValueRelease", ref valueRelease, value);
                // With the default list, 2 gives "Reliable + Fast", and any index of 6 or more
                // throws ArgumentOutOfRangeException because the list has six entries.
                SetPropertyValue("ValueReleaseStringValue", ref valueReleaseStringValue, value < 0 ? string.Empty : listValueRelease[value]);
            }
        }

        private int autoZero;
        public int AutoZero
        {
            get { return autoZero; }
            set
            {
                SetPropertyValue("AutoZero", ref autoZero, value);
                // With the default three-entry list, only 0 to 2 are valid positions, so 3 throws
                // here. Reset uses -1, which leaves the text empty.
                SetPropertyValue("AutoZeroStringValue", ref autoZeroStringValue, value < 0 ? string.Empty : listAutoZero[value]);
            }
        }

        private int innerDraftShield;
        public int InnerDraftShield
        {
            get { return innerDraftShield; }
            set
            {
                // InnerDraftShield and the other int settings that have no text partner are stored
                // as given, with no range check. Reset sets each of them to -1.
                SetPropertyValue("InnerDraftShield", ref innerDraftShield, value);
            }
        }

        private int shelfDraftShield;
        public int ShelfDraftShield
        {
            get { return shelfDraftShield; }
            set
            {
                SetPropertyValue("ShelfDraftShield", ref shelfDraftShield, value);
            }
        }

        private int readability;
        public int Readability
        {
            get { return readability; }
            set
            {
                SetPropertyValue("Readability", ref readability, value);
                // Unlike the other paired settings, Reset sets this to 0 rather than -1. After a
                // reset the text is therefore the first list entry, "1d" with the default list.
                SetPropertyValue("ReadabilityStringValue", ref readabilityStringValue, value < 0 ? string.Empty : listReadability[value]);
            }
        }

        private int weighinProcess;
        public int WeighingProcess
        {
            get { return weighinProcess; }
            set
            {
                SetPropertyValue("WeighingProcess", ref weighinProcess, value);
            }
        }

        private int vibrationAdapter;
        public int VibrationAdapter
        {
            get { return vibrationAdapter; }
            set
            {
                SetPropertyValue("VibrationAdapter", ref vibrationAdapter, value);
            }
        }

        private int asd;
        public int ASD
        {
            get { return asd; }
            set
            {
                SetPropertyValue("ASD", ref asd, value);
            }
        }

        private int readabilityFine;
        public int ReadabilityFine
        {
            get { return readabilityFine; }
            set
            {
                SetPropertyValue("ReadabilityFine", ref readabilityFine, value);
            }
        }

        private int integrationTime;
        public int IntegrationTime
        {
            get { return integrationTime; }
            set
            {
                SetPropertyValue("IntegrationTime", ref integrationTime, value);
            }
        }

        private int range;
        public int Range
        {
            get { return range; }
            set
            {
                SetPropertyValue("Range", ref range, value);
            }
        }

        private int readabilityD;
        public int ReadabilityD
        {
            get { return readabilityD; }
            set
            {
                SetPropertyValue("ReadabilityD", ref readabilityD, value);
            }
        }

        private int deltaDisplayDD;
        public int DeltaDisplayDD
        {
            get { return deltaDisplayDD; }
            set
            {
                SetPropertyValue("DeltaDisplayDD", ref deltaDisplayDD, value);
            }
        }

        private int doorWay;
        public int DoorWay
        {
            get { return doorWay; }
            set
            {
                SetPropertyValue("DoorWay", ref doorWay, value);
            }
        }

        private int scalesPan;
        public int ScalesPan
        {
            get { return scalesPan; }
            set
            {
                SetPropertyValue("ScalesPan", ref scalesPan, value);
            }
        }

        /// <summary>
        /// This is a stored setting index. The repeatability values that the Point41d and
        /// decimal-place calculations use come from MinWeighBalanceData instead.
        /// </summary>
        private int repeatability;
        public int Repeatability
        {
            get { return repeatability; }
            set
            {
                SetPropertyValue("Repeatability", ref repeatability, value);
            }
        }

        /// <summary>
        /// This dictionary is built lazily on first access through FamilyCode and is shared by all
        /// instances.
        /// </summary>
        protected static Dictionary<string, int> familyCode = null;
        public static Dictionary<string, int> FamilyCode
        {
            get
            {
                // After the first access the field is non-null, so the dictionary is built once
                // per process. It is built again only if familyCode is set back to null, which
                // derived classes can do because the field is protected.
                if (familyCode == null)
                    CreateFamilyCodeDictionary();

                return familyCode;
            }
        }

        /// <summary>
        /// This is text, and it is separate from GetMaximumCapacity, which reads a decimal capacity
        /// from the device configuration. Reset and CopyFrom write the backing field directly.
        /// </summary>
        private string maximumCapacity;
        public string MaximumCapacity
        {
            get
            {
                return maximumCapacity;
            }
            set
            {
                SetPropertyValue("MaximumCapacity", ref maximumCapacity, value);
            }
        }

        private string readabilityUnit;
        public string ReadabilityUnit
        {
            get
            {
                return readabilityUnit;
            }
            set
            {
                SetPropertyValue("ReadabilityUnit", ref readabilityUnit, value);
            }
        }

        private string methodName;
        public string MethodName
        {
            get { return methodName; }
            set
            {
                SetPropertyValue("MethodName", ref methodName, value);
            }
        }

        /// <summary>
        /// The lock flag is stored and copied by CopyFrom, and Reset clears it to false.
        /// </summary>
        private bool settingsLocked;
        public bool SettingsLocked
        {
            get { return settingsLocked; }
            set
            {
                SetPropertyValue("SettingsLocked", ref settingsLocked, value);
            }
        }

        private bool onLineMode;

        /// <summary>
        /// These lists are static, so a change made through an Update*List method affects every
        /// instance. The int properties hold positions in these lists, so reordering a list changes
        /// the meaning of any value already stored.
        /// </summary>
        private static List<string> listWeighingMode = new List<string>() { "Universal", "Dosing", "Sensor mode", "Checkweighing", "Dynamic" };
        private static List<string> listEnvironment = new List<string>() { "Very stable", "Stable", "Standard", "Unstable", "Very unstable" };
        private static List<string> listValueRelease = new List<string>() { "Very fast", "Fast", "Reliable + Fast", "Reliable", "Very reliable", "Very fast" };
        /// <summary>
        /// AutoZero indexes this three-entry list. After UpdateAutoZeroList the valid range follows
        /// the new list's length.
        /// </summary>
        private static List<string> listAutoZero = new List<string>() { "Off", "On", "Not applied" };
        /// <summary>
        /// Readability indexes this list. It is the only paired setting that Reset leaves at a
        /// valid position (0) instead of -1.
        /// </summary>
        private static List<string> listReadability = new List<string>() { "1d", "10d", "100d", "1000d", "2d", "5d" };

        /// <summary>
        /// Setting the text stores its list index. Text that is not in the list stores -1.
        /// </summary>
        private string weighingModeStringValue;
        public string WeighingModeStringValue
        {
            get
            {
                return weighingModeStringValue;
            }
            set
            {
                // Both the index and the text are written even when the text is not in the list,
                // so the text is kept as given while the index becomes -1. The lookup is exact and
                // case-sensitive: with the default list, "universal" stores -1 although
                // "Universal" stores 0.
                SetPropertyValue("WeighingMode", ref weighingMode, listWeighingMode.IndexOf(value));
                SetPropertyValue("WeighingModeStringValue", ref weighingModeStringValue, value);
            }
        }

        private string environmentStringValue;
        public string EnvironmentStringValue
        {
            get
            {
                return environmentStringValue;
            }
            set
            {
                // For example, with the default list "Standard" stores 2. Null text stores -1
                // unless the list itself holds a null entry.
                SetPropertyValue("Environment", ref environment, listEnvironment.IndexOf(value));
                SetPropertyValue("EnvironmentStringValue", ref environmentStringValue, value);
            }
        }

        private string valueReleaseStringValue;
        public string ValueReleaseStringValue
        {
            get
            {
                return valueReleaseStringValue;
            }
            set
            {
                // IndexOf returns the first match. In the default list the first and last entries
                // are equal, so that text stores 0, never 5.
                SetPropertyValue("ValueRelease", ref valueRelease, listValueRelease.IndexOf(value));
                SetPropertyValue("ValueReleaseStringValue", ref valueReleaseStringValue, value);
            }
        }

        private string autoZeroStringValue;
        public string AutoZeroStringValue
        {
            get
            {
                return autoZeroStringValue;
            }
            set
            {
                // For example, "On" stores 1 with the default list, and "on" stores -1.
                SetPropertyValue("AutoZero", ref autoZero, listAutoZero.IndexOf(value));
                SetPropertyValue("AutoZeroStringValue", ref autoZeroStringValue, value);
            }
        }

        private string readabilityStringValue;
        public string ReadabilityStringValue
        {
            get
            {
                return readabilityStringValue;
            }
            set
            {
                // For example, "100d" stores 2 with the default list. Text from a list that
                // UpdateReadabilityList has replaced is matched against the new list.
                SetPropertyValue("Readability", ref readability, listReadability.IndexOf(value));
                SetPropertyValue("ReadabilityStringValue", ref readabilityStringValue, value);
            }
        }

        /// <summary>
        /// Device is assigned from outside and read by GetMaximumCapacity. Neither Reset nor
        /// CopyFrom assigns it, so a clone starts with Device null.
        /// </summary>
        public ArmService.Device Device { get; set; }

        protected static void CreateFamilyCodeDictionary()
        {
            // The dictionary is assigned before it is filled, so FamilyCode sees a non-null field
            // from this point on. Dictionary.Add throws ArgumentException on a repeated key, so
            // every key below must stay distinct.
            familyCode = new Dictionary<string, int>();

            familyCode.Add("AX SW-Vers >= 2.0", 0x1E);
            familyCode.Add("AT/MT/UMT", 0x28);
            familyCode.Add("AJ/PJ", 0x2E);
            familyCode.Add("AB/PB", 0x42);
            familyCode.Add("AE", 0x30);
            familyCode.Add("AM/PM", 0x2D);
            familyCode.Add("AB-S/PB-S", 0x3C);
            familyCode.Add("AG/PG-S", 0x32);
            familyCode.Add("PR/SR", 0x37);
            familyCode.Add("MP/MS/ML", 0x41);
            familyCode.Add("XS/XP Analytical", 0x0A);
            familyCode.Add("XS/XP Precision", 0x0F);
            // No entry below maps to 0, which GetFamilyCode relies on to tell a missing name from
            // a found one.
            familyCode.Add("Any type", 0x5A);
        }

        /// <summary>
        /// Maps a family name to its code. An unknown name gives 0x5A, the same code as "Any type".
        /// A null name throws ArgumentNullException from TryGetValue.
        /// </summary>
        public static int GetFamilyCode(string balanceFamily)
        {
            int nBalanceFamily = 0;

            // The dictionary uses the default string comparer, which is ordinal and
            // case-sensitive. So "at/mt/umt" is not found and falls back to the default code.
            FamilyCode.TryGetValue(balanceFamily, out nBalanceFamily);

            // TryGetValue leaves 0 when the name is missing, and no entry maps to 0, so 0 can only
            // mean "not found".
            if (nBalanceFamily == 0)
                nBalanceFamily = 0x5A;

            return nBalanceFamily;
        }

        /// <summary>
        /// Replaces the shared list for all instances. Every element must be a string, or
        /// Cast&lt;string&gt; throws when the list is enumerated.
        /// </summary>
        public static void UpdateWeighingModeList(System.Collections.ArrayList newWeighingModeList)
        {
            // ToList runs the cast at once, so a non-string element throws here and the old list
            // stays in place. A null argument throws ArgumentNullException. Stored int settings
            // are not remapped, so an index past the end of a shorter new list throws on the next
            // WeighingMode assignment.
            listWeighingMode = newWeighingModeList.Cast<string>().ToList();
        }

        public static void UpdateEnvironmentList(System.Collections.ArrayList newEnvironmentList)
        {
            // The same replacement rules apply. Instances that already hold EnvironmentStringValue
            // text keep it, because the text is stored apart from the list.
            listEnvironment = newEnvironmentList.Cast<string>().ToList();
        }

        public static void UpdateValueReleaseList(System.Collections.ArrayList newValueReleaseList)
        {
            // The same replacement rules apply. The new list decides the meaning of every
            // ValueRelease index already stored in any instance.
            listValueRelease = newValueReleaseList.Cast<string>().ToList();
        }

        public static void UpdateAutoZeroList(System.Collections.ArrayList newAutoZeroList)
        {
            // The same replacement rules apply to the AutoZero list shared by all instances.
            listAutoZero = newAutoZeroList.Cast<string>().ToList();
        }

        public static void UpdateReadabilityList(System.Collections.ArrayList newReadabilityList)
        {
            // The same replacement rules apply. Reset's Readability of 0 will then show the new
            // list's first entry, so the new list must not be empty or Reset throws.
            listReadability = newReadabilityList.Cast<string>().ToList();
        }

        /// <summary>
        /// Restores the defaults for a new method: nine test cycles, expansion factor index 2,
        /// relative error 0.1, no tares, and repeatability only.
        /// </summary>
        public void Reset()
        {
            // Each value here goes through its property and SetPropertyValue. The exceptions are
            // the few fields written directly further down: the expiry date, the per-group arrays,
            // maximumCapacity, readabilityUnit and notes.
            SettingsLocked = false;
            AsFoundAsLeft = 0;
            TestType = 0;
            ExpansionFactor = 2;
            RelativeError = 0.1;
            TestCycles = 9;
            NumberOfTares = 0;
            // DateTime.Now is local time. The expiry computation below starts from this value,
            // read back through the property.
            ValidityTestDate = DateTime.Now;

            // The expiry date is the last day of the test month one year later. Adding a year and
            // a month, moving to the 1st of that month, then stepping back one day gives that
            // result. For example, a test on the 15th of March expires on the 31st of March the
            // next year.
            validityExpiryDate = ValidityTestDate.AddYears(1);
            // For a test on the 31st of January, AddYears gives the 31st of January next year and
            // AddMonths clamps to the end of February. The next step moves to the 1st of February,
            // and stepping back gives the 31st of January.
            validityExpiryDate = validityExpiryDate.AddMonths(1);
            // The DateTime constructor also drops the time of day, so the expiry ends at midnight.
            // For a test on the 29th of February, the steps give the 28th of February, the 28th of
            // March, the 1st of March, and finally the 28th of February of the next year.
            validityExpiryDate = new DateTime(validityExpiryDate.Year, validityExpiryDate.Month, 1);
            // This step must run after the assignment above. It reads the field already moved to
            // the 1st of the month, and assigning through the property raises the change
            // notification.
            ValidityExpiryDate = ValidityExpiryDate.AddDays(-1);

            // These clear the balance identity. TerminalType, TerminalSerial, BridgeType,
            // BridgeSerial and MethodName are not assigned in Reset and keep their values.
            Balance = string.Empty;
            Serial = string.Empty;
            Manufacturer = string.Empty;
            BalanceFamily = 0;
            Unit = null;
            // Setting -1 on a paired setting also empties its text, because the setter maps a
            // negative index to empty text.
            WeighingMode = -1;
            Environment = -1;
            ValueRelease = -1;
            AutoZero = -1;
            InnerDraftShield = -1;
            ShelfDraftShield = -1;
            Readability = 0;
            WeighingProcess = -1;
            VibrationAdapter = -1;
            ASD = -1;
            ReadabilityFine = -1;
            IntegrationTime = -1;
            Range = -1;
            ReadabilityD = -1;
            DeltaDisplayDD = -1;
            DoorWay = -1;
            ScalesPan = -1;
            Repeatability = -1;

            // Only the numeric values and flags of the three tare groups are cleared here. Vessel
            // data and test counts keep their values.
            for (int index = 0; index < 3; index++)
            {
                tareValue[index] = 0;
                minWeighValue[index] = 0;
                smallestNetWeight[index] = 0;
                tareDecimalPlaces[index] = 0;
                minWeightDecimalPlaces[index] = 0;
                smallestnetweightDecimalPlaces[index] = 0;
                RepeatabilityAtLeastOneDone[index] = false;
            }

            // These two fields are written directly, so unlike the assignments above they do not
            // go through SetPropertyValue.
            maximumCapacity = string.Empty;
            readabilityUnit = string.Empty;
            // Notes default to "NA" rather than empty.
            notes = "NA";

            DoRepeatability = true;
            DoEccentricity = false;
            DoLinearity = false;
            // LinearityPoints is set to 2 while linearity stays switched off, so enabling
            // linearity later starts from two points.
            LinearityPoints = 2;
        }

        /// <summary>
        /// Copies values element by element into this instance's own arrays, so the two instances
        /// never share arrays. The onLineMode flag is not copied here; Clone passes it to the
        /// constructor instead.
        /// </summary>
        public void CopyFrom(USP41MinWeighSettings settings)
        {
            // MethodName reads the source's private field directly, which is allowed within the
            // same class. A null source throws NullReferenceException here, before anything is
            // copied.
            MethodName = settings.methodName;
            SettingsLocked = settings.settingsLocked;
            AsFoundAsLeft = settings.AsFoundAsLeft;
            TestType = settings.TestType;
            ExpansionFactor = settings.ExpansionFactor;
            RelativeError = settings.RelativeError;
            TestCycles = settings.TestCycles;
            NumberOfTares = settings.NumberOfTares;
            ValidityTestDate = settings.ValidityTestDate;
            // The expiry date is copied as stored, not computed again from the copied test date.
            ValidityExpiryDate = settings.ValidityExpiryDate;
            Balance = settings.Balance;
            Serial = settings.Serial;
            Manufacturer = settings.Manufacturer;
            TerminalType = settings.TerminalType;
            TerminalSerial = settings.TerminalSerial;
            BridgeType = settings.BridgeType;
            BridgeSerial = settings.BridgeSerial;
            Notes = settings.Notes;
            BalanceFamily = settings.BalanceFamily;
            Unit = settings.Unit;
            DefinitionUnit = settings.DefinitionUnit;
            // The index setters look up their text in this process's shared lists, so the copy's
            // text comes from the current list rather than from the source's text. For example, a
            // source whose text is not in the list holds -1, and the copy gets empty text.
            WeighingMode = settings.WeighingMode;
            Environment = settings.Environment;
            ValueRelease = settings.ValueRelease;
            AutoZero = settings.AutoZero;
            InnerDraftShield = settings.InnerDraftShield;
            ShelfDraftShield = settings.ShelfDraftShield;
            Readability = settings.Readability;
            WeighingProcess = settings.WeighingProcess;
            VibrationAdapter = settings.VibrationAdapter;
            ASD = settings.ASD;
            ReadabilityFine = settings.ReadabilityFine;
            IntegrationTime = settings.IntegrationTime;
            Range = settings.Range;
            ReadabilityD = settings.ReadabilityD;
            DeltaDisplayDD = settings.DeltaDisplayDD;
            DoorWay = settings.DoorWay;
            ScalesPan = settings.ScalesPan;
            Repeatability = settings.Repeatability;

            // The numeric values are read through the source's Get methods and the rest from its
            // fields. Writing straight into this instance's arrays raises no change notification
            // for those values.
            for (int index = 0; index < 3; index++)
            {
                tareValue[index] = settings.GetTareValue((USP41TareGroup)index);
                minWeighValue[index] = settings.GetMinWeighValue((USP41TareGroup)index);
                smallestNetWeight[index] = settings.GetSmallestNetWeight((USP41TareGroup)index);
                tareDecimalPlaces[index] = settings.GetTareDecimalPlaces((USP41TareGroup)index);
                minWeightDecimalPlaces[index] = settings.GetMinWeightDecimalPlaces((USP41TareGroup)index);
                smallestnetweightDecimalPlaces[index] = settings.GetSmallestNetWeightDecimalPlaces((USP41TareGroup)index);
                useTareVesselField[index] = settings.useTareVesselField[index];
                tareVesselIDField[index] = settings.tareVesselIDField[index];
                tareVesselDescriptionField[index] = settings.tareVesselDescriptionField[index];
                tareTestCountField[index] = settings.tareTestCountField[index];
                RepeatabilityAtLeastOneDone[index] = settings.RepeatabilityAtLeastOneDone[index];
            }

            // The loop has already copied the counts. These lines write the same values again,
            // this time through the properties and SetPropertyValue.
            TareTestCount1 = settings.TareTestCount1;
            TareTestCount2 = settings.TareTestCount2;
            TareTestCount3 = settings.TareTestCount3;
            // These are written to the backing fields directly, so no change notification is
            // raised for them.
            maximumCapacity = settings.MaximumCapacity;
            readabilityUnit = settings.ReadabilityUnit;
            RelativeErrorDP = settings.RelativeErrorDP;
            // The balance data is copied member by member into this instance's own object, so the
            // two instances keep separate balance data objects.
            MinWeighBalanceData.Manufacturer = settings.MinWeighBalanceData.Manufacturer;
            MinWeighBalanceData.MaxCapacity1 = settings.MinWeighBalanceData.MaxCapacity1;
            MinWeighBalanceData.Repeatability1 = settings.MinWeighBalanceData.Repeatability1;
            MinWeighBalanceData.MaxCapacity2 = settings.MinWeighBalanceData.MaxCapacity2;
            MinWeighBalanceData.Repeatability2 = settings.MinWeighBalanceData.Repeatability2;
            minWeighBalanceData.MaxCapacity3 = settings.minWeighBalanceData.MaxCapacity3;
            minWeighBalanceData.Repeatability3 = settings.minWeighBalanceData.Repeatability3;
            minWeighBalanceData.MaxCapacity4 = settings.minWeighBalanceData.MaxCapacity4;
            minWeighBalanceData.Repeatability4 = settings.minWeighBalanceData.Repeatability4;
            MinWeighBalanceData.RangeType = settings.MinWeighBalanceData.RangeType;
            MinWeighBalanceData.ModelName = settings.MinWeighBalanceData.ModelName;
            // OnlineMode is the public auto-property. It is not the private onLineMode field that
            // the constructor sets and Clone passes on.
            QuantosAutoMode = settings.QuantosAutoMode;
            OnlineMode = settings.OnlineMode;
            EccentricityTestWeight = settings.EccentricityTestWeight;
            EccentricityStabilizationTime = settings.EccentricityStabilizationTime;
            EccentricitySpecification = settings.EccentricitySpecification;
            EccentricityUseTare = settings.EccentricityUseTare;
            EccentricityPlatterShape = settings.EccentricityPlatterShape;
            SensitivityRefWeightNominal = settings.SensitivityRefWeightNominal;
            SensitivityRefWeightConventional = settings.SensitivityRefWeightConventional;
            SensitivitySpecification = settings.SensitivitySpecification;
            LinearityTestWeight = settings.LinearityTestWeight;
            LinearitySpecification = settings.LinearitySpecification;
            LinearityPoints = settings.LinearityPoints;
            DoRepeatability = settings.DoRepeatability;
            DoEccentricity = settings.DoEccentricity;
            DoLinearity = settings.DoLinearity;
            WeightSetNumber = settings.WeightSetNumber;
            UseCMV = settings.UseCMV;
        }

        /// <summary>
        /// Makes a new instance with the same online mode, then copies every value across through
        /// CopyFrom.
        /// </summary>
        public USP41MinWeighSettings Clone()
        {
            USP41MinWeighSettings newSettings = new USP41MinWeighSettings(this.onLineMode);

            newSettings.CopyFrom(this);

            return newSettings;
        }

        /// <summary>
        /// In the shown code Point41d is written only by GetPoint41dBasedOnRangeType. The other two
        /// Point41d methods return their result without storing it.
        /// </summary>
        public double Point41d { get; set; }

        /// <summary>
        /// Returns 0.41 divided by 10 once per decimal place. For example, 3 decimals gives
        /// 0.00041. Zero or negative decimals return 0.41 unchanged.
        /// </summary>
        public double GetPoint41dBasedOnDecimals(int decimals)
        {
            // The division is done in double, so each step carries binary rounding and the result
            // can differ from the decimal literal in its last bits. Two decimals, for example,
            // give about 0.0041.
            double result = 0.41;

            while (decimals > 0)
            {
                result = result / 10;

                decimals--;
            }

            return result;
        }

        /// <summary>
        /// Same scaling as GetPoint41dBasedOnDecimals, using the min-weight decimal places stored
        /// for the group. This method does not update Point41d.
        /// </summary>
        public double GetPoint41dBasedOnReadability(USP41TareGroup tareGroup)
        {
            // The decimal count comes from SetMinWeightDecimalPlaces. Until it is set for the
            // group, and again after Reset, it is 0, so the method returns 0.41.
            int decimals = GetMinWeightDecimalPlaces(tareGroup);
            double result = 0.41;

            while (decimals > 0)
            {
                result = result / 10;

                decimals--;
            }

            return result;
        }

        /// <summary>
        /// Computes 0.41 times the repeatability value that applies to the group, stores the result
        /// in Point41d, and returns it. Single range uses Repeatability1. Delta range uses the
        /// smaller of the first two repeatability values.
        /// </summary>
        public double GetPoint41dBasedOnRangeType(USP41TareGroup tareGroup)
        {
            double value = 0.0;

            // A RangeType value that no case below handles leaves value at 0, so both Point41d and
            // the result become 0.
            switch (MinWeighBalanceData.RangeType)
            {
                case RangeType.SingleRange:
                    // For example, a Repeatability1 of 0.0001 is cast to double and gives a result
                    // of 0.000041.
                    value = (double)MinWeighBalanceData.Repeatability1;                   
                    break;
                case RangeType.DeltaRange:
                    // A tie goes to Repeatability2 through the else branch. For example, 0.01 and
                    // 0.001 pick 0.001, and the result is 0.00041.
                    if (minWeighBalanceData.Repeatability1 < minWeighBalanceData.Repeatability2)
                    {
                        value = (double)minWeighBalanceData.Repeatability1;
                    }
                    else
                    {
                        value = (double)minWeighBalanceData.Repeatability2;
                    }
                    break;
                // Dual range picks the repeatability of the smallest capacity that is at least
                // tare plus min weight. For example, with capacities 10 and 50 and a total of 12,
                // the 50 range is used. If the total exceeds every capacity, or no capacity is
                // positive, the value stays 0 and so does the result.
                case RangeType.DualRange:
                    double tare = this.GetTareValue(tareGroup);
                    double minWeighValue = this.GetMinWeighValue(tareGroup);
                    // The load is summed in double from the group's stored tare and minimum
                    // weight. The decimal capacities are cast to double for the comparison below,
                    // and a total equal to a capacity counts as fitting because the test is less
                    // than or equal.
                    double totalWeighValue = tare + minWeighValue;
                    Dictionary<decimal, decimal> rangeDict = new Dictionary<decimal, decimal>();

                    // Ranges with a capacity of zero or less are skipped. Two ranges with the same
                    // capacity make Dictionary.Add throw ArgumentException.
                    if (minWeighBalanceData.MaxCapacity1 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity1, minWeighBalanceData.Repeatability1);

                    if (minWeighBalanceData.MaxCapacity2 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity2, minWeighBalanceData.Repeatability2);

                    if (minWeighBalanceData.MaxCapacity3 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity3, minWeighBalanceData.Repeatability3);

                    if (minWeighBalanceData.MaxCapacity4 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity4, minWeighBalanceData.Repeatability4);

                    // The dictionary keys are the distinct positive capacities. A balance with
                    // only MaxCapacity1 and MaxCapacity2 set produces two keys here.
                    List<decimal> sortedMaxCapacity = rangeDict.Keys.ToList();

                    // The capacities must be sorted ascending so the first match is the smallest
                    // range that holds the load.
                    sortedMaxCapacity.Sort();

                    foreach (var currMaxCapacity in sortedMaxCapacity)
                    {
                        if (totalWeighValue <= (double)currMaxCapacity)
                        {
                            value = (double)rangeDict[currMaxCapacity];
                            break;
                        }
                    }
                    break;
            }

            // Point41d is overwritten on every call, so it holds the result for the last group
            // asked for.
            Point41d = value * 0.41;

            return Point41d;
        }

        /// <summary>
        /// Returns the precision of the repeatability that applies to the group. Delta range always
        /// uses Repeatability2. Dual range compares only against MaxCapacity2: a load above it uses
        /// Repeatability1, otherwise Repeatability2. Any other range type returns 0.
        /// </summary>
        public int GetResolutionForTareAndMinWeight(USP41TareGroup tareGroup)
        {
            // The repeatability decimals are cast to double before GetPrecision, and the range
            // type alone decides which one is passed for single and delta ranges.
            switch (MinWeighBalanceData.RangeType)
            {
                case RangeType.SingleRange:
                    return PRIRONOR.DevicePackage.Kernel.Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability1);
                case RangeType.DeltaRange:
                    return PRIRONOR.DevicePackage.Kernel.Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability2);
                case RangeType.DualRange:
                    double value;
                    
                    switch (tareGroup)
                    {
                        case USP41TareGroup.Tare2:
                            // Dual range reads the group's values through the numbered properties
                            // rather than GetTareValue. Both reach the same array slots.
                            value = TareValue2 + MinWeighValue2;
                            break;
                        case USP41TareGroup.Tare1:
                            value = TareValue1 + MinWeighValue1;
                            break;
                        // Any group other than Tare1 and Tare2 is treated as the third group.
                        default:
                            value = TareValue3 + MinWeighValue3;
                            break;
                    }

                    // For example, with a MaxCapacity2 of 50, a tare of 40 plus a minimum weight
                    // of 10 gives exactly 50, which is not above it, so Repeatability2 is used. A
                    // minimum weight of 12 gives 52 and uses Repeatability1.
                    if (value > (double)MinWeighBalanceData.MaxCapacity2)
                        return PRIRONOR.DevicePackage.Kernel.Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability1);
                    else
                        return PRIRONOR.DevicePackage.Kernel.Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability2);
            }

            // Only range types that no case handles reach this line, since each listed case
            // returns.
            return 0;
        }

        /// <summary>
        /// Device must be set before this is called, because it is dereferenced without a check.
        /// </summary>
        public decimal GetMaximumCapacity()
        {            
            // The capacity is read from the device configuration on every call, not from
            // MaximumCapacity or MinWeighBalanceData.
            var lastCapacity = Utilities.GetMaxCapacityFromDeviceConfiguration(Device.DeviceConfigurationWeighingData);

            return lastCapacity;
        }

        private void AdjustFilterSelectionLotus()
        {            
        }

        private void AdjustFilterSelectionAX_New()
        {
        }

        /// <summary>
        /// Both helpers are called in a fixed order. At present neither one has a body.
        /// </summary>
        public void AdjustFilterSelection()
        {
            AdjustFilterSelectionAX_New();
            AdjustFilterSelectionLotus();
        }

        private int asFoundAsLeft;
        public int AsFoundAsLeft
        {
            get { return asFoundAsLeft; }
            set
            {
                SetPropertyValue("AsFoundAsLeft", ref asFoundAsLeft, value);
            }
        }

        private int testType;
        public int TestType
        {
            get { return testType; }
            set
            {
                SetPropertyValue("TestType", ref testType, value);
            }
        }

        /// <summary>
        /// ExpansionFactor is the index that GetExpansionFactorString expects. Values outside 0 to
        /// 2 are stored but map to empty text there.
        /// </summary>
        private int expansionFactor;
        public int ExpansionFactor
        {
            get { return expansionFactor; }
            set
            {
                SetPropertyValue("ExpansionFactor", ref expansionFactor, value);
            }
        }

        private double relativeError;
        public double RelativeError
        {
            get { return relativeError; }
            set
            {
                SetPropertyValue("RelativeError", ref relativeError, value);
            }
        }

        /// <summary>
        /// RelativeErrorDP is an auto-property, so assigning it does not go through
        /// SetPropertyValue, unlike RelativeError. Reset does not assign it.
        /// </summary>
        public int RelativeErrorDP { get; set; }

        private int testCycles;
        public int TestCycles
        {
            get { return testCycles; }
            set
            {
                SetPropertyValue("TestCycles", ref testCycles, value);
            }
        }

        /// <summary>
        /// NumberOfTares is stored on its own. The per-group arrays always keep three slots,
        /// whatever this count says.
        /// </summary>
        private int numberOfTares;
        public int NumberOfTares
        {
            get { return numberOfTares; }
            set
            {
                SetPropertyValue("NumberOfTares", ref numberOfTares, value);
            }
        }

        private double[] tareValue;

        /// <summary>
        /// TareValue1 to TareValue3 are fixed views onto slots 0, 1 and 2 of tareValue, the same
        /// slots GetTareValue reads for groups whose values cast to those indexes.
        /// </summary>
        public double TareValue1
        {
            get { return tareValue[0]; }
            set
            {
                // Passing the array element by ref lets SetPropertyValue write the slot itself, so
                // no separate field is needed for each group.
                SetPropertyValue("TareValue1", ref tareValue[0], value);
            }
        }

        public double TareValue2
        {
            get { return tareValue[1]; }
            set
            {
                SetPropertyValue("TareValue2", ref tareValue[1], value);
            }
        }

        public double TareValue3
        {
            get { return tareValue[2]; }
            set
            {
                SetPropertyValue("TareValue3", ref tareValue[2], value);
            }
        }

        /// <summary>
        /// A zero tare shows as "0", whereas the min-weigh and net-weight texts show empty for
        /// zero. The value is converted to decimal before formatting so it prints in plain digits
        /// in the current culture.
        /// </summary>
        public string TareValue1AsString
        {
            get
            {
                // The exact comparison with 0 also matches negative zero, which likewise shows as
                // "0". Convert.ToDecimal throws OverflowException for NaN, infinity or magnitudes
                // beyond the decimal range, so the getter throws for such stored values.
                if (tareValue[0] == 0)
                    return "0";
                else
                    return Convert.ToDecimal(tareValue[0]).ToString();
            }
            // The culture is guessed from the separators used in the text. Text that does not
            // parse stores 0 instead of keeping the old value.
            set
            {
                // TryParse overwrites currValue and sets it to 0 when parsing fails. The else
                // branch also stores 0 explicitly, so failed text always replaces the old value.
                double currValue = 0.0d;

                // A null text throws NullReferenceException inside GetCulture before parsing is
                // tried, so null does not take the fallback to 0.
                System.Globalization.CultureInfo ci = GetCulture(value);

                // NumberStyles.Any accepts group separators, currency symbols, parentheses and
                // exponents. With en-US, "12,5" therefore parses as 125 and "(3)" as -3.
                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("TareValue1", ref tareValue[0], currValue);
                else
                    SetPropertyValue("TareValue1", ref tareValue[0], 0.0d);
            }
        }

        public string TareValue2AsString
        {
            get
            {
                if (tareValue[1] == 0)
                    return "0";
                else
                    return Convert.ToDecimal(tareValue[1]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);

                // Parsing works as in TareValue1AsString. Empty text picks en-US and fails to
                // parse, so clearing the field stores 0.
                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("TareValue2", ref tareValue[1], currValue);
                else
                    SetPropertyValue("TareValue2", ref tareValue[1], 0.0d);
            }
        }

        public string TareValue3AsString
        {
            get
            {
                if (tareValue[2] == 0)
                    return "0";
                else
                    return Convert.ToDecimal(tareValue[2]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);
                
                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("TareValue3", ref tareValue[2], currValue);
                else
                    SetPropertyValue("TareValue3", ref tareValue[2], 0.0d);
            }
        }

        private double[] minWeighValue;

        /// <summary>
        /// MinWeighValue1 to MinWeighValue3 are views onto slots 0 to 2 of minWeighValue. Together
        /// with the tare values they give the load used for dual-range selection.
        /// </summary>
        public double MinWeighValue1
        {
            get { return minWeighValue[0]; }
            set
            {
                SetPropertyValue("MinWeighValue1", ref minWeighValue[0], value);
            }
        }

        public double MinWeighValue2
        {
            get { return minWeighValue[1]; }
            set
            {
                SetPropertyValue("MinWeighValue2", ref minWeighValue[1], value);
            }
        }

        public double MinWeighValue3
        {
            get { return minWeighValue[2]; }
            set
            {
                SetPropertyValue("MinWeighValue3", ref minWeighValue[2], value);
            }
        }

        /// <summary>
        /// A zero min-weigh value shows as empty text, so the field appears blank rather than 0.
        /// </summary>
        public string MinWeighValue1AsString
        {
            get
            {
                if (minWeighValue[0] == 0)
                    return string.Empty;
                else
                    return Convert.ToDecimal(minWeighValue[0]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);
              
                // A zero value reads back as empty text, and empty text parses to 0, so a blank
                // field round-trips to 0.
                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("MinWeighValue1", ref minWeighValue[0], currValue);
                else
                    SetPropertyValue("MinWeighValue1", ref minWeighValue[0], 0.0d);
            }
        }

        public string MinWeighValue2AsString
        {
            get
            {
                if (minWeighValue[1] == 0)
                    return string.Empty;
                else
                    return Convert.ToDecimal(minWeighValue[1]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);

                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("MinWeighValue2", ref minWeighValue[1], currValue);
                else
                    SetPropertyValue("MinWeighValue2", ref minWeighValue[1], 0.0d);
            }
        }

        public string MinWeighValue3AsString
        {
            get
            {
                if (minWeighValue[2] == 0)
                    return string.Empty;
                else
                    return Convert.ToDecimal(minWeighValue[2]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);

                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("MinWeighValue3", ref minWeighValue[2], currValue);
                else
                    SetPropertyValue("MinWeighValue3", ref minWeighValue[2], 0.0d);
            }
        }

        /// <summary>
        /// These three decimal-place arrays are written only by the constructor, Reset, CopyFrom
        /// and the Set*DecimalPlaces methods. No property exposes them.
        /// </summary>
        private double[] smallestNetWeight;
        private int[] tareDecimalPlaces;
        private int[] minWeightDecimalPlaces;
        private int[] smallestnetweightDecimalPlaces;

        /// <summary>
        /// SmallestNetWeight1 to SmallestNetWeight3 are views onto slots 0 to 2.
        /// SetSmallestNetWeight raises these same names when it changes a slot.
        /// </summary>
        public double SmallestNetWeight1
        {
            get { return smallestNetWeight[0]; }
            set
            {
                SetPropertyValue("SmallestNetWeight1", ref smallestNetWeight[0], value);
            }
        }

        public double SmallestNetWeight2
        {
            get { return smallestNetWeight[1]; }
            set
            {
                SetPropertyValue("SmallestNetWeight2", ref smallestNetWeight[1], value);
            }
        }

        public double SmallestNetWeight3
        {
            get { return smallestNetWeight[2]; }
            set
            {
                SetPropertyValue("SmallestNetWeight3", ref smallestNetWeight[2], value);
            }
        }

        public string SmallestNetWeight1AsString
        {
            get
            {
                // Zero shows as empty text, as for the min-weigh values, while the tare text shows
                // "0".
                if (smallestNetWeight[0] == 0)
                    return string.Empty;
                else
                    return Convert.ToDecimal(smallestNetWeight[0]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);

                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("SmallestNetWeight1", ref smallestNetWeight[0], currValue);
                else
                    SetPropertyValue("SmallestNetWeight1", ref smallestNetWeight[0], 0.0d);
            }
        }

        public string SmallestNetWeight2AsString
        {
            get
            {
                if (smallestNetWeight[1] == 0)
                    return string.Empty;
                else
                    return Convert.ToDecimal(smallestNetWeight[1]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);
                                
                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("SmallestNetWeight2", ref smallestNetWeight[1], currValue);
                else
                    SetPropertyValue("SmallestNetWeight2", ref smallestNetWeight[1], 0.0d);
            }
        }

        public string SmallestNetWeight3AsString
        {
            get
            {
                if (smallestNetWeight[2] == 0)
                    return string.Empty;
                else
                    return Convert.ToDecimal(smallestNetWeight[2]).ToString();
            }
            set
            {
                double currValue = 0.0d;

                System.Globalization.CultureInfo ci = GetCulture(value);
               
                if (double.TryParse(value, System.Globalization.NumberStyles.Any, ci, out currValue))
                    SetPropertyValue("SmallestNetWeight3", ref smallestNetWeight[2], currValue);
                else
                    SetPropertyValue("SmallestNetWeight3", ref smallestNetWeight[2], 0.0d);
            }
        }

        /// <summary>
        /// Reset sets the test date to the local time. Changing it later through this property does
        /// not recompute ValidityExpiryDate.
        /// </summary>
        private DateTime validityTestDate;
        public DateTime ValidityTestDate
        {
            get { return validityTestDate; }
            set
            {
                SetPropertyValue("ValidityTestDate", ref validityTestDate, value);
            }
        }

        private DateTime validityExpiryDate;
        public DateTime ValidityExpiryDate
        {
            get { return validityExpiryDate; }
            set
            {
                SetPropertyValue("ValidityExpiryDate", ref validityExpiryDate, value);
            }
        }

        /// <summary>
        /// Picks the parse culture from the separators in the text. If both ',' and '.' appear,
        /// whichever comes last is taken as the decimal point: "1.234,5" parses as de-DE and
        /// "1,234.5" as en-US. Text with neither separator, including empty text, uses en-US.
        /// </summary>
        private System.Globalization.CultureInfo GetCulture(string value)
        {
            // en-US is the starting choice, and only the branches below can switch it to de-DE. A
            // new CultureInfo object is created on every call.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");

            // Contains needs a non-null string, so null text throws NullReferenceException here.
            if (value.Contains(",") && value.Contains("."))
            {
                // For example, "1.234,5" has its last comma at index 5 and its last dot at index
                // 1, so de-DE is chosen. When both characters occur their last positions differ,
                // so there is no tie.
                if (value.LastIndexOf(',') < value.LastIndexOf('.'))
                    ci = new System.Globalization.CultureInfo("en-US");
                else
                    ci = new System.Globalization.CultureInfo("de-DE");
            }
            else
            {
                if (value.Contains(","))
                {
                    // Split keeps empty parts, so ",5" gives an empty first part. That part fails
                    // int.TryParse and selects en-US.
                    var splitValue = value.Split(',');

                    // A single comma is read as a decimal point only when the integer part is 0.
                    // For example, "0,5" gives de-DE, while "12,5" gives en-US, where the comma is
                    // a group separator. Two or more commas are read as en-US grouping.
                    if (splitValue.Length <= 2)
                    {
                        int integerPart;
                        // int.TryParse accepts a leading sign, so "-0,5" also has an integer part
                        // of 0 and selects de-DE.
                        if (int.TryParse(splitValue[0], out integerPart) && integerPart == 0)
                            ci = new System.Globalization.CultureInfo("de-DE");
                        else
                            ci = new System.Globalization.CultureInfo("en-US");
                    }
                    else
                        ci = new System.Globalization.CultureInfo("en-US");
                }
                else if (value.Contains("."))
                {
                    // For example, "1.5" splits into two parts and "1.234.567" into three, which
                    // decides the branch below.
                    var splitValue = value.Split('.');

                    // A single dot always gives en-US. Two or more dots are read as de-DE
                    // grouping, for example "1.234.567".
                    if (splitValue.Length <= 2)
                    {
                        int integerPart;
                        if (int.TryParse(splitValue[0], out integerPart) && integerPart == 0)
                            ci = new System.Globalization.CultureInfo("en-US");
                        else
                            ci = new System.Globalization.CultureInfo("en-US");
                    }
                    else
                        ci = new System.Globalization.CultureInfo("de-DE");
                }
            }

            return ci;
        }

        private bool quantosAutoMode;
        public bool QuantosAutoMode
        {
            get { return quantosAutoMode; }
            set
            {
                SetPropertyValue("QuantosAutoMode", ref quantosAutoMode, value);
            }
        }

        /// <summary>
        /// OnlineMode is an auto-property, so assigning it does not go through SetPropertyValue. It
        /// is distinct from the private onLineMode field.
        /// </summary>
        public bool OnlineMode { get; set; }

        // Eccentricity Test.

        private string eccentricityTestWeightField;

        /// <summary>
        /// The eccentricity, sensitivity and linearity settings below are kept as text or plain
        /// values. CopyFrom copies each of them, and Reset assigns only LinearityPoints among them.
        /// </summary>
        public string EccentricityTestWeight
        {
            get
            {
                return this.eccentricityTestWeightField;
            }
            set
            {
                SetPropertyValue("EccentricityTestWeight", ref eccentricityTestWeightField, value);
            }
        }

        private int eccentricityStabilizationTimeField;

        public int EccentricityStabilizationTime
        {
            get
            {
                return this.eccentricityStabilizationTimeField;
            }
            set
            {
                SetPropertyValue("EccentricityStabilizationTime", ref eccentricityStabilizationTimeField, value);
            }
        }

        private string eccentricitySpecificationField;

        public string EccentricitySpecification
        {
            get
            {
                return this.eccentricitySpecificationField;
            }
            set
            {
                SetPropertyValue("EccentricitySpecification", ref eccentricitySpecificationField, value);
            }
        }

        private bool eccentricityUseTareField;

        public bool EccentricityUseTare
        {
            get
            {
                return this.eccentricityUseTareField;
            }
            set
            {
                SetPropertyValue("EccentricityUseTare", ref eccentricityUseTareField, value);
            }
        }

        private PlatterShape eccentricityPlatterShapeField;

        public PlatterShape EccentricityPlatterShape
        {
            get
            {
                return this.eccentricityPlatterShapeField;
            }
            set
            {
                SetPropertyValue("EccentricityPlatterShape", ref eccentricityPlatterShapeField, value);
            }
        }

        private string sensitivityRefWeightNominalField;

        public string SensitivityRefWeightNominal
        {
            get
            {
                return this.sensitivityRefWeightNominalField;
            }
            set
            {
                SetPropertyValue("SensitivityRefWeightNominal", ref sensitivityRefWeightNominalField, value);
            }
        }

        private string sensitivityRefWeightConventionalField;

        public string SensitivityRefWeightConventional
        {
            get
            {
                return this.sensitivityRefWeightConventionalField;
            }
            set
            {
                SetPropertyValue("SensitivityRefWeightConventional", ref sensitivityRefWeightConventionalField, value);
            }
        }

        private string sensitivitySpecificationField;

        public string SensitivitySpecification
        {
            get
            {
                return this.sensitivitySpecificationField;
            }
            set
            {
                SetPropertyValue("SensitivitySpecification", ref sensitivitySpecificationField, value);
            }
        }

        private string linearityTestWeightField;

        public string LinearityTestWeight
        {
            get
            {
                return this.linearityTestWeightField;
            }
            set
            {
                SetPropertyValue("LinearityTestWeight", ref linearityTestWeightField, value);
            }
        }

        private string linearitySpecificationField;

        public string LinearitySpecification
        {
            get
            {
                return this.linearitySpecificationField;
            }
            set
            {
                SetPropertyValue("LinearitySpecification", ref linearitySpecificationField, value);
            }
        }

        private int linearityPointsField;

        public int LinearityPoints
        {
            get
            {
                return this.linearityPointsField;
            }
            set
            {
                SetPropertyValue("LinearityPoints", ref linearityPointsField, value);
            }
        }

        /// <summary>
        /// MinweighOnlineTestResult is an auto-property that neither Reset nor CopyFrom assigns.
        /// </summary>
        public USP41MinWeighOnlineTestResult MinweighOnlineTestResult { get; set; }

        private bool doRepeatabilityField;

        /// <summary>
        /// The three Do flags choose which tests run. CopyFrom copies all three, and a new instance
        /// starts with all of them false until Reset is called.
        /// </summary>
        public bool DoRepeatability
        {
            get
            {
                return this.doRepeatabilityField;
            }
            set
            {
                SetPropertyValue("DoRepeatability", ref doRepeatabilityField, value);
            }
        }

        private bool doEccentricityField;

        public bool DoEccentricity
        {
            get
            {
                return this.doEccentricityField;
            }
            set
            {
                SetPropertyValue("DoEccentricity", ref doEccentricityField, value);
            }
        }

        private bool doLinearityField;

        public bool DoLinearity
        {
            get
            {
                return this.doLinearityField;
            }
            set
            {
                SetPropertyValue("DoLinearity", ref doLinearityField, value);
            }
        }

        /// <summary>
        /// This field starts as empty text from the constructor, unlike the other text settings in
        /// this block, which start as null.
        /// </summary>
        private string weightSetNumberField;

        public string WeightSetNumber
        {
            get
            {
                return this.weightSetNumberField;
            }
            set
            {
                SetPropertyValue("WeightSetNumber", ref weightSetNumberField, value);
            }
        }

        private bool useCMVField;

        public bool UseCMV
        {
            get
            {
                return this.useCMVField;
            }
            set
            {
                SetPropertyValue("UseCMV", ref useCMVField, value);
            }
        }

        /// <summary>
        /// The vessel flags, IDs, descriptions and test counts are per-group arrays that CopyFrom
        /// copies element by element into this instance's own arrays.
        /// </summary>
        private bool[] useTareVesselField;

        public bool UseTareVessel1
        {
            get
            {
                return this.useTareVesselField[0];
            }
            set
            {
                SetPropertyValue("UseTareVessel1", ref useTareVesselField[0], value);
            }
        }

        public bool UseTareVessel2
        {
            get
            {
                return this.useTareVesselField[1];
            }
            set
            {
                SetPropertyValue("UseTareVessel2", ref useTareVesselField[1], value);
            }
        }

        public bool UseTareVessel3
        {
            get
            {
                return this.useTareVesselField[2];
            }
            set
            {
                SetPropertyValue("UseTareVessel3", ref useTareVesselField[2], value);
            }
        }

        private string[] tareVesselIDField;

        /// <summary>
        /// TareVesselID1 to TareVesselID3 map onto slots 0 to 2, in the same group order as the
        /// tare values.
        /// </summary>
        public string TareVesselID1
        {
            get
            {
                return this.tareVesselIDField[0];
            }
            set
            {
                SetPropertyValue("TareVesselID1", ref tareVesselIDField[0], value);
            }
        }

        public string TareVesselID2
        {
            get
            {
                return this.tareVesselIDField[1];
            }
            set
            {
                SetPropertyValue("TareVesselID2", ref tareVesselIDField[1], value);
            }
        }

        public string TareVesselID3
        {
            get
            {
                return this.tareVesselIDField[2];
            }
            set
            {
                SetPropertyValue("TareVesselID3", ref tareVesselIDField[2], value);
            }
        }

        private string[] tareVesselDescriptionField;

        public string TareVesselDescription1
        {
            get
            {
                return this.tareVesselDescriptionField[0];
            }
            set
            {
                SetPropertyValue("TareVesselDescription1", ref tareVesselDescriptionField[0], value);
            }
        }

        public string TareVesselDescription2
        {
            get
            {
                return this.tareVesselDescriptionField[1];
            }
            set
            {
                SetPropertyValue("TareVesselDescription2", ref tareVesselDescriptionField[1], value);
            }
        }

        public string TareVesselDescription3
        {
            get
            {
                return this.tareVesselDescriptionField[2];
            }
            set
            {
                SetPropertyValue("TareVesselDescription3", ref tareVesselDescriptionField[2], value);
            }
        }

        private int[] tareTestCountField;

        /// <summary>
        /// TareTestCount1 to TareTestCount3 feed TareTestTotalCount. For example, counts of 3, 0
        /// and 2 give a total of 5.
        /// </summary>
        public int TareTestCount1
        {
            get
            {
                return this.tareTestCountField[0];
            }
            set
            {
                SetPropertyValue("TareTestCount1", ref tareTestCountField[0], value);
            }
        }

        public int TareTestCount2
        {
            get
            {
                return this.tareTestCountField[1];
            }
            set
            {
                SetPropertyValue("TareTestCount2", ref tareTestCountField[1], value);
            }
        }

        public int TareTestCount3
        {
            get
            {
                return this.tareTestCountField[2];
            }
            set
            {
                SetPropertyValue("TareTestCount3", ref tareTestCountField[2], value);
            }
        }

        /// <summary>
        /// The sum of the three per-group test counts, computed again on every read.
        /// </summary>
        public int TareTestTotalCount
        {
            get
            {
                return TareTestCount1 + TareTestCount2 + TareTestCount3;
            }
        }

        /// <summary>
        /// The test result objects are held by reference. Reset and CopyFrom do not assign them, so
        /// a clone starts with all four results null.
        /// </summary>
        private USP41RepeatabilityTestResult repeatabilityTestResultField;

        public USP41RepeatabilityTestResult RepeatabilityTestResult
        {
            get
            {
                return this.repeatabilityTestResultField;
            }
            set
            {
                SetPropertyValue("RepeatabilityTestResult", ref repeatabilityTestResultField, value);
            }
        }

        private USP41EccentricityTestResult eccentricityTestResultField;

        public USP41EccentricityTestResult EccentricityTestResult
        {
            get
            {
                return this.eccentricityTestResultField;
            }
            set
            {
                SetPropertyValue("EccentricityTestResult", ref eccentricityTestResultField, value);
            }
        }

        private USP41SensitivityTestResult sensitivityTestResultField;

        public USP41SensitivityTestResult SensitivityTestResult
        {
            get
            {
                return this.sensitivityTestResultField;
            }
            set
            {
                SetPropertyValue("SensitivityTestResult", ref sensitivityTestResultField, value);
            }
        }

        private USP41LinearityAbsoluteTestResult linearityTestResultField;

        public USP41LinearityAbsoluteTestResult LinearityTestResult
        {
            get
            {
                return this.linearityTestResultField;
            }
            set
            {
                SetPropertyValue("LinearityTestResult", ref linearityTestResultField, value);
            }
        }

        /// <summary>
        /// One repeatability status per tare group, allocated with length 3 in the constructor. The
        /// other tests each keep a single status.
        /// </summary>
        public USP41AccuracyTestStatus[] RepeatabilityTestStatus { get; set; }
        /// <summary>
        /// One flag per tare group. Reset clears all three, and CopyFrom copies them into this
        /// instance's array rather than sharing the source's array.
        /// </summary>
        public bool[] RepeatabilityAtLeastOneDone { get; set; }
        public USP41AccuracyTestStatus EccentricityTestStatus { get; set; }
        public USP41AccuracyTestStatus SensitivityTestStatus { get; set; }
        public USP41AccuracyTestStatus LinearityTestStatus { get; set; }

        /// <summary>
        /// USP41CertificateCreated is an auto-property that Reset and CopyFrom leave alone.
        /// </summary>
        public bool USP41CertificateCreated { get; set; }
        #region Methods to manage tare/min values array of the repeatability tests

        public double GetTareValue(USP41TareGroup tareGroup)
        {
            // The group's integer value is used as the array index, so a value outside 0 to 2
            // throws IndexOutOfRangeException.
            return tareValue[(int)tareGroup];
        }

        /// <summary>
        /// Writes the value and raises a notification only when the value differs. Exact double
        /// comparison is used, so any difference at all counts as a change.
        /// </summary>
        public void SetTareValue(USP41TareGroup tareGroup, double value)
        {
            if (tareValue[(int)tareGroup] != value)
            {
                // The property name built below must stay equal to TareValue1, TareValue2 or
                // TareValue3, the names the matching properties pass to SetPropertyValue.
                tareValue[(int)tareGroup] = value;
                // The group index is offset by one to build the property name: Tare1 gives suffix
                // 1.
                NotifyPropertyChanged("TareValue" + (int)(tareGroup + 1));
            }
        }

        public double GetMinWeighValue(USP41TareGroup tareGroup)
        {
            return minWeighValue[(int)tareGroup];
        }

        public void SetMinWeighValue(USP41TareGroup tareGroup, double value)
        {
            // This follows the same compare-then-notify pattern as SetTareValue, so setting the
            // same value twice raises a single notification.
            if (minWeighValue[(int)tareGroup] != value)
            {
                minWeighValue[(int)tareGroup] = value;
                NotifyPropertyChanged("MinWeighValue" + (int)(tareGroup + 1));
            }
        }

        /// <summary>
        /// Decimal places are stored as given, with no range check and no notification.
        /// </summary>
        public void SetTareDecimalPlaces(int decimalPlaces, USP41TareGroup tareGroup)
        {
            tareDecimalPlaces[(int)tareGroup] = decimalPlaces;
        }

        public int GetTareDecimalPlaces(USP41TareGroup tareGroup)
        {
            // This returns 0 until a value is set for the group, and again after Reset.
            return tareDecimalPlaces[(int)tareGroup];
        }

        public void SetMinWeightDecimalPlaces(int decimalPlaces, USP41TareGroup tareGroup)
        {
            minWeightDecimalPlaces[(int)tareGroup] = decimalPlaces;
        }

        public int GetMinWeightDecimalPlaces(USP41TareGroup tareGroup)
        {
            return minWeightDecimalPlaces[(int)tareGroup];
        }

        public void SetSmallestNetWeightDecimalPlaces(int decimalPlaces, USP41TareGroup tareGroup)
        {
            smallestnetweightDecimalPlaces[(int)tareGroup] = decimalPlaces;
        }

        public int GetSmallestNetWeightDecimalPlaces(USP41TareGroup tareGroup)
        {
            return smallestnetweightDecimalPlaces[(int)tareGroup];
        }

        /// <summary>
        /// Returns the number of decimals in the repeatability step that applies to the group. The
        /// range selection is the same as in GetPoint41dBasedOnRangeType. If no range is selected,
        /// the default step of 0.1 is used, which gives one decimal.
        /// </summary>
        public int GetDecimalPlaces(USP41TareGroup tareGroup)
        {
            decimal tempPrecision = 0.1m;

            switch (this.MinWeighBalanceData.RangeType)
            {
                case RangeType.SingleRange:
                    // The precision is kept as decimal here, whereas GetPoint41dBasedOnRangeType
                    // works in double.
                    tempPrecision = this.MinWeighBalanceData.Repeatability1;                                                           
                    break;
                case RangeType. DeltaRange:                                      
                    // A tie picks Repeatability2, as in GetPoint41dBasedOnRangeType.
                    if (minWeighBalanceData.Repeatability1 < minWeighBalanceData.Repeatability2)
                    {
                        tempPrecision = this.MinWeighBalanceData.Repeatability1;
                    }
                    else
                    {
                        tempPrecision = minWeighBalanceData.Repeatability2;
                    }                   
                    break;
                case RangeType.DualRange:
                    double tare = this.GetTareValue(tareGroup);
                    double minWeighValue = this.GetMinWeighValue(tareGroup);
                    double totalWeighValue = tare + minWeighValue;
                    // This block repeats the dual-range selection of GetPoint41dBasedOnRangeType.
                    // A change to one must also be made in the other, to keep the decimals and the
                    // Point41d value in step.
                    Dictionary<decimal, decimal> rangeDict = new Dictionary<decimal, decimal>();

                    if (minWeighBalanceData.MaxCapacity1 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity1, minWeighBalanceData.Repeatability1);

                    if (minWeighBalanceData.MaxCapacity2 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity2, minWeighBalanceData.Repeatability2);

                    if (minWeighBalanceData.MaxCapacity3 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity3, minWeighBalanceData.Repeatability3);

                    if (minWeighBalanceData.MaxCapacity4 > 0)
                        rangeDict.Add(minWeighBalanceData.MaxCapacity4, minWeighBalanceData.Repeatability4);

                    List<decimal> sortedMaxCapacity = rangeDict.Keys.ToList();

                    sortedMaxCapacity.Sort();

                    foreach(var currMaxCapacity in sortedMaxCapacity)
                    {
                        // If the load exceeds every capacity, for instance 80 with capacities of
                        // 10 and 50, tempPrecision keeps the 0.1 default.
                        if(totalWeighValue <= (double)currMaxCapacity)
                        {
                            tempPrecision = rangeDict[currMaxCapacity];                            
                            break;
                        }
                    }                    
                    break;
            }

            var decimalPlaces = PRIRONOR.DevicePackage.Kernel.Utilities.GetNumberOfDecimalsFromPrecision(tempPrecision);

            return decimalPlaces;
        }        

        public double GetSmallestNetWeight(USP41TareGroup tareGroup)
        {
            // This returns the stored value for the group, which is 0 after Reset.
            return smallestNetWeight[(int)tareGroup];
        }

        public void SetSmallestNetWeight(USP41TareGroup tareGroup, double value)
        {
            // Same compare-then-notify pattern. The name built below must match SmallestNetWeight1
            // to SmallestNetWeight3.
            if (smallestNetWeight[(int)tareGroup] != value)
            {
                smallestNetWeight[(int)tareGroup] = value;
                NotifyPropertyChanged("SmallestNetWeight" + (int)(tareGroup + 1));
            }
        }

        #endregion

        /// <summary>
        /// Maps the index 0, 1 or 2 to "1-s", "2-s" or "3-s". Any other index returns empty text.
        /// The default of 2 set in Reset maps to "3-s".
        /// </summary>
        public string GetExpansionFactorString(int nExpansionFactor)
        {
            // The text starts empty, so any index that no case handles, including the -1 used for
            // unset settings, returns empty text.
            string sExpansionFactor = string.Empty;

            switch (nExpansionFactor)
            {
                case 0:
                    sExpansionFactor = "1-s";
                    break;
                case 1:
                    sExpansionFactor = "2-s";
                    break;
                case 2:
                    sExpansionFactor = "3-s";
                    break;
            }

            return sExpansionFactor;
        }
    }
}
