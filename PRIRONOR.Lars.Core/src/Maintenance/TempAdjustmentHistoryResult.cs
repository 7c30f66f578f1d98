/*
 * Turns one temperature-adjustment history line into a fixed list of fields that typed properties
 * read by position. ParseHistoryEntry splits the line on whitespace outside double quotes. It
 * merges three date tokens and three time tokens into one date field and one time field, and drops
 * some token positions. The second constructor feeds each raw row through HistoryEntry and
 * GoToNextHistoryEntry, which parses each row in turn. The getters parse on every read and throw
 * when a field is missing or malformed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// A class containing the result data of the activity GetTempAdjustmentHistory.
    /// </summary>
    public sealed class TempAdjustmentHistoryResult : HistoryResult
    {
        /// <summary>
        /// Field layout after parsing: 0–1 first two tokens, 2 date, 3 time, 4–7 targets and times,
        /// 8–11 measurement points, 12 user name, then any tokens after index 22.
        /// </summary>
        private List<string> items;

        /// <summary>
        /// Initializes a new instance of the TempAdjustmentHistoryResult.
        /// </summary>
        public TempAdjustmentHistoryResult() : base()
        {
            items = new List<string>();
            this.ColumnHeaders.Add (HistoryColumnHeader.Date);
            this.ColumnHeaders.Add (HistoryColumnHeader.Time);
            this.ColumnHeaders.Add (HistoryColumnHeader.Target1);
            this.ColumnHeaders.Add (HistoryColumnHeader.Time1);
            this.ColumnHeaders.Add (HistoryColumnHeader.Target2);
            this.ColumnHeaders.Add (HistoryColumnHeader.Time2);
            this.ColumnHeaders.Add (HistoryColumnHeader.MP1);
            this.ColumnHeaders.Add (HistoryColumnHeader.MP2);
            this.ColumnHeaders.Add (HistoryColumnHeader.MP3);
            this.ColumnHeaders.Add (HistoryColumnHeader.MP4);
            this.ColumnHeaders.Add (HistoryColumnHeader.UserName);
        }

        public TempAdjustmentHistoryResult (DeviceHistoryMode mode, List<string> rawDataList) : this ()           
        {
            this.HistoryMode = mode;
            // Each row is set as the current entry and parsed in turn, so items ends up holding
            // the fields of the last row parsed.
            foreach (string row in rawDataList)
            {
                HistoryEntry = row;
                GoToNextHistoryEntry();
            }
        }


        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date
        {
            get
            {
                CultureInfo format;
                // items[2] is built with dots whenever the line had at least six tokens, so de-DE
                // is taken in that case; with fewer tokens items[2] does not exist and the indexer
                // throws.
                if (items[2].Contains('.'))
                {
                    format = new CultureInfo("de-DE");
                }
                else
                {
                    format = new CultureInfo("en-US");
                }
                return DateTime.Parse(items[2], format);
            }
        }

        /// <summary>
        /// Gets the time.
        /// </summary>
        /// <value>The time.</value>
        public DateTime Time
        {
            get
            {
                // Parsed with the current culture; because the string holds only a time, the date
                // part of the result is the current date.
                return DateTime.Parse(items[3]);
            }
        }

        /// <summary>
        /// Gets Target 1.
        /// </summary>
        /// <value>Target 1.</value>
        public int Target1
        {
            get
            {
                // Target1 is raw token 9. The int and double getters parse with
                // Utilities.NumberFormat and throw if the text is not a number.
                return int.Parse(items[4], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets time 1.
        /// </summary>
        /// <value>time 1.</value>
        public int Time1
        {
            get
            {
                return int.Parse(items[5], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets Target 2.
        /// </summary>
        /// <value>Target 2.</value>
        public int Target2
        {
            get
            {
                return int.Parse(items[6], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets time 2.
        /// </summary>
        /// <value>time 2.</value>
        public int Time2
        {
            get
            {
                return int.Parse(items[7], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets the measurement point 1.
        /// </summary>
        /// <value>The M p1.</value>
        public double MP1
        {
            get
            {
                // The measurement points MP1 to MP4 come from raw tokens 15 to 18.
                return double.Parse(items[8], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets the measurement point 2.
        /// </summary>
        /// <value>The M p2.</value>
        public double MP2
        {
            get
            {
                return double.Parse(items[9], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets the measurement point 3.
        /// </summary>
        /// <value>The M p3.</value>
        public double MP3
        {
            get
            {
                return double.Parse(items[10], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets the measurement point 4.
        /// </summary>
        /// <value>The M p4.</value>
        public double MP4
        {
            get
            {
                return double.Parse(items[11], Utilities.NumberFormat);
            }
        }

        /// <summary>
        /// Gets the current user name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                // The user name is raw token 21.
                return items[12];
            }
        }

        /// <summary>
        /// Parses a history entry. Returns true if the entry has more than two fields.
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public bool ParseHistoryEntry(string entry)
        {
            // Same quote-aware split as the software history: whitespace inside a double-quoted
            // span does not separate tokens.
            string pattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
            Regex regex = new Regex(pattern);
            string[] temp = regex.Split(entry);
            string year = string.Empty;
            string month = string.Empty;
            string day = string.Empty;
            string hour = string.Empty;
            string minute = string.Empty;
            string second = string.Empty;
            items.Clear();
            for (int index = 0; index < temp.Length; index++)
            {
                switch (index)
                {
                    // Raw tokens 3, 4 and 5 hold day, month and year; they are saved until the
                    // year arrives and then stored as one field in the order y.m.d, for example d,
                    // m, y becomes "y.m.d".
                    case 3:
                        day = temp[index];
                        break;

                    case 4:
                        month = temp[index];
                        break;

                    case 5:
                        year = temp[index];
                        items.Add(year + "." + month + "." + day);
                        break;

                    case 6:
                        hour = temp[index];
                        break;

                    case 7:
                        minute = temp[index];
                        break;

                    case 8:
                        second = temp[index];
                        // Raw tokens 6, 7 and 8 become one h:m:s field at items[3]; if the line
                        // ends before token 8 no time field is added.
                        items.Add(hour + ":" + minute + ":" + second);
                        break;

                    default:
                        // Raw tokens 2, 13, 14, 19, 20 and 22 are dropped, which shifts the later
                        // tokens down into the fixed positions the getters read.
                        if (index != 2 && index != 13 && index != 14 &&
                            index != 19 && index != 20 && index != 22)
                        {
                            items.Add(temp[index]);
                        }
                        break;
                }
            }
            // True only says the line had more than two tokens; it does not check that every field
            // the getters need is present.
            return temp.Length > 2;
        }

        /// <summary>
        /// Moves to the next history entry.
        /// </summary>
        public override void GoToNextHistoryEntry()
        {
            base.GoToNextHistoryEntry();
            // The entry is parsed only when the cursor is inside AllEntries.
            if (HistoryEntryIndex >= 0 && HistoryEntryIndex < AllEntries.Count)
            {
                ParseHistoryEntry(HistoryEntry);
            }
        }
    }
}
