/*
 * Defines fixed sets of option labels for tare settings as static ObjectCollection fields of this
 * partial class, so every instance shares them. Each field pairs a setting name with a string
 * array, and several fields reuse one name with different label lists.
 */
#region Using

using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PRIRONOR.Workflow;
using PRIRONOR.ModernTimes;
using PRIRONOR.Lars.Core;

#endregion

namespace LARSII.Modules
{
    #region Usp41TareSettings
    public partial class USP41TareSettings : LarsModuleBase
    {
        #region Fields

        #region ObjectCollections

        /// <summary>
        /// The three ASD variants differ in size and in whether "Off" is present: asdItems1 holds
        /// eight labels, asdItems2 four with no "Off", asdItems3 three.
        /// </summary>
        private static ObjectCollection asdItems1 = new ObjectCollection("ASD", new string[] { "Off", "1", "2", "3", "4", "5", "6", "7" });
        private static ObjectCollection asdItems2 = new ObjectCollection("ASD", new string[] { "1", "2", "3", "4" });
        private static ObjectCollection asdItems3 = new ObjectCollection("ASD", new string[] { "Off", "1", "2" });

        /// <summary>
        /// The two lists match in their first three labels and differ only in the last, "Off"
        /// versus "Not applied".
        /// </summary>
        private static ObjectCollection weighingProcessItems1 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Off" });
        private static ObjectCollection weighingProcessItems2 = new ObjectCollection("WeighingProcess", new string[] { "Big", "Medium", "Small", "Not applied" });

        /// <summary>
        /// autoZeroItems2 adds a third label, "Not applied", after the two of autoZeroItems1.
        /// </summary>
        private static ObjectCollection autoZeroItems1 = new ObjectCollection("AutoZero", new string[] { "Off", "On" });
        private static ObjectCollection autoZeroItems2 = new ObjectCollection("AutoZero", new string[] { "Off", "On", "Not applied" });

        /// <summary>
        /// Both lists start with "Not available"; the first then gives numbers held as strings, the
        /// second gives words.
        /// </summary>
        private static ObjectCollection rangeItems1 = new ObjectCollection("Range", new string[] { "Not available", "30", "40", "160", "200" });
        private static ObjectCollection rangeItems2 = new ObjectCollection("Range", new string[] { "Not available", "Normal", "Fine" });

        /// <summary>
        /// The two lists share only "Good" and "Best", and at different positions, so the lists
        /// cannot be matched by index.
        /// </summary>
        private static ObjectCollection repeatabilityItems1 = new ObjectCollection("Repeatability", new string[] { "Good", "Better", "Best", "Normal" });
        private static ObjectCollection repeatabilityItems2 = new ObjectCollection("Repeatability", new string[] { "Standard", "Good", "Excellent", "Best", "Off" });

        /// <summary>
        /// environmentItems2 keeps the middle three labels of environmentItems1.
        /// </summary>
        private static ObjectCollection environmentItems1 = new ObjectCollection("Environment", new string[] { "Very stable", "Stable", "Standard", "Unstable", "Very unstable" });
        private static ObjectCollection environmentItems2 = new ObjectCollection("Environment", new string[] { "Stable", "Standard", "Unstable" });

        /// <summary>
        /// Each longer list extends the shorter one with the same leading labels:
        /// weighingModeItems3 has two, weighingModeItems1 four, and weighingModeItems2 five.
        /// </summary>
        private static ObjectCollection weighingModeItems1 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing" });
        private static ObjectCollection weighingModeItems2 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing", "Sensor mode", "Checkweighing", "Dynamic" });
        private static ObjectCollection weighingModeItems3 = new ObjectCollection("WeighingMode", new string[] { "Universal", "Dosing" });
        #endregion
#endregion
    }
    #endregion

}
