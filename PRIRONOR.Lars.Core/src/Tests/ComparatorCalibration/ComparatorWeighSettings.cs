/*
 * Holds the current comparator weighing settings as bindable properties that raise PropertyChanged
 * when they change. PropertyChangedNotification supplies the shared setter: each property passes
 * its name and backing field to SetPropertyValue. SetPropertyValue assigns and notifies only on a
 * real change unless forced, and NotifyOnPropertyChanged can silence all events.
 * ComparatorWeighSettings adds Reset, which puts most settings into a not-set state, and CopyFrom
 * and Clone for duplicating settings. It also keeps a static, lazily built table that maps balance
 * family names to numeric codes, which GetFamilyCode reads.
 */
using System;
using System.ComponentModel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core.ArmService;

namespace PRIRONOR.Lars.Core.Tests.ComparatorCalibration
{
    /// <summary>
    /// Base class that gives derived settings a setter that checks for change and a PropertyChanged
    /// event that can be switched off.
    /// </summary>
    public class PropertyChangedNotification : INotifyPropertyChanged
    {
        /// <summary>
        /// While this is false, setters still store new values but raise no PropertyChanged, so
        /// bound views do not refresh until a later notification.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(false)]
        public bool NotifyOnPropertyChanged
        {
            get { return this.notifyOnPropertyChanged; }
            set { this.notifyOnPropertyChanged = value; }
        }

        /// <summary>
        /// Starts true, which matches the DefaultValue attribute on the property.
        /// </summary>
        private bool notifyOnPropertyChanged = true;

        /// <summary>
        /// Raised by NotifyPropertyChanged with the property name. It stays silent while
        /// NotifyOnPropertyChanged is false or no handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shorthand for the setter without forcing: the event fires only when the value actually
        /// differs.
        /// </summary>
        protected void SetPropertyValue<T>(string name, ref T backingField, T newValue)
        {
            this.SetPropertyValue<T>(name, ref backingField, newValue, false);
        }

        protected void SetPropertyValue<T>(string propertyName, ref T propertyField, T value, bool forceChangedEvent)
        {
            // object.Equals handles null on either side and compares strings by content, so
            // setting an equal string raises nothing. With forceChangedEvent true, the value is
            // written and the event raised even when nothing changed.
            if (!object.Equals(propertyField, value) || forceChangedEvent)
            {
                propertyField = value;
                // The field is written before the event, so handlers that read the property
                // already see the new value.
                this.NotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Lets derived code announce a change for a value that was written without its setter, for
        /// example a backing field assigned directly.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            this.NotifyPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.notifyOnPropertyChanged)
            {
                // The null check and the call use the same local copy of the delegate, so the
                // handler list cannot change between them.
                PropertyChangedEventHandler d = this.PropertyChanged;
                if (d != null)
                {
                    d(this, e);
                }
            }
        }
    }

    /// <summary>
    /// Pomocny objekt obsahujici aktualni stav nastaveni.
    /// </summary>
    [global::System.Serializable]
    public class ComparatorWeighSettings : PropertyChangedNotification
    {
        /// <summary>
        /// Only OnLineMode is set here. Every other field keeps its type default, such as null
        /// strings and zero numbers, until Reset or CopyFrom runs.
        /// </summary>
        public ComparatorWeighSettings(bool onLineMode)
        {
            this.OnLineMode = onLineMode;
        }

        /// <summary>
        /// Plain auto-property, so changing it raises no PropertyChanged.
        /// </summary>
        public bool OnLineMode { get; set; }

        public bool SettingsLocked
        {
            get { return this.settingsLocked; }
            set
            {
                // Each setter in this class follows this form. The literal name must match the
                // property name, or listeners receive the wrong name.
                SetPropertyValue<bool>("SettingsLocked", ref this.settingsLocked, value);
            }
        }
        private bool settingsLocked;

