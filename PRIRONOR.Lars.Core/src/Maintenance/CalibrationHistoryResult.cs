using System;
using System.Collections.Generic;
using System.Linq;
using PRIRONOR.DevicePackage.Kernel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// Contains calibration history results data retrieved by an activity.
    /// </summary>
    public class CalibrationHistoryResult : HistoryResult
    {
        protected List<string> items;
        /// <summary>
        /// A value of -1 means the inclination column has not been checked yet.
        /// </summary>
        private int inclinationStatusIndex;

        /// <summary>
        /// Method is the weight calibration's calibration method.
        /// </summary>
        public AdjustmentMethod Method
        {
            get
            {
                return (AdjustmentMethod)Enum.Parse(typeof(AdjustmentMethod), items[2]);
            }
        }

        /// <summary>
        /// Trigger is the weight calibration's calibration trigger.
        /// </summary>
        public AdjustmentTrigger Trigger
        {
            get
            {
                return (AdjustmentTrigger)Enum.Parse(typeof(AdjustmentTrigger), items[3]);
            }
        }

        /// <summary>
        /// DateTime is the administration history entry's date and time.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                CultureInfo culture;
                // A date that contains a dot is read in German format, any other date in US
                // format. Example: 31.12.2015 against 12/31/2015.
                if (items[4].Contains('.'))
                {
                    culture = new CultureInfo("de-DE");
                }
                else
                {
                    culture = new CultureInfo("en-US");
                }

                return DateTime.Parse(items[4] + " " + items[5], culture);
            }
        }

        /// <summary>
        /// Sensor1Temperature is the administration history entry's Sensor1 temperature.
        /// </summary>
        public double Sensor1Temperature
        {
            get
            {
                double tempResult = 0;
                // The device may write INF or -INF in the temperature fields; these are mapped
                // before the numeric parse is tried.
                if (IsInfinity(items[6], out tempResult))
                {
                    return tempResult;
                }
                else
                {
                    return Double.Parse(items[6], Utilities.NumberFormat);
                }
            }
        }

        /// <summary>
        /// Sensor2Temperature is the administration history entry's Sensor2 temperature.
        /// </summary>
        public double Sensor2Temperature
        {
            get
            {
                double tempResult = 0;
                if (IsInfinity(items[7], out tempResult))
                {
                    return tempResult;
                }
                else
                {
                    return Double.Parse(items[7], Utilities.NumberFormat);
                }
            }
        }

        /// <summary>
        /// ReferenceWeight is the weight calibration's reference calibration weight.
        /// </summary>
        public decimal ReferenceWeight
        {
            get
            {
                return Decimal.Parse(items[8], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// DeviationFactor is the administration history entry's deviation factor.
        /// </summary>
        public decimal DeviationFactor
        {
            get
            {
                return Decimal.Parse(items[9], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// WeighMode is the administration history entry's weighing mode.
        /// </summary>
        public WeighMode WeighMode
        {
            get
            {
                return (WeighMode)Enum.Parse(typeof(WeighMode), items[10]);
            }
        }

        /// <summary>
        /// WeighSpeed is the administration history entry's weighing speed.
        /// </summary>
        public WeighSpeed WeighSpeed
        {
            get
            {
                return (WeighSpeed)Enum.Parse(typeof(WeighSpeed), items[11]);
            }
        }

        /// <summary>
        /// ValueRelease is the administration history entry's value release setting.
        /// </summary>
        public ValueRelease ValueRelease
        {
            get
            {
                return (ValueRelease)Enum.Parse(typeof(ValueRelease), items[12]);
            }
        }

        /// <summary>
        /// AutoZero is the administration history entry's auto zero setting.
        /// </summary>
        public int AutoZero
        {
            get
            {
                return Int32.Parse(items[13]);
            }
        }

        /// <summary>
        /// RunningTimeSinceStartup is the administration history entry's operating time until startup.
        /// </summary>
        public long RunningTimeSinceStartup
        {
            get
            {
                return Int64.Parse(items[14]);
            }
        }

        /// <summary>
        /// JustificationID is the administration history entry's reason for change. This value is always 0 for a calibration history entry.
        /// </summary>
        public string JustificationID
        {
            get
            {
                // Quotes are kept by this parser, so they are removed here.
                return items[15].Replace("\"", string.Empty);
            }
        }

        /// <summary>
        /// JustificationID is the administration history entry's service technician identification (if one was supplied). 
        /// </summary>
        public string ServiceTechnician
        {
            get
            {
                return items[16].Replace("\"", string.Empty);
            }
        }

        /// <summary>
        /// LevelState specifies the inclinations status (level state) that was found at the point of the last calibration or adjustment.
        /// </summary>
        public LevelState LevelState
        {
            get
            {
                // Depends on the index that CheckInclinationParameter sets; before that check the
                // index is -1 and this throws.
                return (LevelState)Enum.Parse(typeof(LevelState), items[inclinationStatusIndex]);
            }
        }

        public bool HasInclinationState
        {
            get;
            set;
        }

        /// <summary>
        /// Parses an administration history entry
        /// </summary>
        /// <param name="entry">A string that contains raw data for an administration history entry.</param>
        /// <returns>True if the device parsed the history entry; false otherwise</returns>
        public virtual bool ParseHistoryEntry(string entry)
        {
            //Match list that splits the string at every whitespace that is not between " ".
            //With the calibration history this is important because the JustificationID and the
            //service technician can contain spaces which are converted into
            //underscores in the device's rawdata.
            //The actual case that the calibration history for MT-SICS devices sometimes contains separators like ; or .
            //can be handled with the same regex because the initial split isn't done by "," but " ".
            string regex = @"\s+(?!([^""]*""[^""]*"")*[^""]*""[^""]*$)";
            Regex reg = new Regex(regex);
            var Parameters = reg.Split(entry);
            int i = 0;
            items.Clear();
            for (i = 0; i < Parameters.Length; i++)
            {
                // Unlike the admin parser, the quotes are kept in the fields.
                items.Add(Parameters[i]);
            }
            return Parameters.Length > 0;
        }

        /// <summary>
        /// The method checks if inclination status has to be read from CalibrationData. If the value at the inclination status index can be parsed to int, HasInclinationState is set.
        /// Otherwise the Inclinometer column header is removed to avoid an empty column in the table in the overlay.
        /// </summary>
        private void CheckInclinationParameter()
        {
            // this was done for XP, if the GUI should be used for WXB the index will be 0 (Creteria BVA-Interface)
            if (HistoryMode == DeviceHistoryMode.ServiceCalibrationHistory)
            {
                // The service history has the technician field at 16, so the inclination status
                // comes one position later.
                inclinationStatusIndex = 17;
            }
            else if (HistoryMode == DeviceHistoryMode.UserCalibrationHistory)
            {
                inclinationStatusIndex = 16;
            }
            else
            {
                inclinationStatusIndex = 0;
            }

            // A short entry has no inclination state, so the column is removed.
            if (inclinationStatusIndex >= items.Count)
            {
                HasInclinationState = false;
                ColumnHeaders.Remove(HistoryColumnHeader.Inclinometer);
                return;
            }

            int temp;
            if (Int32.TryParse(items[inclinationStatusIndex], out temp))
            {
                HasInclinationState = true;
            }
            else
            {
                HasInclinationState = false;
            }

            // A column that was removed is never added back by this class.
            if (!HasInclinationState)
            {
                ColumnHeaders.Remove(HistoryColumnHeader.Inclinometer);
            }
        }

        public override void GoToNextHistoryEntry()
        {
            base.GoToNextHistoryEntry();
            if (HistoryEntryIndex >= 0 && HistoryEntryIndex < AllEntries.Count)
            {
                ParseHistoryEntry(HistoryEntry);
                // The check runs only once, on the first entry after an advance.
                if (inclinationStatusIndex < 0)
                {
                    // Inclination Status can only be checked if there is already data entered in the overlay table
                    // in the first execution. So it has to be done in the GoToNextHistoryEntry overload.
                    CheckInclinationParameter();
                }
            }
        }

        /// <summary>
        /// Checks if the input is either an infinity value, returns this and sets the output parameter appropriately (positive or negative infinity).
        /// </summary>
        /// <param name="input">The value that has to be checked for infinity.</param>
        /// <param name="output">The output value if input is an infinity value or null.</param>
        /// <returns>A bool value indicating whether the Input was a valid infinity value.</returns>
        private bool IsInfinity(string input, out double output)
        {
            if (input == "-INF")
            {
                output = Double.NegativeInfinity;
                return true;
            }
            else if (input == "INF")
            {
                output = Double.PositiveInfinity;
                return true;
            }
            else
            {
                output = 0;
                return false;
            }
        }

        public CalibrationHistoryResult(bool serviceCalibration)
            : base()
        {
            items = new List<string>();
            // The value -1 makes GoToNextHistoryEntry run the inclination check once.
            inclinationStatusIndex = -1;

            // This is the default header for the
            // calibration history in devices using
            // MT-SICS.
            ColumnHeaders.Add(HistoryColumnHeader.Method);
            ColumnHeaders.Add(HistoryColumnHeader.Trigger);
            ColumnHeaders.Add(HistoryColumnHeader.DateTime);
            ColumnHeaders.Add(HistoryColumnHeader.Temperature1);
            ColumnHeaders.Add(HistoryColumnHeader.Temperature2);
            ColumnHeaders.Add(HistoryColumnHeader.RefWeight);
            ColumnHeaders.Add(HistoryColumnHeader.DeviationFactor);
            ColumnHeaders.Add(HistoryColumnHeader.WeighMode);
            ColumnHeaders.Add(HistoryColumnHeader.Environment);
            ColumnHeaders.Add(HistoryColumnHeader.ValueRelease);
            ColumnHeaders.Add(HistoryColumnHeader.AutoZero);
            ColumnHeaders.Add(HistoryColumnHeader.RSP);
            ColumnHeaders.Add(HistoryColumnHeader.JustID);

            // The Inclinometer column is added by default and removed later if the first checked
            // entry has no numeric state.
            ColumnHeaders.Add(HistoryColumnHeader.Inclinometer);
            // Service Tech. is Default true because there is no chance to check at the beginning.
            if (serviceCalibration)
            {
                ColumnHeaders.Add(HistoryColumnHeader.ServiceTech);
            }
        }
    }
}
