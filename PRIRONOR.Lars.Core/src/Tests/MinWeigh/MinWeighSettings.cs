/*
 * Holds the settings of a minimum-weighing test for one balance: balance identity, weighing
 * parameters stored as list indexes, test parameters, and per-tare-group tare and minimum weight
 * values with their decimal places. Most setters go through the base class's SetPropertyValue so
 * bound views hear of changes. Five index properties are paired with string properties, and a
 * write to either side updates both through static lookup lists that the Update methods can
 * replace for all instances. Reset loads defaults, CopyFrom and Clone duplicate an instance, and
 * the Point4d, resolution and readability methods derive a 0.4-scaled readability from the balance
 * data's range type and repeatabilities, converted from grams to the Unit property. The per-group
 * arrays are created in the constructor, and Reset, CopyFrom and the tare accessors depend on
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Tests.MinWeigh
{
    /// <summary>
    /// Marked [Serializable]; the lookup lists and the family-code table are static, so they are
    /// shared by all instances and are not part of any instance's serialized state.
    /// </summary>
    [Serializable]
    public class MinWeighSettings : PropertyChangedNotification
    {
        private string            balance;
        private string            serial;
        private string            manufacturer;
        private string            terminalType;
        private string            terminalSerial;
        private string            bridgeType;
        private string            bridgeSerial;
        private string            notes;
        private int               balanceFamily;
        private Unit              unit;
        /// <summary>
        /// weighingMode, environment, valueRelease, autoZero and readability are positions in the
        /// static lists near the bottom of the class; -1 means unset and pairs with an empty string
        /// value.
        /// </summary>
        private int               weighingMode;
        private int               environment;
        private int               valueRelease;
        private int               autoZero;
        private int               innerDraftShield;
        private int               shelfDraftShield;
        private int               readability;
        private int               weighinProcess;
        private int               vibrationAdapter;
        private int               asd;
        private int               readabilityFine;
        private int               integrationTime;
        private int               range;
        private int               readabilityD;
        private int               deltaDisplayDD;
        private int               doorWay;
        private int               scalesPan;
        private int               repeatability;
        /// <summary>
        /// Created with the instance and exposed only through a getter, so callers change its
        /// members rather than replacing it; CopyFrom copies it member by member for the same
        /// reason.
        /// </summary>
        private MinWeighBalanceData minWeighBalanceData = new MinWeighBalanceData();

        /// <summary>
        /// String mirrors of the five indexed properties; both the int setter and the string setter
        /// of each pair write these together with the int.
        /// </summary>
        private string      weighingModeStringValue;
        private string      environmentStringValue;
        private string      valueReleaseStringValue;
        private string      autoZeroStringValue;
        private string      readabilityStringValue;
        private Unit        definitionUnit;
        private string      maximumCapacity;
        private string      readabilityUnit;

        /// <summary>
        /// Allocates the three-element per-tare-group arrays that every TareGroup accessor indexes;
        /// no defaults are loaded until Reset is called, so fields start at their type defaults (0,
        /// null, false).
        /// </summary>
        public MinWeighSettings(bool onLineMode)
        {
                tareValue           = new double[3];
                minWeighValue       = new double[3];
                tareDecimalPlaces   = new int[3];
                minWeightDecimalPlaces = new int[3];
                OnLineMode = onLineMode;
        }

        public MinWeighBalanceData MinWeighBalanceData
        {
                get { return minWeighBalanceData; }
        }


        /// <summary>
        /// Plain auto property with no change notification; Clone carries it over by passing it to
        /// the constructor, not through CopyFrom.
        /// </summary>
        public bool OnLineMode { get; set; }

        public string Balance
        {
            get { return balance; }
            set { SetPropertyValue("Balance", ref balance, value); }
        }

        public string Serial
        {
            get { return serial; }
            set { SetPropertyValue("Serial", ref serial, value); }
        }

        public string Manufacturer
        {
            get { return manufacturer; }
            set { SetPropertyValue("Manufacturer", ref manufacturer, value); }
        }

        public string TerminalType
        {
            get {return terminalType; }
            set { SetPropertyValue("TerminalType", ref terminalType, value); }
        }

        public string TerminalSerial
        {
            get { return terminalSerial; }
            set { SetPropertyValue("TerminalSerial", ref terminalSerial, value); }
        }

        public string BridgeType
        {
            get { return bridgeType; }
            set { SetPropertyValue("BridgeType", ref bridgeType, value); }
        }

        public string BridgeSerial
        {
            get { return bridgeSerial; }
            set { SetPropertyValue("BridgeSerial", ref bridgeSerial, value); }
        }

        public string Notes
        {
            get { return notes; }
            set { SetPropertyValue("Notes", ref notes, value); }
        }

        public int BalanceFamily
        {
            get { return balanceFamily; }
            set { SetPropertyValue("BalanceFamily", ref balanceFamily, value); }
        }

        public Unit Unit
        {
            get { return unit; }
            set { SetPropertyValue("Unit", ref unit, value); }
        }
        public Unit DefinitionUnit
        {
            get { return definitionUnit; }
            set { SetPropertyValue("DefinitionUnit", ref definitionUnit, value); }
        }

        public int WeighingMode
        {
            get { return weighingMode; }
            set
            {
                SetPropertyValue("WeighingMode", ref weighingMode, value); 
                // A negative index stores an empty string, and 0 or more looks up
                // listWeighingMode, e.g. 2 gives "Sensor mode" with the default list; an index at
                // or past the list's count makes the List indexer throw
                // ArgumentOutOfRangeException after the int has already been stored.
                SetPropertyValue("WeighingModeStringValue", 
                    ref weighingModeStringValue, 
                    value < 0 ? string.Empty : listWeighingMode[value]); 
            }
        }

        public int Environment
        {
            get { return environment; }
            set
            {
                SetPropertyValue("Environment", ref environment, value);
                // Same pairing as WeighingMode, against listEnvironment; e.g. 4 gives "Very
                // unstable" with the default list.
                SetPropertyValue("EnvironmentStringValue",
                    ref environmentStringValue,
                    value < 0 ? string.Empty : listEnvironment[value]); 
            }
        }

        public int ValueRelease
        {
            get { return valueRelease; }
            set
            {
                SetPropertyValue("ValueRelease", ref valueRelease, value);
                // Same pairing, against listValueRelease; e.g. 3 gives "Reliable" with the default
                // list.
                SetPropertyValue("ValueReleaseStringValue",
                    ref valueReleaseStringValue,
                    value < 0 ? string.Empty : listValueRelease[value]); 
            }
        }

        public int AutoZero
        {
            get { return autoZero; }
            set
            {
                SetPropertyValue("AutoZero", ref autoZero, value);
                // Same pairing, against listAutoZero; e.g. 1 gives "On" with the default list.
                SetPropertyValue("AutoZeroStringValue",
                    ref autoZeroStringValue,
                    value < 0 ? string.Empty : listAutoZero[value]); 
            }
        }

        public int InnerDraftShield
        {
            get { return innerDraftShield; }
            set { SetPropertyValue("InnerDraftShield", ref innerDraftShield, value); }
        }

        public int ShelfDraftShield
        {
            get { return shelfDraftShield; }
            set { SetPropertyValue("ShelfDraftShield", ref shelfDraftShield, value); }
        }

        public int Readability
        {
            get { return readability; }
            set
            {
                SetPropertyValue("Readability", ref readability, value);
                // Same pairing, against listReadability; 0, the value Reset assigns, gives "1d"
                // with the default list.
                SetPropertyValue("ReadabilityStringValue",
                    ref readabilityStringValue,
                    value < 0 ? string.Empty : listReadability[value]); 
            }
        }

        public int WeighingProcess
        {
            get { return weighinProcess; }
            set { SetPropertyValue("WeighingProcess", ref weighinProcess, value); }
        }

        public int VibrationAdapter
        {
            get { return vibrationAdapter; }
            set { SetPropertyValue("VibrationAdapter", ref vibrationAdapter, value); }
        }

        public int ASD
        {
            get { return asd; }
            set { SetPropertyValue("ASD", ref asd, value); }
        }

        public int ReadabilityFine
        {
            get { return readabilityFine; }
            set { SetPropertyValue("ReadabilityFine", ref readabilityFine, value); }
        }

        public int IntegrationTime
        {
            get { return integrationTime; }
            set { SetPropertyValue("IntegrationTime", ref integrationTime, value); }
        }

        public int Range
        {
            get { return range; }
            set { SetPropertyValue("Range", ref range, value); }
        }

        public int ReadabilityD
        {
            get { return readabilityD; }
            set { SetPropertyValue("ReadabilityD", ref readabilityD, value); }
        }

        public int DeltaDisplayDD
        {
            get { return deltaDisplayDD; }
            set { SetPropertyValue("DeltaDisplayDD", ref deltaDisplayDD, value); }
        }

        public int DoorWay
        {
            get { return doorWay; }
            set { SetPropertyValue("DoorWay", ref doorWay, value); }
        }

        public int ScalesPan
        {
            get { return scalesPan; }
            set { SetPropertyValue("ScalesPan", ref scalesPan, value); }
        }

        public int Repeatability
        {
            get { return repeatability; }
            set { SetPropertyValue("Repeatability", ref repeatability, value); }
        }

        /// <summary>
        /// Family-name-to-code table shared by all instances; read it through FamilyCode, which
        /// builds it on first access and then returns the same dictionary.
        /// </summary>
        protected static Dictionary<string, int> familyCode;
        public static Dictionary<string,int> FamilyCode
        {
            get 
            {
                if (familyCode == null)
                {
                    CreateFamilyCodeDictionary();
                }
                return familyCode;
            }
        }

        public string MaximumCapacity
        {
            get { return maximumCapacity; }
            set { SetPropertyValue("MaximumCapacity", ref maximumCapacity, value); }
        }

        public string ReadabilityUnit
        {
            get { return readabilityUnit; }
            set { SetPropertyValue("ReadabilityUnit", ref readabilityUnit, value); }
        }

        /// <summary>
        /// The reverse direction: the string is located with IndexOf, which gives the first
        /// matching position, and a string absent from listWeighingMode stores index -1 while the
        /// string itself is still kept.
        /// </summary>
        public string WeighingModeStringValue 
        {
            get { return weighingModeStringValue; }
            set 
            {
                SetPropertyValue("WeighingMode", ref weighingMode, listWeighingMode.IndexOf(value)); 
                SetPropertyValue("WeighingModeStringValue",ref weighingModeStringValue, value); 
            }
        }

        public string EnvironmentStringValue 
        {
            get { return environmentStringValue; }
            set 
            { 
                SetPropertyValue("Environment", ref environment, listEnvironment.IndexOf(value)); 
                SetPropertyValue("EnvironmentStringValue", ref environmentStringValue, value); 
            }
        }

        /// <summary>
        /// Like WeighingModeStringValue; a string not present in listValueRelease leaves
        /// ValueRelease at -1.
        /// </summary>
        public string ValueReleaseStringValue 
        {
            get { return valueReleaseStringValue; }
            set 
            {
                SetPropertyValue("ValueRelease", ref valueRelease, listValueRelease.IndexOf(value)); 
                SetPropertyValue("ValueReleaseStringValue", ref valueReleaseStringValue, value); 
            }
        }

        public string AutoZeroStringValue 
        {
            get { return autoZeroStringValue; }
            set 
            {
                SetPropertyValue("AutoZero", ref autoZero, listAutoZero.IndexOf(value)); 
                SetPropertyValue("AutoZeroStringValue", ref autoZeroStringValue, value); 
            }
        }

        /// <summary>
        /// Like WeighingModeStringValue; e.g. "100d" with the default list stores Readability 2.
        /// </summary>
        public string ReadabilityStringValue 
        {
            get { return readabilityStringValue; }
            set
            {
                SetPropertyValue("Readability", ref readability, listReadability.IndexOf(value));
                SetPropertyValue("ReadabilityStringValue", ref readabilityStringValue, value); 
            }
        }

        /// <summary>
        /// Replaces familyCode with a new dictionary of thirteen distinct names; Dictionary.Add
        /// throws ArgumentException on a repeated key, so each added entry needs a name not already
        /// present.
        /// </summary>
        protected static void CreateFamilyCodeDictionary()
        {
            familyCode = new Dictionary<string, int>();

            familyCode.Add("AX SW-Vers >= 2.0", 30);
            familyCode.Add("AT/PRIRONOR/UMT", 40);
            familyCode.Add("AJ/PJ", 46);
            familyCode.Add("AB/PB", 66);
             familyCode.Add("AE", 48);
            familyCode.Add("AM/PM", 45);
            familyCode.Add("AB-S/PB-S", 60);
            familyCode.Add("AG/PG-S", 50 );
            familyCode.Add("PR/SR", 55);
            familyCode.Add("MP/MS/ML", 65 );
            familyCode.Add("XS/XP Analytical", 10);
            familyCode.Add("XS/XP Precision", 15);
            familyCode.Add("Any type", 90);
        }

        /// <summary>
        /// A name not in the table leaves result at 0, which becomes 90, the same code as "Any
        /// type": GetFamilyCode("AE") gives 48 and an unlisted name gives 90. A null name makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        public static int GetFamilyCode(string balanceFamily)
        {
            int result = 0;
            FamilyCode.TryGetValue(balanceFamily, out result);
            if (result == 0)
                result = 90;
            return result;
        }

        /// <summary>
        /// Replaces the shared list for every instance; Cast&lt;string&gt; throws
        /// InvalidCastException for an element of another type. String values already held by
        /// existing instances are not recalculated; only later writes resolve against the new list.
        /// </summary>
        public static void UpdateWeighingModeList(ArrayList newWeighingModeList)
        {
            listWeighingMode = newWeighingModeList.Cast<string>().ToList();
        }

        public static void UpdateEnvironmentList(ArrayList newEnvironmentList)
        {
            listEnvironment = newEnvironmentList.Cast<string>().ToList();
        }

        public static void UpdateValueReleaseList(ArrayList newValueReleaseList)
        {
            listValueRelease = newValueReleaseList.Cast<string>().ToList();
        }

        public static void UpdateAutoZeroList(ArrayList newAutoZeroList)
        {
            listAutoZero = newAutoZeroList.Cast<string>().ToList();
        }

        public static void UpdateReadabilityList(ArrayList newReadabilityList)
        {
            listReadability = newReadabilityList.Cast<string>().ToList();
        }
                
        /// <summary>
        /// The position of each entry is the value stored in the matching int property, so
        /// reordering entries changes what stored indexes mean.
        /// </summary>
        static List<string> listWeighingMode = new List<string>(new[] { "Universal", "Dosing", "Sensor mode", "Checkweighing", "Dynamic" });
        static List<string> listEnvironment = new List<string>(new[] { "Very stable", "Stable", "Standard", "Unstable", "Very unstable" });
        static List<string> listValueRelease = new List<string>(new[] { "Very fast", "Fast", "Reliable + Fast", "Reliable", "Very reliable", "Very fast" });
        static List<string> listAutoZero = new List<string>(new[] { "Off", "On", "Not applied" });
        static List<string> listReadability = new List<string>(new[] { "1d", "10d", "100d", "1000d", "2d", "5d" });

        private string methodName;
        private bool settingsLocked;
        private int asFoundAsLeft;
        private int testType;
        private int expansionFactor;
        private double relativeError;
        private int testCycles;
        private int numberOfTares;
        private DateTime validityTestDate;
        private DateTime validityExpiryDate;
        /// <summary>
        /// Per-tare-group arrays indexed by (int)TareGroup; the loops in Reset and CopyFrom cover
        /// indexes 0 to 2, matching the three elements the constructor allocates.
        /// </summary>
        private double[] tareValue;
        private double[] minWeighValue;
        private int[] tareDecimalPlaces;
        private int[] minWeightDecimalPlaces;
        private bool quantosAutoMode;

        public string MethodName 
        {
            get { return methodName; }
            set { SetPropertyValue("MethodName", ref methodName, value); }
        }

        public bool SettingsLocked
        {
            get { return settingsLocked; }
            set{SetPropertyValue("SettingsLocked", ref settingsLocked, value);}
        }

        /// <summary>
        /// Holds the last value computed by GetPoint4dBasedOnRangeType; as a plain auto property it
        /// raises no notification, and CopyFrom does not copy it.
        /// </summary>
        public double Point4d { get; set; } // 0.4d

        /// <summary>
        /// Loads defaults through the property setters so bound views are notified: method "USP",
        /// unlocked, test type 2, expansion factor 2, relative error 0.1, nine test cycles, no
        /// tares. Terminal, bridge, DefinitionUnit, QuantosAutoMode and RelativeErrorDP keep their
        /// current values.
        /// </summary>
        public void Reset()
        {
            MethodName          = "USP";
            SettingsLocked      = false;
            AsFoundAsLeft       = 0;
            TestType            = 2;
            ExpansionFactor     = 2;
            RelativeError       = 0.1;
            TestCycles          = 9;
            NumberOfTares       = 0;
            ValidityTestDate    = DateTime.Now;
            // Reads ValidityTestDate back instead of calling DateTime.Now again, so both dates
            // come from one instant; a test date of day D gives an expiry of D plus 390 days at
            // the same time of day.
            ValidityExpiryDate  = ValidityTestDate.AddDays(390);

            Balance             = string.Empty;
            Serial              = string.Empty;
            Manufacturer        = string.Empty;
            BalanceFamily       = 0;
            Unit                = null;
            // Each -1 index also clears its paired string through the setter.
            WeighingMode        = -1;
            Environment         = -1;
            ValueRelease        = -1;
            AutoZero            = -1;
            InnerDraftShield    = -1;
            ShelfDraftShield    = -1;
            Readability         = 0;  // Default value
            WeighingProcess     = -1;
            VibrationAdapter    = -1;
            ASD                 = -1;
            ReadabilityFine     = -1;
            IntegrationTime     = -1;
            Range               = -1;
            ReadabilityD        = -1;
            DeltaDisplayDD      = -1;
            DoorWay             = -1;
            ScalesPan           = -1;
            Repeatability       = -1;

            // Writes the arrays directly rather than through TareValue1..3 and MinWeighValue1..3,
            // so these zeros raise no change notification.
            for (int index=0;index<3;index++)
            {
                tareValue[index]          = 0.0; // default value
                minWeighValue[index]      = 0.0; // default value
                tareDecimalPlaces[index]  = 0;   // default value
                minWeightDecimalPlaces[index] = 0;// default value
            }

            // Written to the fields, not through SetPropertyValue, so MaximumCapacity,
            // ReadabilityUnit and Notes change without a notification.
            maximumCapacity = string.Empty;
            readabilityUnit = string.Empty;
            notes = "NA";
        }
        /// <summary>
        /// Copies another instance's values into this one through the public setters, so this
        /// instance raises a notification for each copied property. The int index setters rebuild
        /// the paired strings from the current static lists rather than copying the other
        /// instance's strings. Notes, terminal and bridge fields, DefinitionUnit, QuantosAutoMode,
        /// Point4d and OnLineMode are not copied.
        /// </summary>
        public void CopyFrom(MinWeighSettings settings)
        {
            MethodName          = settings.methodName;
            SettingsLocked      = settings.settingsLocked;
            AsFoundAsLeft       = settings.AsFoundAsLeft;
            TestType            = settings.TestType;
            ExpansionFactor     = settings.ExpansionFactor;
            RelativeError       = settings.RelativeError;
            TestCycles          = settings.TestCycles;
            NumberOfTares       = settings.NumberOfTares;
            ValidityTestDate    = settings.ValidityTestDate;
            ValidityExpiryDate  = settings.ValidityExpiryDate;

            Balance             = settings.Balance;
            Serial              = settings.Serial;
            Manufacturer        = settings.Manufacturer;
            BalanceFamily       = settings.BalanceFamily;
            Unit                = settings.Unit;
            WeighingMode        = settings.WeighingMode;
            Environment         = settings.Environment;
            ValueRelease        = settings.ValueRelease;
            AutoZero            = settings.AutoZero;
            InnerDraftShield    = settings.InnerDraftShield;
            ShelfDraftShield    = settings.ShelfDraftShield;
            Readability         = settings.Readability; 
            WeighingProcess     = settings.WeighingProcess;
            VibrationAdapter    = settings.VibrationAdapter;
            ASD                 = settings.ASD;
            ReadabilityFine     = settings.ReadabilityFine;
            IntegrationTime     = settings.IntegrationTime;
            Range               = settings.Range;
            ReadabilityD        = settings.ReadabilityD;
            DeltaDisplayDD      = settings.DeltaDisplayDD;
            DoorWay             = settings.DoorWay;
            ScalesPan           = settings.ScalesPan;
            Repeatability       = settings.Repeatability;

            // Copies element by element into this instance's own arrays, so the two objects do not
            // share array storage; casting 0 to 2 to TareGroup matches how the getters index the
            // arrays, and these writes raise no notification.
            for (int index=0;index<3;index++)
            {
                tareValue[index]          = settings.GetTareValue((TareGroup)index);
                minWeighValue[index]      = settings.GetMinWeighValue((TareGroup)index);
                tareDecimalPlaces[index]  = settings.GetTareDecimalPlaces((TareGroup)index);
                minWeightDecimalPlaces[index]=settings.GetMinWeightDecimalPlaces((TareGroup)index);
            }

            maximumCapacity = settings.MaximumCapacity;
            readabilityUnit = settings.ReadabilityUnit;
            RelativeErrorDP = settings.RelativeErrorDP;
            // Copied member by member into the existing object because MinWeighBalanceData has no
            // setter; the range type, capacities and repeatabilities copied here drive the
            // range-based Point4d and resolution calculations.
            MinWeighBalanceData.Manufacturer = settings.MinWeighBalanceData.Manufacturer;
            MinWeighBalanceData.MaxCapacity1 = settings.MinWeighBalanceData.MaxCapacity1;
            MinWeighBalanceData.Repeatability1 = settings.MinWeighBalanceData.Repeatability1;
            MinWeighBalanceData.MaxCapacity2 = settings.MinWeighBalanceData.MaxCapacity2;
            MinWeighBalanceData.Repeatability2 = settings.MinWeighBalanceData.Repeatability2;
            MinWeighBalanceData.RangeType = settings.MinWeighBalanceData.RangeType;
            MinWeighBalanceData.ModelName = settings.MinWeighBalanceData.ModelName;
        }

        /// <summary>
        /// Builds a new instance with the same OnLineMode and fills it with CopyFrom, so fields
        /// CopyFrom leaves out stay at their type defaults in the clone; Notes, for instance, is
        /// null.
        /// </summary>
        public MinWeighSettings Clone()
        {
            MinWeighSettings result = new MinWeighSettings(OnLineMode);
            result.CopyFrom(this);

            return result;
        }




        /// <summary>
        /// Scales 0.4 gram down by one power of ten per decimal place, in decimal so the division
        /// is exact, then converts to the Unit property: decimals 3 gives 0.0004 g. Zero or
        /// negative decimals leave 0.4 g. When Weight.ChangeToUnit returns false the method returns
        /// 0.
        /// </summary>
        public double GetPoint4dBasedOnDecimals(int decimals)
        {
            double result = 0.4;

            decimal d = (decimal)0.4;

            for (;decimals>0;decimals--)
                d /= 10;

            result = Convert.ToDouble(d);

            Weight w = new Weight(result, Unit.Gram);
            bool rresult = w.ChangeToUnit(Unit);
            if (rresult == true)
                return w.Value;

            return 0;
        }

        /// <summary>
        /// Same calculation as GetPoint4dBasedOnDecimals, with the decimal count taken from the
        /// group's minimum-weight decimal places; e.g. 4 places gives 0.00004 g before conversion.
        /// </summary>
        public double GetPoint4dBasedOnReadability(TareGroup tareGroup)
        {
            int decimalsReadability = GetMinWeightDecimalPlaces(tareGroup);

            double result = 0.4;

            decimal d = (decimal)0.4;

            for (; decimalsReadability > 0; decimalsReadability--)
                d /= 10;

            result = Convert.ToDouble(d);

            Weight w = new Weight(result, Unit.Gram);
            bool rresult = w.ChangeToUnit(Unit);
            if (rresult == true)
                return w.Value;

            return 0;
        }

        /// <summary>
        /// Picks a repeatability by range type, multiplies it by 0.4, converts the gram result to
        /// Unit, and both stores the outcome in Point4d and returns it. An unhandled range type
        /// leaves readability at 0, so the result is 0.
        /// </summary>
        public double GetPoint4dBasedOnRangeType(TareGroup tareGroup)
        {

            double readability = 0;
            switch (MinWeighBalanceData.RangeType)
            {
                case RangeType.SingleRange:
                    readability = (double)MinWeighBalanceData.Repeatability1;
                    break;

                case RangeType.DeltaRange:
                    readability = (double)MinWeighBalanceData.Repeatability2;
                    break;

                // A load of tare plus minimum weight above MaxCapacity2 uses Repeatability1,
                // otherwise Repeatability2: with MaxCapacity2 50, tare 45 and minimum weight 10
                // give 55, so Repeatability1 is used, while a load exactly equal to MaxCapacity2
                // uses Repeatability2.
                case RangeType.DualRange:
                    double tare = GetTareValue(tareGroup);
                    double minWeigh = GetMinWeighValue(tareGroup);

                    if (tare+minWeigh> (double)MinWeighBalanceData.MaxCapacity2)
                        readability = (double)MinWeighBalanceData.Repeatability1;
                    else
                        readability = (double)MinWeighBalanceData.Repeatability2;
                    break;

                default:
                    break;
            } // switch (MinWeighBalanceData.RangeType)

            // new decimal(4, 0, 0, false, 1) is 4 with one decimal place, i.e. 0.4, so a
            // repeatability of 0.0001 gives 0.00004; the product is formed in decimal and then
            // cast to double.
            Point4d = (double)((decimal)readability 
                * new decimal(4, 0, 0, false, 1) );

            Weight w = new Weight(Point4d, Unit.Gram);
            bool result = w.ChangeToUnit(Unit);
            // After the call Point4d holds either the converted value or 0, never the intermediate
            // gram value.
            if (result == true)
                return Point4d = w.Value;
            else
                return Point4d = 0;
        }

        /// <summary>
        /// Chooses the repeatability the same way as GetPoint4dBasedOnRangeType and returns
        /// Utilities.GetPrecision of it; here the load comes from TareValue1..3 and
        /// MinWeighValue1..3, and any group other than Tare1 or Tare2 uses the third pair. An
        /// unhandled range type returns 0.
        /// </summary>
        public int GetResolutionForTareAndMinWeight(TareGroup tareGroup)
        {
            switch (MinWeighBalanceData.RangeType)
            {
                case RangeType.SingleRange:
                    return Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability1);

                case RangeType.DeltaRange:
                    return Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability2);

                case RangeType.DualRange:
                    double total;

                    if (tareGroup == TareGroup.Tare1)
                        total = TareValue1 + MinWeighValue1;
                    else if (tareGroup == TareGroup.Tare2)
                        total = TareValue2 + MinWeighValue2;
                    else
                        total = TareValue3 + MinWeighValue3;

                    if (total > (double)MinWeighBalanceData.MaxCapacity2)
                        return Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability1);
                    else
                        return Utilities.GetPrecision((double)MinWeighBalanceData.Repeatability2);

                default:
                    break;
            } // switch (MinWeighBalanceData.RangeType)

            return 0;
        }





        /// <summary>
        /// Divides out the 0.4 factor, giving the selected repeatability in Unit: a Point4d of
        /// 0.00004 returns about 0.0001. It also updates Point4d, and a failed unit conversion
        /// returns 0.
        /// </summary>
        public decimal GetReadabilityBasedOnRange(TareGroup tareGroup)
        {
            double point4d = GetPoint4dBasedOnRangeType(tareGroup);
            return Convert.ToDecimal(point4d / 0.4);
        }

        /// <summary>
        /// Maps the ExpansionFactor index to a label: 0 is "1-s", 1 is "2-s", 2 (the Reset default)
        /// is "3-s", and any other value gives an empty string.
        /// </summary>
        public string GetExpansionFactorString(int nExpansionFactor)
        {
            string result = string.Empty;
            switch (nExpansionFactor)
            {
                case 0:
                    result = "1-s";
                    break;

                case 1:
                    result = "2-s";
                    break;

                case 2:
                    result = "3-s";
                    break;
            }

            return result;
        }

        private void AdjustFilterSelectionLotus()
        {
        }

        private void AdjustFilterSelectionAX_New()
        {
        }

        public void AdjustFilterSelection()
        {
            AdjustFilterSelectionAX_New();

            AdjustFilterSelectionLotus();
        }

        public int AsFoundAsLeft
        {
            get { return asFoundAsLeft; }
            set { SetPropertyValue("AsFoundAsLeft", ref asFoundAsLeft, value); }
        }

        public int TestType
        {
            get { return testType; }
            set { SetPropertyValue("TestType", ref testType, value); }
        }

        public int ExpansionFactor
        {
            get { return expansionFactor; }
            set { SetPropertyValue("ExpansionFactor", ref expansionFactor, value); }
        }

        public double RelativeError
        {
            get { return relativeError; }
            set { SetPropertyValue("RelativeError", ref relativeError, value); }
        }

        /// <summary>
        /// Plain auto property with no notification; CopyFrom copies it but Reset does not set it.
        /// </summary>
        public int RelativeErrorDP { get; set; }

        public int TestCycles
        {
            get { return testCycles; }
            set { SetPropertyValue("TestCycles", ref testCycles, value); }
        }

        public int NumberOfTares
        {
            get { return numberOfTares; }
            set { SetPropertyValue("NumberOfTares", ref numberOfTares, value); }
        }

        /// <summary>
        /// TareValue1..3 and MinWeighValue1..3 pass a ref to an array element into
        /// SetPropertyValue, so they share storage with GetTareValue, SetTareValue and the other
        /// group accessors.
        /// </summary>
        public double TareValue1
        {
            get { return tareValue[(int)TareGroup.Tare1]; }
            set { SetPropertyValue("TareValue1", ref tareValue[(int)TareGroup.Tare1], value); }
        }

        public double TareValue2
        {
            get { return tareValue[(int)TareGroup.Tare2]; }
            set { SetPropertyValue("TareValue2", ref tareValue[(int)TareGroup.Tare2], value); }
        }

        public double TareValue3
        {
            get { return tareValue[(int)TareGroup.Tare3]; }
            set { SetPropertyValue("TareValue3", ref tareValue[(int)TareGroup.Tare3], value); }
        }

        public double MinWeighValue1
        {
            get { return minWeighValue[(int)TareGroup.Tare1]; }
            set { SetPropertyValue("MinWeighValue1", ref minWeighValue[(int)TareGroup.Tare1], value); }
        }

        public double MinWeighValue2
        {
            get { return minWeighValue[(int)TareGroup.Tare2]; }
            set { SetPropertyValue("MinWeighValue2", ref minWeighValue[(int)TareGroup.Tare2], value); }
        }

        public double MinWeighValue3
        {
            get { return minWeighValue[(int)TareGroup.Tare3]; }
            set { SetPropertyValue("MinWeighValue3", ref minWeighValue[(int)TareGroup.Tare3], value); }
        }
        public DateTime ValidityTestDate
        {
            get { return validityTestDate; }
            set { SetPropertyValue("ValidityTestDate", ref validityTestDate, value); }
        }

        public DateTime ValidityExpiryDate
        {
            get { return validityExpiryDate; }
            set { SetPropertyValue("ValidityExpiryDate", ref validityExpiryDate, value); }
        }

        public bool QuantosAutoMode
        {
            get { return quantosAutoMode; }
            set { SetPropertyValue("QuantosAutoMode", ref quantosAutoMode, value); }
        }

        public double GetTareValue(TareGroup tareGroup)
        {
            return tareValue[(int)tareGroup];
        }

        /// <summary>
        /// Skips both the write and the notification when the value is unchanged by exact double
        /// comparison; it raises no TareValue1..3 notification.
        /// </summary>
        public void SetTareValue(TareGroup tareGroup, double value)
        {
            if (tareValue[(int)tareGroup] != value)
            {
                tareValue[(int)tareGroup] = value;
                // in testsettings, tab weighing only the approximate minWeight value is shown
                // however the actual minWeight value includes tareValue!
                // so we need to notify the user-gui that the ApproximateMinWeigh value has changed..
                NotifyPropertyChanged("MinWeighValue" + ((int)tareGroup + 1));
            }
        }

        public double GetMinWeighValue(TareGroup tareGroup)
        {
            return minWeighValue[(int)tareGroup];
        }

        /// <summary>
        /// Writes and notifies only on change, by exact double comparison, naming the same property
        /// the MinWeighValue setters use.
        /// </summary>
        public void SetMinWeighValue(TareGroup tareGroup, double value)
        {
            if (minWeighValue[(int)tareGroup] != value)
            {
                minWeighValue[(int)tareGroup] = value;
                // This notifies the matching MinWeighValue property (for example "MinWeighValue2"
                // for Tare2).
                NotifyPropertyChanged("MinWeighValue" + ((int)tareGroup + 1));
            }
        }

        /// <summary>
        /// Stores without a change check or notification; these counts feed GetDecimalPlaces and
        /// GetPoint4dBasedOnReadability.
        /// </summary>
        public void SetTareDecimalPlaces(int decimalPlaces, TareGroup tareGroup)
        {
            tareDecimalPlaces[(int)tareGroup] = decimalPlaces;
        }

        public int GetTareDecimalPlaces(TareGroup tareGroup)
        {
            return tareDecimalPlaces[(int)tareGroup];
        }

        public void SetMinWeightDecimalPlaces(int decimalPlaces, TareGroup tareGroup)
        {
            minWeightDecimalPlaces[(int)tareGroup] = decimalPlaces;
        }

        public int GetMinWeightDecimalPlaces(TareGroup tareGroup)
        {
            return minWeightDecimalPlaces[(int)tareGroup];
        }

        /// <summary>
        /// Returns the larger of the group's tare and minimum-weight decimal places: 3 and 4 give
        /// 4, and equal counts return the minimum-weight count, which is the same number.
        /// </summary>
        public int GetDecimalPlaces(TareGroup tareGroup)
        {
            if (tareDecimalPlaces[(int)tareGroup] > minWeightDecimalPlaces[(int)tareGroup])
                return tareDecimalPlaces[(int)tareGroup];
            else
                return minWeightDecimalPlaces[(int)tareGroup];
        }
    }
}