        /// <summary>
        /// Reset uses -1 to mark most integer settings as not chosen, while BalanceFamily and
        /// Readability go to 0 and Unit goes to null. TerminalType, TerminalSerial, BridgeType,
        /// BridgeSerial, AsFoundAsLeft, TestType, both dates, Device, OnLineMode and
        /// ComparatorBalanceData keep their current values.
        /// </summary>
        public void Reset()
        {
            SettingsLocked = false;

            this.Balance = String.Empty;
            this.Serial = String.Empty;
            this.Manufacturer = String.Empty;
            this.BalanceFamily = 0;
            this.Unit = null;
            this.WeighingMode = -1;
            this.Environment = -1;
            this.ValueRelease = -1;
            this.AutoZero = -1;
            this.InnerDraftShield = -1;
            this.ShelfDraftShield = -1;
            this.Readability = 0;
            this.WeighingProcess = -1;
            this.VibrationAdapter = -1;
            this.ASD = -1;
            this.ReadabilityFine = -1;
            this.IntegrationTime = -1;
            this.Range = -1;
            this.ReadabilityD = -1;
            this.DeltaDisplayDD = -1;
            this.DoorWay = -1;
            this.ScalesPan = -1;
            this.Repeatability = -1;
            this.ClassType = string.Empty;
            this.InstrumentType = string.Empty;
            // maximumCapacity, readabilityUnit and notes are written to their fields directly, so
            // these three changes raise no PropertyChanged even when the values differ.
            this.maximumCapacity = string.Empty;
            this.readabilityUnit = string.Empty;

            // Notes resets to the text NA rather than to an empty string.
            this.notes = "NA";
        }

        /// <summary>
        /// Values go through the public setters, so each value that differs raises its own
        /// PropertyChanged. The settings argument must not be null, because its members are read
        /// directly. Terminal and bridge fields, Notes, AsFoundAsLeft, TestType, the dates, Device
        /// and OnLineMode are not copied.
        /// </summary>
        public void CopyFrom(ComparatorWeighSettings settings)
        {
            // The source's field is read and written through this object's setter, so a different
            // lock state raises SettingsLocked.
            this.SettingsLocked = settings.settingsLocked;

            this.Balance = settings.Balance;
            this.Serial = settings.Serial;
            this.Manufacturer = settings.Manufacturer;
            this.BalanceFamily = settings.BalanceFamily;
            this.Unit = settings.Unit;
            this.WeighingMode = settings.WeighingMode;
            this.Environment = settings.Environment;
            this.ValueRelease = settings.ValueRelease;
            this.AutoZero = settings.AutoZero;
            this.InnerDraftShield = settings.InnerDraftShield;
            this.ShelfDraftShield = settings.ShelfDraftShield;
            this.Readability = settings.Readability;
            this.WeighingProcess = settings.WeighingProcess;
            this.VibrationAdapter = settings.VibrationAdapter;
            this.ASD = settings.ASD;
            this.ReadabilityFine = settings.ReadabilityFine;
            this.IntegrationTime = settings.IntegrationTime;
            this.Range = settings.Range;
            this.ReadabilityD = settings.ReadabilityD;
            this.DeltaDisplayDD = settings.DeltaDisplayDD;
            this.DoorWay = settings.DoorWay;
            this.ScalesPan = settings.ScalesPan;
            this.Repeatability = settings.Repeatability;
            this.ClassType = settings.classType;
            this.InstrumentType = settings.InstrumentType;
            // These two are assigned to the fields and skip change notification.
            this.maximumCapacity = settings.MaximumCapacity;
            this.readabilityUnit = settings.ReadabilityUnit;

            // The members of ComparatorBalanceData are copied one by one into this object's own
            // instance, so the two settings objects keep separate ComparatorBalanceData objects.
            this.ComparatorBalanceData.Manufacturer = settings.ComparatorBalanceData.Manufacturer;
            this.ComparatorBalanceData.MaxCapacity1 = settings.ComparatorBalanceData.MaxCapacity1;
            this.ComparatorBalanceData.Repeatability1 = settings.ComparatorBalanceData.Repeatability1;

            this.ComparatorBalanceData.MaxCapacity2 = settings.ComparatorBalanceData.MaxCapacity2;
            this.ComparatorBalanceData.Repeatability2 = settings.ComparatorBalanceData.Repeatability2;

            this.ComparatorBalanceData.RangeType = settings.ComparatorBalanceData.RangeType;

            this.ComparatorBalanceData.ModelName = settings.ComparatorBalanceData.ModelName;
        }

        public ComparatorWeighSettings Clone()
        {
            // OnLineMode goes through the constructor because CopyFrom does not copy it. Fields
            // that CopyFrom skips stay at their defaults in the clone; Notes, for example, is null
            // there.
            var clone = new ComparatorWeighSettings(this.OnLineMode);
            clone.CopyFrom(this);
            return clone;
        }

        /// <summary>
        /// Minimum masove zatizeni
        /// </summary>
        public ComparatorBalanceData ComparatorBalanceData
        {
            // The object is created along with the settings and never replaced. Callers edit it in
            // place, and changes to its members raise no PropertyChanged from this class.
            get
            {
                return this.minWeighBalanceData;
            }
        }
        private ComparatorBalanceData minWeighBalanceData = new ComparatorBalanceData();

