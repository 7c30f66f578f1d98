/*
 * Holds one set of filter values as a plain mutable object: an integer index plus text settings,
 * with no validation or behaviour of its own.
 */
using System;

namespace LARSII.Modules
{
    public class CurrentFilter
    {
        /// <summary>
        /// Leaves every property at its default, so SelectedIndex starts at 0 and each string
        /// property is null until assigned.
        /// </summary>
        public CurrentFilter() { }
        /// <summary>
        /// Nothing bounds this value; negative or out-of-range numbers are stored as given.
        /// </summary>
        public Int32 SelectedIndex { get; set; }
        public String GodoCode { get; set; }
        public String Family { get; set; }
        public String ASD { get; set; }
        public String Autozero { get; set; }
        public String DeltaDisplayDD { get; set; }
        public String Doorway { get; set; }
        public String BalEnvironment { get; set; }
        public String InnerDraftShield { get; set; }
        public String IntegrationTime { get; set; }
        /// <summary>
        /// Values such as this one are kept as raw text, so any numeric use needs parsing by the
        /// caller.
        /// </summary>
        public String Range { get; set; }
        public String Readability { get; set; }
        public String ReadabilityD { get; set; }
        public String ReadabilityFine { get; set; }
        public String Repeatability { get; set; }
        public String ScalesPan { get; set; }
        public String ShelfDraftShield { get; set; }
        public String BalUnit { get; set; }
        public String ValueRelease { get; set; }
        public String VibrationAdapter { get; set; }
        public String WeighingMode { get; set; }
        public String WeighingProcess { get; set; }
        public String Notes { get; set; }
    }
}
