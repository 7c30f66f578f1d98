/*
 * Splits one calibration history line on whitespace outside double quotes and refills the
 * inherited items list with its fields. Fields 0–3 and any after 10 are kept as they are, field 4
 * is dropped, fields 5–7 become one year.day.month item and fields 8–10 become one
 * hour:minute:second item.
 */
using System;
using System.Text.RegularExpressions;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class FireFoxCalibrationHistoryResult : CalibrationHistoryResult
    {
        public FireFoxCalibrationHistoryResult(bool serviceCalibration)
            : base(serviceCalibration)
        { }

        public override bool ParseHistoryEntry(string entry)
        {
            // A whitespace run is split only when an even number of quotes follows it to the end
            // of the line, so runs inside a quoted section stay put.
            string regexPattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";  // ignore whitespaces inside quotes
            Regex elementSplitter = new Regex(regexPattern);
            String[] elements = elementSplitter.Split(entry);

            string date = string.Empty;
            string month = string.Empty;
            string hour = string.Empty;
            string minute = string.Empty;
            string second = string.Empty;
            string year = string.Empty;

            // Clearing first means the list holds only this entry's fields.
            items.Clear();
            for (int i = 0; i < elements.Length; i++)
                switch (i)
                {
                    case 5: // parse month
                        month = elements[i];
                        break;
                    case 6: // parse day
                        date = elements[i];
                        break;
                    case 7: // parse year and build up date string
                        year = elements[i];
                        // Elements M, D, Y at positions 5–7 give the item "Y.D.M".
                        items.Add(year + '.' + date + '.' + month);
                        break;
                    case 8: // parse hour
                        hour = elements[i];
                        break;
                    case 9: // parse minute
                        minute = elements[i];
                        break;
                    case 10: // parse seconds
                        second = elements[i];
                        // build up time string
                        items.Add(hour + ':' + minute + ':' + second);
                        break;
                    default:
                        if (i != 4)
                            items.Add(elements[i]);
                        break;
                }
            // Success means three or more elements, even if the date and time fields were absent.
            return elements.Length > 2;
        }

    }
}