        /// <summary>
        /// Typ vahy
        /// </summary>
        public string Balance
        {
            get { return this.balance; }
            set
            {
                SetPropertyValue<string>("Balance", ref this.balance, value);
            }
        }
        private string balance;

        /// <summary>
        /// Serial Number
        /// </summary>
        public string Serial
        {
            get { return this.serial; }
            set
            {
                SetPropertyValue<string>("Serial", ref this.serial, value);
            }
        }
        private string serial;

        /// <summary>
        /// Obchodni znacka vyrobce
        /// </summary>
        public string Manufacturer
        {
            get
            {
                return this.manufacturer;
            }
            set
            {
                SetPropertyValue<string>("Manufacturer", ref this.manufacturer, value);
            }
        }
        private string manufacturer;

        /// <summary>
        /// Typ displeje
        /// </summary>
        public string TerminalType
        {
            get
            {
                return this.terminalType;
            }
            set
            {
                SetPropertyValue<string>("TerminalType", ref this.terminalType, value);
            }
        }
        private string terminalType;

        /// <summary>
        /// Serial Number displeje
        /// </summary>
        public string TerminalSerial
        {
            get
            {
                return this.terminalSerial;
            }
            set
            {
                SetPropertyValue<string>("TerminalSerial", ref this.terminalSerial, value);
            }
        }
        private string terminalSerial;

        /// <summary>
        /// Typ mustku
        /// </summary>
        public string BridgeType
        {
            get
            {
                return this.bridgeType;
            }
            set
            {
                SetPropertyValue<string>("BridgeType", ref this.bridgeType, value);
            }
        }
        private string bridgeType;

        /// <summary>
        /// Serial Number mustku
        /// </summary>
        public string BridgeSerial
        {
            get
            {
                return this.bridgeSerial;
            }
            set
            {
                SetPropertyValue<string>("BridgeSerial", ref this.bridgeSerial, value);
            }
        }
        private string bridgeSerial;

        public string Notes
        {
            get
            {
                return this.notes;
            }
            set
            {
                SetPropertyValue<string>("Notes", ref this.notes, value);
            }
        }
        private string notes;

        /// <summary>
        /// Rodina vahy
        /// </summary>
        public int BalanceFamily
        {
            get
            {
                return this.balanceFamily;
            }
            set
            {
                SetPropertyValue<int>("BalanceFamily", ref this.balanceFamily, value);
            }
        }
        private int balanceFamily;

        /// <summary>
        /// Jednotka vahy
        /// </summary>
        public Unit Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                // A change is detected with object.Equals, so whether an event fires depends on
                // how Unit defines equality.
                SetPropertyValue<Unit>("Unit", ref this.unit, value);
            }
        }
        private Unit unit;

        /// <summary>
        /// Nase nastaveni vahovy mod
        /// </summary>
        public int WeighingMode
        {
            get
            {
                return this.weighingMode;
            }
            set
            {
                SetPropertyValue<int>("WeighingMode", ref this.weighingMode, value);
            }
        }
        private int weighingMode;

        /// <summary>
        /// Nase nastaveni okolni podminky
        /// </summary>
        public int Environment
        {
            get
            {
                return this.environment;
            }
            set
            {
                SetPropertyValue<int>("Environment", ref this.environment, value);
            }
        }
        private int environment;

        /// <summary>
        /// Nase nastaveni value release
        /// </summary>
        public int ValueRelease
        {
            get
            {
                return this.valueRelease;
            }
            set
            {
                SetPropertyValue<int>("ValueRelease", ref this.valueRelease, value);
            }
        }
        private int valueRelease;

        /// <summary>
        /// Nase nastaveni automatikou
        /// </summary>
        public int AutoZero
        {
            get
            {
                return this.autoZero;
            }
            set
            {
                SetPropertyValue<int>("AutoZero", ref this.autoZero, value);
            }
        }
        private int autoZero;

        /// <summary>
        /// Nase nastaveni vnitrniho prutokoveho stitu
        /// </summary>
        public int InnerDraftShield
        {
            get
            {
                return this.innerDraftShield;
            }
            set
            {
                SetPropertyValue<int>("InnerDraftShield", ref this.innerDraftShield, value);
            }
        }
        private int innerDraftShield;

