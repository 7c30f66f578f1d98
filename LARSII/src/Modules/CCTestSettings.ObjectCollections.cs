/*
 * Static option lists for the CCTestSettings partial class, plus a no-argument delegate type and
 * an enum of weighing parameters. Each list pairs a label string with a fixed array of choices.
 * Lists that share a label differ only in their choices. Seven of the labels match enum member
 * names.
 */
using System;

namespace LARSII.Modules
{
    public partial class CCTestSettings : LarsModuleBase
    {
        /// <summary>
        /// The three ASD lists hold 8, 4 and 3 choices. Only the first and third start with "Off",
        /// so a choice's position does not carry the same meaning from one list to another.
        /// </summary>
        private static ObjectCollection asdItems1 = new ObjectCollection("ASD", new string[] { "Off", "1", "2", "3", "4", "5", "6", "7" });
        private static ObjectCollection asdItems2 = new ObjectCollection("ASD", new string[] { "1", "2", "3", "4" });
        private static ObjectCollection asdItems3 = new ObjectCollection("ASD", new string[] { "Off", "1", "2" });
        /// <summary>
        /// The two WeighingProcess lists agree except in their last entry, which is "Off" here and
        /// "Not applied" in the next list.
        /// </summary>
        private static ObjectCollection weighingProcessItems1 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Off" });
        private static ObjectCollection weighingProcessItems2 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Not applied" });
        private static ObjectCollection autoZeroItems1       = new ObjectCollection("AutoZero", new string[] { "Off", "On" });
        private static ObjectCollection autoZeroItems2       = new ObjectCollection("AutoZero", new string[] { "Off", "On", "Not applied" });
        /// <summary>
        /// Both Range lists put "Not available" at position 0, followed by numeric strings here and
        /// by "Normal" and "Fine" in the next list.
        /// </summary>
        private static ObjectCollection rangeItems1          = new ObjectCollection("Range", new string[] { "Not available", "30", "40", "160", "200" });
        private static ObjectCollection rangeItems2          = new ObjectCollection("Range", new string[] { "Not available", "Normal", "Fine" });
        private static ObjectCollection repeatabilityItems1  = new ObjectCollection("Repeatability", new string[] { "Good", "Better", "Best", "Normal" });
        private static ObjectCollection repeatabilityItems2 = new ObjectCollection("Repeatability", new string[] { "Standard", "Good", "Excellent", "Best", "Off" });
        private static ObjectCollection environmentItems1 =new ObjectCollection("Environment", new string[] { "Very stable", "Stable", "Standard", "Unstable", "Very unstable" });
        private static ObjectCollection environmentItems2 = new ObjectCollection("Environment", new string[] { "Stable", "Standard", "Unstable" });
        private static ObjectCollection weighingModeItems1 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing" });
        private static ObjectCollection weighingModeItems2 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing", "Dynamic" });
        private delegate void DelEnableReadOnlyParameters();

        #region enums

        /// <summary>
        /// Members take the implicit values 0 (WeighingMode) through 17 (Repeatability) in the
        /// order they are declared. Inserting or reordering members changes the number behind every
        /// member that follows.
        /// </summary>
        public enum WeighingParameters
        {
            WeighingMode,
            Environment,
            AutoZero,
            ValueRelease,
            Readability,
            InnerDraftShield,
            ShelfDraftShield,
            Doorway,
            ScalesPan,
            WeighingProcess,
            VibrationAdapter,
            ASD,
            ReadabilityFine,
            IntegrationTime,
            Range,
            ReadabilityD,
            DeltaDisplayDD,
            Repeatability
        }
        #endregion
    }
}
