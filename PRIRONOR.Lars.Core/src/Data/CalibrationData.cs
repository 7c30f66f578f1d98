using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data
{
    /// <summary>
    /// Object that represents the data related to one Calibration in the device.
    /// </summary>
    public class CalibrationData
    {
        #region Private members

        private int calibrationID;
        private CalibrationType calibrationType;
        private string certificateID;
        private string description;
        private DateTime calibrationDate;
        private DateTime nextCalibrationDate;
        private double calibrationOffset;
        private double calibrationSlope;
        private Validity validity;
        private WeighingSettings weighingSettings;
        /// <summary>
        /// List which carries all tolerance profile IDs which are linked to this calibration. (TSM Reference Number-List)
        /// </summary>
        private List<int> listLinkedToleranceProfiles;

        #endregion

        #region Contructors


        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public CalibrationData()
        {
            calibrationID = 0;
            calibrationType = CalibrationType.StaticCalibrationByPelnoTro;
            certificateID = String.Empty;
            description = String.Empty;
            // Both dates default to the moment of construction, not to an unset value.
            calibrationDate = DateTime.Now;
            nextCalibrationDate = DateTime.Now;
            calibrationOffset = 0;
            calibrationSlope = 0;
            validity = Validity.Valid;
            weighingSettings = new WeighingSettings();
            listLinkedToleranceProfiles = new List<int>();
        }

        /// <summary>
        /// Expects a split device response with at least 16 items, fields starting at index 2; a
        /// shorter or malformed reply throws from the indexer or Parse.
        /// </summary>
        public CalibrationData(ResponseItems items)
        {
            calibrationID = Int32.Parse(items[2].Item);
            // The integer is cast without a range check, so an unknown code becomes an undefined
            // enum value instead of an error.
            calibrationType = (CalibrationType)Int32.Parse(items[3].Item);
            // Quoted text fields have surrounding double quotes removed, e.g. "ABC" becomes ABC.
            certificateID = items[4].Item.Trim(new char[] {'"'});
            description = items[5].Item.Trim(new char[] { '"' });
            // Dates parse with the current culture, while the numbers below use
            // Utilities.NumberFormat.
            calibrationDate = DateTime.Parse(items[6].Item);
            nextCalibrationDate = DateTime.Parse(items[7].Item);
            calibrationOffset = Double.Parse(items[8].Item, Utilities.NumberFormat);
            calibrationSlope = Double.Parse(items[9].Item, Utilities.NumberFormat);
            validity = (Validity)Int32.Parse(items[10].Item);
            weighingSettings = new WeighingSettings();
            weighingSettings.WeighingMode = (WeighingMode)Int32.Parse(items[11].Item);
            weighingSettings.WeighingEnvironment = (WeighingEnvironment)Int32.Parse(items[12].Item);
            weighingSettings.ValueRelease = (ValueRelease)Int32.Parse(items[13].Item);
            weighingSettings.AutoZero = (AutoZero)Int32.Parse(items[14].Item);
            weighingSettings.Readability = (Readability)Int32.Parse(items[15].Item);
            // Linked tolerance profiles are not part of the response and start empty.
            listLinkedToleranceProfiles = new List<int>();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the calibration id. The calibration id can be altered during 
        /// balance or software update. It is not suggested to use it as an unique identifier.
        /// </summary>
        public int CalibrationID
        {
            get { return calibrationID; }
            set { calibrationID = value; }
        }

        /// <summary>
        /// Gets or sets the calibration type. 
        /// </summary>
        public CalibrationType CalibrationType
        {
            get { return calibrationType; }
            set { calibrationType = value; }
        }

        /// <summary>
        /// Gets or sets the calibration certificate ID.
        /// </summary>
        public string CertificateID
        {
            get { return certificateID; }
            set { certificateID = value; }
        }

        /// <summary>
        /// Gets or sets the description of the calibration.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the calibration date.
        /// </summary>
        public DateTime CalibrationDate
        {
            get { return calibrationDate; }
            set { calibrationDate = value; }
        }

        /// <summary>
        /// Gets or sets the date of the next calibration.
        /// </summary>
        public DateTime NextCalibrationDate
        {
            get { return nextCalibrationDate; }
            set { nextCalibrationDate = value; }
        }

        
        /// <summary>
        /// Gets or sets the difference between the expected measured load.
        /// </summary>
        public double CalibrationOffset
        {
            get { return calibrationOffset; }
            set { calibrationOffset = value; }
        }

        /// <summary>
        /// Gets or sets the DAC error value
        /// </summary>
        public double CalibrationSlope
        {
            get { return calibrationSlope; }
            set { calibrationSlope = value; }
        }

        /// <summary>
        /// Gets the validity of the calibration. The Cal.System.Validity is always set to OK (calculated by the Firefox or Vulkan host)
        /// </summary>
        public Validity Validity
        {
            get { return validity; }
            set { validity = value; }
        }

        /// <summary>
        /// Gets or sets the weighing settings attached to a calibration.
        /// The setting is a copy of the desired value to avoid an unexpected change in the underlying object.
        /// </summary>
        public WeighingSettings WeighingSettings
        {
            get { return weighingSettings; }
            // Stores a copy made from the assigned settings, so later changes by the caller do not
            // reach this object; the getter returns the stored instance itself.
            set { weighingSettings = new WeighingSettings(value); }
        }

        /// <summary>
        /// Gets or sets all  tolerance profile IDs linked to this calibration (TSM Reference Number-List)
        /// </summary>
        public List<int> ListLinkedToleranceProfiles
        {
            get { return listLinkedToleranceProfiles; }
            // Unlike WeighingSettings, the list is stored by reference, and null can be assigned.
            set { listLinkedToleranceProfiles = value; }

        }

        #endregion
    }
}
