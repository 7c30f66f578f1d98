using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// Contains administration history results data retrieved by an activity.
    /// </summary>
    public class AdminHistoryResult : HistoryResult
    {
        /// <summary>
        /// Number is the administration history result's chronological number.
        /// </summary>
        public int Number 
		{ 
			get 
			{
                // Returns -1 when the entry has fewer than three fields; a non-numeric field
                // throws.
                if (items.Count >= 3)
                {
                    return Int32.Parse(items[2]);
                }
                return -1;
			}
		}

        /// <summary>
        /// DateTime is the administration history result's date and time.
        /// </summary>
        public DateTime DateTime 
		{
		    get
		    {
		        // Fields 3 to 7 are read as day, month, year, hour and minute; seconds are always
		        // 0. This throws if any of them is missing or not numeric.
		        return new DateTime(Int32.Parse(items[5]), // year
		                                           Int32.Parse(items[4]), // month
		                                           Int32.Parse(items[3]), // day
		                                           Int32.Parse(items[6]), // hour
		                                           Int32.Parse(items[7]), // minute
		                                           0);
		    }
		}

        /// <summary>
        /// Gets or sets the UserName of the administration history result.
        /// </summary>
        public string UserName
        {
            get
            {
                if (items.Count > 8)
                {
                    return items[8];
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the UserID of the administration history result.
        /// </summary>
        public string UserID
        {
            get
            {
                if (items.Count > 9)
                {
                    return items[9];
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the Item that has been changed in this configuration change
        /// </summary>
        public string ItemChanged
        {
            get
            {
                if (items.Count > 10)
                {
                    return items[10];
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the Value of the changed item before the change has been applied.
        /// </summary>
        public string ValueBeforeChange
        {
            get
            {
                if (items.Count > 11)
                {
                    return items[11];
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the value of the changed item after the change has been applied.
        /// </summary>
        public string ValueAfterChange
        {
            get
            {
                if (items.Count > 12)
                {
                    return items[12];
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Parses an administration history entry
        /// </summary>
        /// <param name="entry">A string that contains raw data for an administration history entry.</param>
        /// <returns>True if the device parsed the history entry; false otherwise</returns>
        public bool ParseHistoryEntry(string entry)
        {
            //Match list that splits the string at every whitespace that is not between " ".
            //With the admin history this is important because the values ItemChanged,  
            //ValueBeforeChange and ValueAfterChange can contain spaces which are converted into
            //underscores in the device's to rawdata.
            string regex = @"\s+(?!([^""]*""[^""]*"")*[^""]*""[^""]*$)";
            Regex reg = new Regex(regex);
            var Parameters = reg.Split(entry);
            int i = 0;
            items.Clear();
            for (i = 0; i < Parameters.Length; i++)
            {
                // Enclosing quotes are removed from each field so the values come back without
                // them.
                items.Add(Parameters[i].Trim('"'));
            }
            // An entry counts as parsed only with at least eight fields, which is enough for
            // DateTime.
            return Parameters.Length > 7;
        }

        private List<string> items;

        public override void GoToNextHistoryEntry()
        {
            base.GoToNextHistoryEntry();
            // After advancing, the current entry is reparsed so that the field properties reflect
            // it.
            if (HistoryEntryIndex >= 0 && HistoryEntryIndex < AllEntries.Count)
            {
                ParseHistoryEntry(HistoryEntry);
            }
        }

        public AdminHistoryResult()
        {
            items = new List<string>();
        }
    }
}
