using System;
using System.Text.RegularExpressions;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// Contains calibration results data retrieved by an activity for devices and platforms that use Xpressions commands.
    /// </summary>
    public class CalibrationHistoryXpCommandResult : CalibrationHistoryResult
    {
        public RainbowAdjustmentType Type
        {
            get
            {
                return (RainbowAdjustmentType)Enum.Parse(typeof(RainbowAdjustmentType), items[2]);
            }
        }

        public CalibrationHistoryXpCommandResult(bool serviceCalibration)
            : base(serviceCalibration)
        {
        }
        /// <summary>
        /// Parses an XP X command (XPCalibrationHistory) administration history entry, which has an additional date code (YYYYMMDD).
        /// </summary>
        public override bool ParseHistoryEntry(string entry)
        {
            // Same quote-aware split as the base class, then the separate date and time fields are
            // merged.
            string regex = @"\s+(?!([^""]*""[^""]*"")*[^""]*""[^""]*$)";
            Regex reg = new Regex(regex);
            var parameters = reg.Split(entry);

            //using string.Empty avoids return NULL,which is not handled by the frontend.
            string year = string.Empty;
            string month = string.Empty;
            string day = string.Empty;
            string hours = string.Empty;
            string mins = string.Empty;
            string secs = string.Empty;

            int i = 0;
            items.Clear();
            for (i = 0; i < parameters.Length; i++)
            {
                switch (i)
                {
                    // Day and month are only buffered here; the year field adds the merged date.
                    // Example: 05 03 2016 gives 2016.05.03.
                    case 5: //DD
                        day = parameters[i];
                        break;
                    case 6: //MM
                        month = parameters[i];
                        break;
                    case 7: //YYYY
                        year = parameters[i];
                        // A date written this way contains dots, so the base DateTime getter reads
                        // it with German culture.
                        items.Add(year + "." + month + "." + day);
                        break;
                    case 8: //HH
                        hours = parameters[i];
                        break;
                    case 9: //MM
                        mins = parameters[i];
                        break;

                    case 10: //SS
                        secs = parameters[i];
                        // Hour, minute and second are merged into one field, so the later
                        // positions match the base class layout.
                        items.Add(hours + ":" + mins + ":" + secs);
                        break;
                    default:
                        // Field 3 is dropped, which moves every later field one position earlier.
                        if (i != 3)
                        {
                            items.Add(parameters[i]);
                        }
                        break;
                }
            }

            // Returns true for as few as three fields, even though the merged date and time need
            // eleven.
            return parameters.Length > 2;
        }
    }

}
