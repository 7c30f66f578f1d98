/*
 * Holds static option lists for tare settings, each an ObjectCollection built from a key string
 * and an ordered array of labels, plus a small wrapper that gives a minimum-weight test type a
 * display name. Static initializers run once per type, so every TareSettings instance shares the
 * same lists. Several lists share one key but differ in their labels, such as the three "ASD"
 * lists.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.DevicePackage;
using PRIRONOR.Workflow;
using PRIRONOR.Lars.Core.Tests.MinWeigh;

namespace LARSII.Modules
{
    /// <summary>
    /// Module for defining tare settings parameters.
    /// </summary>
    public partial class TareSettings : LarsModuleBase
    {
        // Static variables
        private static ObjectCollection asdItems1 = new ObjectCollection("ASD", new string[] { "Off", "1", "2", "3", "4", "5", "6", "7" });
        /// <summary>
        /// Unlike asdItems1, this ASD list has no "Off" label and holds four entries instead of
        /// eight.
        /// </summary>
        private static ObjectCollection asdItems2 = new ObjectCollection("ASD", new string[] { "1", "2", "3", "4" });
        private static ObjectCollection asdItems3 = new ObjectCollection("ASD", new string[] { "Off", "1", "2" });

        /// <summary>
        /// The two weighing-process lists match except for the last label, "Off" here and "Not
        /// applied" in the next.
        /// </summary>
        private static ObjectCollection weighingProcessItems1 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Off" });
        private static ObjectCollection weighingProcessItems2 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Not applied" });

        private static ObjectCollection autoZeroItems1 = new ObjectCollection("AutoZero", new string[] { "Off", "On" });
        private static ObjectCollection autoZeroItems2 = new ObjectCollection("AutoZero", new string[] { "Off", "On", "Not applied" });

        /// <summary>
        /// Both range lists begin with "Not available"; this one continues with numeric labels, the
        /// next with "Normal" and "Fine".
        /// </summary>
        private static ObjectCollection rangeItems1 = new ObjectCollection("Range", new string[] { "Not available", "30", "40", "160", "200" });
        private static ObjectCollection rangeItems2 = new ObjectCollection("Range", new string[] { "Not available", "Normal", "Fine" });

        private static ObjectCollection repeatabilityItems1 = new ObjectCollection("Repeatability", new string[] { "Good", "Better", "Best", "Normal" });
        private static ObjectCollection repeatabilityItems2 = new ObjectCollection("Repeatability", new string[] { "Standard", "Good", "Excellent", "Best", "Off" });

        private static ObjectCollection environmentItems1 = new ObjectCollection("Environment", new string[] { "Very stable", "Stable", "Standard", "Unstable", "Very unstable" });
        private static ObjectCollection environmentItems2 = new ObjectCollection("Environment", new string[] { "Stable", "Standard", "Unstable" });

        private static ObjectCollection weighingModeItems1 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing" });
        /// <summary>
        /// Extends weighingModeItems1 with the label "Dynamic", while weighingModeItems3 keeps only
        /// its first two labels.
        /// </summary>
        private static ObjectCollection weighingModeItems2 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing", "Dynamic" });
        private static ObjectCollection weighingModeItems3 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing" });

        // Representation of a minimum weight test type
        protected class MinWeighTestType
        {
            /// <summary>
            /// Set once in the constructor and exposed read-only, so a wrapper always keeps the
            /// test type it was built with.
            /// </summary>
            private TestType testType;
            private string name;

            // Constructor
            public MinWeighTestType(TestType type, string name)
            {
                testType = type;
                this.name = name;
            }

            public TestType TestType
            {
                get
                {
                    return testType;
                }
            }

            /// <summary>
            /// Returns the stored name rather than the test type, so a WinForms list or combo box
            /// holding these objects shows that name.
            /// </summary>
            public override string ToString()
            {
                return name;
            }
        }
    }
}
