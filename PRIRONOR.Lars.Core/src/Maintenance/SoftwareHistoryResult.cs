/*
 * Splits one software-history line into tokens and finds where the time, date and version sit, so
 * that the properties can read slices of the token list. ParseHistoryEntry fills items and the
 * three index fields. Designation, SoftwareProofNumber, Version, DateTime and ImplementedThrough
 * then read those slices, so they always describe the entry parsed last. GoToNextHistoryEntry
 * moves the base cursor and parses the entry it lands on. A line of exactly three tokens whose
 * second token is B is a wrapper: its quoted third token is unpacked and split again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// A class containing the result data of the activity GetSoftwareHistory.
    /// </summary>
    public class SoftwareHistoryResult : HistoryResult
    {
        /// <summary>
        /// Tokens of the last parsed entry; the three indices point into it and are -1 when not
        /// found.
        /// </summary>
        private List<string> items;
        private int indexOfTimeComponent;
        private int indexOfDateComponent;
        private int indexOfVersion;

        /// <summary>
        /// Gets the hardware Designation.
        /// </summary>
        /// <value>The hardware Designation.</value>
        public string Designation
        {
            get
            {
                string des = string.Empty;
                // Joins tokens 0 to indexOfVersion-2, the tokens before the proof number; with no
                // version found (-1) the loop never runs and the result is empty.
                for (int index = 0; index < this.indexOfVersion - 1; index++)
                {
                    if (des.Length > 0)
                    {
                        des += " ";
                    }
                    des += items[index];
                }
                return des;
            }
        }

        /// <summary>
        /// Gets the software proof number.
        /// </summary>
        /// <value>The software proof number.</value>
        public string SoftwareProofNumber
        {
            get
            {
                if (indexOfVersion > 0)
                {
                    // The proof number is the single token just before the first version token.
                    return items[indexOfVersion - 1];
                }
                return string.Empty;
            }
            
        }

        /// <summary>
        /// Gets the software version.
        /// </summary>
        /// <value>The version.</value>
        public string Version
        {
            get 
            {
                if (indexOfVersion > 0)
                {
                    string version = string.Empty;
                    // The version may span several tokens, from indexOfVersion up to but not
                    // including the date token.
                    for (int index = indexOfVersion; index < indexOfDateComponent; index ++)
                    {
                        if (version.Length > 0)
                        {
                            version += " ";
                        }
                        version += items[index];
                    }
                    return version;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the time a software record has been implemented as DateTime.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                CultureInfo format;
                // A dot in the date token selects de-DE date order; anything else is read as
                // en-US.
                if (indexOfDateComponent >= 0 && items[indexOfDateComponent].Contains('.'))
                {
                    format = new CultureInfo("de-DE");
                }
                else
                {
                    format = new CultureInfo("en-US");
                }
                try
                {
                    // Any failure, including an index of -1 or an empty items list, is caught and
                    // gives a DateTime of zero ticks.
                    DateTime time = DateTime.Parse(items[indexOfDateComponent] 
                        + " " + items[indexOfTimeComponent], format);
                    return time;
                }
                catch
                {
                    return new DateTime(0);
                }
            }
        }

        /// <summary>
        /// Gets the unit or module that implemented the software record.
        /// </summary>
        /// <value>The implemented through.</value>
        public string ImplementedThrough
        {
            get
            {
                string through = string.Empty;
                // Joins every token after the time; if no entry has been parsed (index -1) it
                // starts at 0 and joins the whole list.
                for (int index = indexOfTimeComponent + 1; index < this.items.Count; index++)
                {
                    if (through.Length > 0)
                    {
                        through += " ";
                    }
                    through += this.items[index];
                }
                return through;
            }
        }

        /// <summary>
        /// Parses a history entry. Returns true if a time component has been found.
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public bool ParseHistoryEntry(string entry)
        {
            // Splits on runs of whitespace only where an even number of double quotes follows, so
            // whitespace inside a quoted span does not split it.
            string pattern = "\\s+(?!([^\"]*\"[^\"]*\")*[^\"]*\"[^\"]*$)";
            Regex regex = new Regex(pattern);
            string[] temp = regex.Split(entry);
            indexOfTimeComponent = -1;
            indexOfDateComponent = -1;
            indexOfVersion = -1;
            // A three-token line is only accepted when its middle token is B; otherwise false is
            // returned before items is touched.
            if (temp.Length == 3)
            {
                if (temp[1] == "B")
                {
                    temp = regex.Split(temp[2].Trim(new char[] { '"' }));
                }
                else
                {
                    return false;
                }
            }
            items.Clear();
            for (int index = 0; index < temp.Length; index++)
            {
                items.Add(temp[index]);
            }
            int indexAtEndOfVersion = 0;
            foreach (string item in temp)
            {
                // A time token looks like hh:mm: five characters with the colon at position 2,
                // such as 10:15.
                if (item.IndexOf(':') == 2 && item.Length == 5)
                {
                    break;
                }
                indexAtEndOfVersion++;
            }
            if (indexAtEndOfVersion < temp.Length)
            {
                indexOfTimeComponent = indexAtEndOfVersion;
                indexOfDateComponent = indexOfTimeComponent - 1;
            }
            else
            {
                // With no hh:mm token, the second-to-last token is taken as the time; for one or
                // two tokens this gives an index below 1, so the method returns false.
                indexOfTimeComponent = temp.Length - 2;
                indexOfDateComponent = indexOfTimeComponent - 1;
            }
            // Walks back from the token before the date to the nearest token with a dot, stopping
            // below index 2. Example: A B P 1.2 D 10:15 U gives time 5, date 4, version 3, so
            // Designation is "A B", proof number P, and ImplementedThrough U.
            if (indexOfDateComponent > 2)
            {
                indexOfVersion = indexOfDateComponent - 1;
                while (temp[indexOfVersion].IndexOf('.') < 0)
                {
                    indexOfVersion --;
                    if (indexOfVersion < 2)
                    {
                        indexOfVersion = -1;
                        break;
                    }
                }
            }
            return indexOfTimeComponent > 0;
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

        public SoftwareHistoryResult()
        {
            // Header order matches the properties: designation, proof number, version, date and
            // time, implemented through.
            items = new List<string>();
            ColumnHeaders.Add (HistoryColumnHeader.Designation);
            ColumnHeaders.Add (HistoryColumnHeader.ProofNumber);
            ColumnHeaders.Add (HistoryColumnHeader.Version);
            ColumnHeaders.Add (HistoryColumnHeader.DateTime);
            ColumnHeaders.Add (HistoryColumnHeader.ImplementedThrough);
        }
    }
}