        /// <summary>
        /// Nase nastaveni shelf
        /// </summary>
        public int ShelfDraftShield
        {
            get
            {
                return this.shelfDraftShield;
            }
            set
            {
                SetPropertyValue<int>("ShelfDraftShield", ref this.shelfDraftShield, value);
            }
        }
        private int shelfDraftShield;

        /// <summary>
        /// Citlivost
        /// </summary>
        public int Readability
        {
            get
            {
                return this.readability;
            }
            set
            {
                SetPropertyValue<int>("Readability", ref this.readability, value);
            }
        }
        private int readability;

        /// <summary>
        /// Postup vazeni
        /// </summary>
        public int WeighingProcess
        {
            get
            {
                return this.weighinProcess;
            }
            set
            {
                SetPropertyValue<int>("WeighingProcess", ref this.weighinProcess, value);
            }
        }
        private int weighinProcess;

        /// <summary>
        /// Nastaveni vibracniho adaptéru.
        /// </summary>
        public int VibrationAdapter
        {
            get
            {
                return this.vibrationAdapter;
            }
            set
            {
                SetPropertyValue<int>("VibrationAdapter", ref this.vibrationAdapter, value);
            }
        }
        private int vibrationAdapter;

        /// <summary>
        /// Nastaveni ASD
        /// </summary>
        public int ASD
        {
            get
            {
                return this.asd;
            }
            set
            {
                SetPropertyValue<int>("ASD", ref this.asd, value);
            }
        }
        private int asd;

        /// <summary>
        /// Citlivost jemnaka
        /// </summary>
        public int ReadabilityFine
        {
            get
            {
                return this.readabilityFine;
            }
            set
            {
                SetPropertyValue<int>("ReadabilityFine", ref this.readabilityFine, value);
            }
        }
        private int readabilityFine;

        /// <summary>
        /// Integracni cas
        /// </summary>
        public int IntegrationTime
        {
            get
            {
                return this.integrationTime;
            }
            set
            {
                SetPropertyValue<int>("IntegrationTime", ref this.integrationTime, value);
            }
        }
        private int integrationTime;

        /// <summary>
        /// Nase nastaveni ranges
        /// </summary>
        public int Range
        {
            get
            {
                return this.range;
            }
            set
            {
                SetPropertyValue<int>("Range", ref this.range, value);
            }
        }
        private int range;

        /// <summary>
        /// Nase nastaveni Reabability_D
        /// </summary>
        public int ReadabilityD
        {
            get
            {
                return this.readabilityD;
            }
            set
            {
                SetPropertyValue<int>("ReadabilityD", ref this.readabilityD, value);
            }
        }
        private int readabilityD;

        /// <summary>
        /// Nastaveni delta display
        /// </summary>
        public int DeltaDisplayDD
        {
            get
            {
                return this.deltaDisplayDD;
            }
            set
            {
                SetPropertyValue<int>("DeltaDisplayDD", ref this.deltaDisplayDD, value);
            }
        }
        private int deltaDisplayDD;

        /// <summary>
        /// Nase nastaveni DoorWay
        /// </summary>
        public int DoorWay
        {
            get
            {
                return this.doorWay;
            }
            set
            {
                SetPropertyValue<int>("DoorWay", ref this.doorWay, value);
            }
        }
        private int doorWay;

        /// <summary>
        /// Nase nastaveni ScalesPan
        /// </summary>
        public int ScalesPan
        {
            get
            {
                return this.scalesPan;
            }
            set
            {
                SetPropertyValue<int>("ScalesPan", ref this.scalesPan, value);
            }
        }
        private int scalesPan;

        /// <summary>
        /// Repeatability
        /// </summary>
        public int Repeatability
        {
            get
            {
                return this.repeatability;
            }
            set
            {
                SetPropertyValue<int>("Repeatability", ref this.repeatability, value);
            }
        }
        private int repeatability;

        /// <summary>
        /// Typ vahy
        /// </summary>
        public string ClassType
        {
            get { return this.classType; }
            set
            {
                SetPropertyValue<string>("ClassType", ref this.classType, value);
            }
        }
        private string classType;

        /// <summary>
        /// Typ vahy
        /// </summary>
        public string InstrumentType
        {
            get
            {
                return this.instrumentType;
            }
            set
            {
                SetPropertyValue<string>("InstrumentType", ref this.instrumentType, value);
            }
        }
        private string instrumentType;

        /// <summary>
        /// Dictionary containing balance family with corresponding family codes.
        /// </summary>
        protected static System.Collections.Generic.Dictionary<string, int> familyCode;

