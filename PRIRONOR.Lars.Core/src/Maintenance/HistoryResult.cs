using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class HistoryResult
    {
        /// <summary>
        /// Columns that the history view shows; subclasses add and remove entries here.
        /// </summary>
        public List<HistoryColumnHeader> ColumnHeaders { get; private set; }

        public DeviceHistoryMode HistoryMode { get; set; }

        /// <summary>
        /// Index into AllEntries of the entry that is currently parsed; it starts at 0.
        /// </summary>
        protected int HistoryEntryIndex { get; set; }

        public bool EntryIsValid
        {
            get;
            private set;
        }

        public string HistoryEntry
        {
            get
            {
                // Reads the entry at the current index, not the value last set; with no entries
                // stored this throws.
                return allEntries[HistoryEntryIndex];
            }

            set
            {
                // Setting a value appends it; entries are never replaced.
                EntryIsValid = true;

                // Empty entries are returned with the last response line and contain only the commandname and a " A" or "" at the end.
                // For these cases the entry is declared as not valid
                if (value.EndsWith("\"\"") || value.EndsWith(" A"))
                    EntryIsValid = false;

                allEntries.Add(value);
            }
        }

        private List<string> allEntries = new List<string>();
        public List<string> AllEntries
        {
            get { return allEntries; }
        }

        public HistoryResult()
        {
            HistoryMode = DeviceHistoryMode.Unknown;
            ColumnHeaders = new List<HistoryColumnHeader>();
        }

        public void ResetHistoryEntryIndex()
        {
            HistoryEntryIndex = 0;
        }

        public virtual void GoToNextHistoryEntry()
        {
            // The index stays on the last entry instead of running past the end of the list.
            if (HistoryEntryIndex < allEntries.Count - 1)
                HistoryEntryIndex++;
        }

    }
}
