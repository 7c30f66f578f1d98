/*
 * Splits service history entries into fields and exposes the service date, next service date and
 * technician name of the current entry. Fields come from splitting the entry on whitespace outside
 * double quotes. An entry is kept only when fields 2 and 3 parse as dates.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class ServiceHistoryResult : HistoryResult
    {
        List<string> serviceItems;
        int indexOfServiceDate = 2;
        int indexOfNextServiceDate = 3;
        int indexOfName = 4;

        public ServiceHistoryResult()
        {
            serviceItems = new List<string>();
        }

        public System.DateTime ServiceDate
        {  
            get
            {
                // Returns a zero-tick DateTime when the field is missing or does not parse.
                try
                {
                    return System.DateTime.Parse(serviceItems[indexOfServiceDate]);
                }
                catch
                {
                    return new System.DateTime(0);
                }
            }
        }

        public System.DateTime NextServiceDate
        {
            get
            {
                try
                {
                    return System.DateTime.Parse(serviceItems[indexOfNextServiceDate]);
                }
                catch
                {
                    return new System.DateTime(0);
                }
            }
        }

        public string TechnicianName
        {
            // Needs at least five fields; the quotes around the name are removed, so "A B" becomes
            // A B.
            get { return serviceItems[indexOfName].Replace("\"", string.Empty); }
        }

        public override void GoToNextHistoryEntry()
        {
            base.GoToNextHistoryEntry();

            // Only an index inside AllEntries is parsed; otherwise the fields of the previous
            // entry remain.
            if (HistoryEntryIndex >= 0 && HistoryEntryIndex < AllEntries.Count)
            {
                ParseHistoryEntry(HistoryEntry);
            }
        }

        public bool ParseHistoryEntry(string entry)
        {
            // Matches runs of whitespace only where the rest of the text holds an even number of
            // quotes, so a b "c d" splits into a, b and "c d".
            var regexSpace = @"\s+(?!([^""]*""[^""]*"")*[^""]*""[^""]*$)";
            var split = new Regex(regexSpace);
            var output = split.Split(entry);
            System.DateTime date;

            if(!System.DateTime.TryParse(output[indexOfServiceDate], out date))
            {
                return false;
            }

            if (!System.DateTime.TryParse(output[indexOfNextServiceDate], out date))
            {
                return false;
            }

            // The list is cleared only after both dates pass, so a rejected entry leaves the
            // earlier fields in place.
            serviceItems.Clear();

            foreach (var item in output)
            {
                 serviceItems.Add(item);
            }

            return true;
        }
    }
}