        /// <summary>
        /// Creates dictionary which holds balance family with corresponding family codes.
        /// </summary>
        protected static void CreateFamilyCodeDictionary()
        {
            // Keys must stay distinct, because Dictionary.Add throws ArgumentException on a
            // duplicate key.
            familyCode = new System.Collections.Generic.Dictionary<string, int>();
            // family codes copied from MinifiedWSLWebService, class init_config_table_1_4, function FillFamCodeMap().
            familyCode.Add("AX SW-Vers >= 2.0", 30);
            familyCode.Add("AT/PRIRONOR/UMT", 40);
            familyCode.Add("AJ/PJ", 46);
            familyCode.Add("AB/PB", 66);
            familyCode.Add("AE", 48);
            familyCode.Add("AM/PM", 45);
            familyCode.Add("AB-S/PB-S", 60);
            familyCode.Add("AG/PG-S", 50);
            familyCode.Add("PR/SR", 55);
            familyCode.Add("MP/MS/ML", 65);
            familyCode.Add("XS/XP Analytical", 10);
            familyCode.Add("XS/XP Precision", 15);
            // Any type maps to 90, the same code GetFamilyCode falls back to for unknown names.
            familyCode.Add("Any type", 90);
        }

        /// <summary>
        /// Gets dictionary which holds balance family with corresponding family codes.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, int> FamilyCode
        {
            get
            {
                // A null field means the table has not been built yet. Once built, the same
                // instance is returned on every read, so any change a caller makes to it affects
                // all later lookups.
                if (familyCode == null)
                {
                    CreateFamilyCodeDictionary();
                }
                return familyCode;
            }
        }

        /// <summary>
        /// Gets family code based on balance family.
        /// </summary>
        /// <param name="balanceFamily">Balance family.</param>
        /// <returns>Family code.</returns>
        public static int GetFamilyCode(string balanceFamily)
        {
            // TryGetValue leaves 0 when the name is missing, and 0 is then replaced by 90. For
            // example, AE gives 48 and an unknown name gives 90. A null name makes TryGetValue
            // throw ArgumentNullException.
            int familyCode = 0;
            FamilyCode.TryGetValue(balanceFamily, out familyCode);
            if (familyCode == 0)
            {
                familyCode = 90;
            }
            return familyCode;
        }

        /// <summary>
        /// Maximum Load of the Weighing Instrument
        /// </summary>
        public string MaximumCapacity
        {
            get { return maximumCapacity; }
            set { SetPropertyValue<string>("MaximumCapacity", ref maximumCapacity, value); }
        }
        private string maximumCapacity;

        public string ReadabilityUnit
        {
            get { return readabilityUnit; }
            set { SetPropertyValue<string>("ReadabilityUnit", ref readabilityUnit, value); }
        }
        private string readabilityUnit;

        /// <summary>
        /// Device
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// As Found/As Left
        /// </summary>
        public int AsFoundAsLeft
        {
            get
            {
                return this.asFoundAsLeft;
            }
            set
            {
                SetPropertyValue<int>("AsFoundAsLeft", ref this.asFoundAsLeft, value);
            }
        }
        private int asFoundAsLeft;

        /// <summary>
        /// Typ noremi test
        /// </summary>
        public int TestType
        {
            get
            {
                return this.testType;
            }
            set
            {
                SetPropertyValue<int>("TestType", ref this.testType, value);
            }
        }
        private int testType;

        private double minWeigh3;

        /// <summary>
        /// Validity Test Date
        /// </summary>
        public DateTime ValidityTestDate
        {
            get
            {
                return this.validityTestDate;
            }
            set
            {
                // DateTime compares by value, so setting the same date again raises no event.
                SetPropertyValue<DateTime>("ValidityTestDate", ref this.validityTestDate, value);
            }
        }
        private DateTime validityTestDate;

        /// <summary>
        /// Validity Expiry Date
        /// </summary>
        public DateTime ValidityExpiryDate
        {
            get
            {
                return this.validityExpiryDate;
            }
            set
            {
                SetPropertyValue<DateTime>("ValidityExpiryDate", ref this.validityExpiryDate, value);
            }
        }
        private DateTime validityExpiryDate;



        /// <summary>
        /// Runs the AX_New adjustment first and the Lotus adjustment second.
        /// </summary>
        public void AdjustFilterSelection()
        {
           AdjustFilterSelectionAX_New();
           AdjustFilterSelectionLotus();
        }

        private void AdjustFilterSelectionLotus()
        {
        }

        private void AdjustFilterSelectionAX_New()
        {
        }
    }
}
