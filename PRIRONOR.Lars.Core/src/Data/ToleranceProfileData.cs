/*
 * Holds a tolerance profile and its weighing settings, filled from defaults or from a device
 * response read by fixed item positions. ToleranceProfileData owns one WeighingSettings instance.
 * The constructors create it, and the property setter stores a copy of whatever is assigned. The
 * getter hands out the live instance, so changes made through it reach the profile.
 * WeighingSettings can be built from defaults, raw integers, another instance or a command result,
 * and its enum fields take any integer without validation.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// toleranceData parameter class
    /// </summary>
    public class ToleranceProfileData
    {
        #region private members
        private int profileId;
        private string name;
        private int calibrationID;
        private bool isDefault;
        private uint units;
        private WeighingSettings weighingSettings;
        /// <summary>
        /// Neither constructor sets this field, so it stays false until a caller assigns
        /// HasMinWeigh.
        /// </summary>
        private bool hasMinWeigh;
        #endregion

        /// <summary>
        /// default constructor
        /// </summary>
        public ToleranceProfileData()
        {
            this.profileId = 0;
            this.name = string.Empty;
            this.calibrationID = 0;
            this.isDefault = false;
            // The default constructor starts Units at this fixed value; the response constructor
            // reads it from item 6 instead.
            this.units = 471859199;
            // The settings start at the defaults of the parameterless WeighingSettings
            // constructor.
            this.weighingSettings = new WeighingSettings();
        }

        /// <summary>
        /// constructor for response items
        /// </summary>
        /// <param name="items"></param>
        public ToleranceProfileData(ResponseItems items)
        {
            // Items 2 to 11 are read in order. int.Parse and uint.Parse throw on malformed text,
            // so a bad response aborts construction.
            this.profileId = int.Parse(items[2].Item);
            // The name arrives quoted, and the quotes are stripped from both ends.
            this.name = items[3].Item.Trim('\"');
            this.calibrationID = int.Parse(items[4].Item);
            // Only the exact text "1" marks the default profile; "0" or any other text gives
            // false.
            this.isDefault = items[5].Item == "1";
            this.units = uint.Parse(items[6].Item);
            this.weighingSettings = new WeighingSettings();
            // Each integer is cast straight to its enum, so an undefined number is stored as it
            // is, without an error.
            this.weighingSettings.WeighingMode = (WeighingMode)int.Parse(items[7].Item);
            this.weighingSettings.WeighingEnvironment = (WeighingEnvironment)int.Parse(items[8].Item);
            this.weighingSettings.ValueRelease = (ValueRelease)int.Parse(items[9].Item);
            this.weighingSettings.AutoZero = (AutoZero)int.Parse(items[10].Item);
            this.weighingSettings.Readability = (Readability)int.Parse(items[11].Item);
        }

        /// <summary>
        /// profile id
        /// </summary>
        public int ProfileID
        {
            get { return this.profileId; }
            set { this.profileId = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// calibration id
        /// </summary>
        public int CalibrationID
        {
            get { return this.calibrationID; }
            set { this.calibrationID = value; }
        }

        /// <summary>
        /// is default
        /// </summary>
        public bool IsDefault
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        /// <summary>
        /// units
        /// </summary>
        public uint Units
        {
            get { return this.units; }
            set { this.units = value; }
        }

        /// <summary>
        /// WeighingSettings
        /// </summary>
        public WeighingSettings WeighingSettings
        {
            get { return this.weighingSettings; }
            // Stores a copy, so later changes to the caller's object do not reach this profile.
            // Assigning null throws NullReferenceException inside the copy constructor.
            set { this.weighingSettings = new WeighingSettings(value); }
        }

        public bool HasMinWeigh
        {
            get { return hasMinWeigh; }
            set { hasMinWeigh = value; }
        }
    }
    /// <summary>
    /// WeightSettings parameter class
    /// </summary>
    public class WeighingSettings
    {
        private WeighingMode weighingMode;
        private WeighingEnvironment weighingEnvironment;
        private ValueRelease valueRelease;
        private AutoZero autoZero;
        private Readability readability;

        /// <summary>
        /// default constructor
        /// </summary>
        public WeighingSettings()
        {
            // These defaults apply only here, because the other constructors do not call this one.
            this.weighingMode = WeighingMode.Universal;
            this.weighingEnvironment = WeighingEnvironment.Stable;
            this.valueRelease = ValueRelease.VeryFast;
            this.autoZero = AutoZero.Off;
            this.readability = Readability.d1;
        }

        /// <summary>
        /// The arguments are cast to the enums in the order mode, environment, release, auto zero,
        /// readability, with no range check.
        /// </summary>
        public WeighingSettings(int inWeighingMode, int inWeighingEnvironment, int inValueRelease, 
            int inAutoZero, int inReadabilty)
        {
            this.weighingMode = (WeighingMode)inWeighingMode;
            this.weighingEnvironment = (WeighingEnvironment)inWeighingEnvironment;
            this.valueRelease = (ValueRelease)inValueRelease;
            this.autoZero = (AutoZero)inAutoZero;
            this.readability = (Readability)inReadabilty;
        }

        /// <summary>
        /// Field-by-field copy; a null argument throws NullReferenceException.
        /// </summary>
        public WeighingSettings(WeighingSettings inWeighingSettings)
        {
            this.weighingMode = inWeighingSettings.WeighingMode;
            this.weighingEnvironment = inWeighingSettings.WeighingEnvironment;
            this.valueRelease = inWeighingSettings.ValueRelease;
            this.autoZero = inWeighingSettings.AutoZero;
            this.readability = inWeighingSettings.Readability;
        }
        /// <summary>
        /// constructor for command result
        /// </summary>
        /// <param name="inCommandResult"></param>
        public WeighingSettings(CommandResult inCommandResult)
        {
            // Only the two weighing-settings commands with a successful status fill the fields.
            // Any other ID or status leaves every field at its enum's zero value, not at the
            // defaults of the parameterless constructor.
            if (inCommandResult.ID == (int)CommandID.GetServiceWeighingSettings ||
                inCommandResult.ID == (int)CommandID.GetServiceWeighingSettingsXM1084)
            {
                if (inCommandResult.Status == ResponseStatus.Success)
                {
                    // Values start at item 2, in the same order as in the profile response.
                    this.weighingMode = (WeighingMode)int.Parse(inCommandResult.Items[2].Item);
                    this.weighingEnvironment = (WeighingEnvironment)int.Parse(inCommandResult.Items[3].Item);
                    this.valueRelease = (ValueRelease)int.Parse(inCommandResult.Items[4].Item);
                    this.autoZero = (AutoZero)int.Parse(inCommandResult.Items[5].Item);
                    // Only the GetServiceWeighingSettings reply is read for readability at item 6;
                    // the XM1084 variant gets d1 instead.
                    if (inCommandResult.ID == (int)CommandID.GetServiceWeighingSettings)
                        this.readability = (Readability)int.Parse(inCommandResult.Items[6].Item);
                    else
                        readability = Readability.d1;
                }
            }
        }

        /// <summary>
        /// weigh mode
        /// </summary>
        public WeighingMode WeighingMode
        {
            get { return this.weighingMode; }
            set { this.weighingMode = value; }
        }

        /// <summary>
        /// weighing environment
        /// </summary>
        public WeighingEnvironment WeighingEnvironment
        {
            get { return this.weighingEnvironment; }
            set { this.weighingEnvironment = value; }
        }

        /// <summary>
        /// release value
        /// </summary>
        public ValueRelease ValueRelease
        {
            get { return this.valueRelease; }
            set { this.valueRelease = value; }
        }

        /// <summary>
        /// auto zero
        /// </summary>
        public AutoZero AutoZero
        {
            get { return this.autoZero; }
            set { this.autoZero = value; }
        }

        /// <summary>
        /// readability
        /// </summary>
        public Readability Readability
        {
            get { return this.readability; }
            set { this.readability = value; }
        }
    }
}
