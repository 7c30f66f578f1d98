/*
 * Defines fixed option lists for balance filter settings, each built from a setting name ("ASD",
 * "AutoZero", "Range" and others) and a string array, with two or three variants per setting that
 * differ in their items. The lists are static, so every BalanceFilterSettings control shares one
 * instance of each. A nested class pairs a min-weigh TestType with a display name.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LARSII.Modules;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;

namespace LARSII.Modules
{
    public partial class BalanceFilterSettings : XtraUserControl
    {
        #region Object collections
        /// <summary>
        /// The ASD variants differ in whether "Off" comes first and how many numeric levels follow:
        /// seven, four or two.
        /// </summary>
        private static ObjectCollection asdItems1 = new ObjectCollection("ASD", new string[] { "Off", "1", "2", "3", "4", "5", "6", "7" });
        private static ObjectCollection asdItems2 = new ObjectCollection("ASD", new string[] { "1", "2", "3", "4" });
        private static ObjectCollection asdItems3 = new ObjectCollection("ASD", new string[] { "Off", "1", "2" });

        /// <summary>
        /// These two lists differ only in the fourth entry, "Off" versus "Not applied".
        /// </summary>
        private static ObjectCollection weighingProcessItems1 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Off" });
        private static ObjectCollection weighingProcessItems2 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Not applied" });

        private static ObjectCollection autoZeroItems1 = new ObjectCollection("AutoZero", new string[] { "Off", "On" });
        private static ObjectCollection autoZeroItems2 = new ObjectCollection("AutoZero", new string[] { "Off", "On", "Not applied" });

        /// <summary>
        /// Both Range lists begin with "Not available"; the first then gives numbers, the second
        /// named levels.
        /// </summary>
        private static ObjectCollection rangeItems1 = new ObjectCollection("Range", new string[] { "Not available", "30", "40", "160", "200" });
        private static ObjectCollection rangeItems2 = new ObjectCollection("Range", new string[] { "Not available", "Normal", "Fine" });

        /// <summary>
        /// Shared labels sit at different positions, e.g. "Good" is index 0 here but index 1 below,
        /// so an index from one list does not give the same label in the other.
        /// </summary>
        private static ObjectCollection repeatabilityItems1 = new ObjectCollection("Repeatability", new string[] { "Good", "Better", "Best", "Normal" });
        private static ObjectCollection repeatabilityItems2 = new ObjectCollection("Repeatability", new string[] { "Standard", "Good", "Excellent", "Best", "Off" });

        private static ObjectCollection environmentItems1 = new ObjectCollection("Environment", new string[] { "Very stable", "Stable", "Standard", "Unstable", "Very unstable" });
        private static ObjectCollection environmentItems2 = new ObjectCollection("Environment", new string[] { "Stable", "Standard", "Unstable" });

        private static ObjectCollection weighingModeItems1 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing" });
        /// <summary>
        /// This is the first list plus "Dynamic", so indices 0 to 3 match between the two.
        /// </summary>
        private static ObjectCollection weighingModeItems2 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing", "Dynamic" });
		#endregion

		/// <summary>
		/// ToString returns the name, so list controls that render items with ToString show that
		/// name while TestType holds the value.
		/// </summary>
		protected class MinWeighTestType
        {
            /// <summary>
            /// Both fields are set only in the constructor and have no setter, so an instance never
            /// changes after creation.
            /// </summary>
            private TestType testType;
            private string name;

            public MinWeighTestType(TestType type, string name)
			{
                testType = type;
                this.name = name;
            }

            public TestType TestType { get { return testType; } }

            public override String ToString()
            {
                return this.name;
            }
        }
    }
}
