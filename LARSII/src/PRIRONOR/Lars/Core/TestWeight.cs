/*
 * Loads calibration weight sets from an XML file into static shared state and works out, for a
 * given load, the sum of conventional values of the weights from one set that make up that load.
 * ReadWeightSets must run first, because every lookup walks the static list it fills. The
 * calculations work on fresh, gram-converted and sorted copies of one set's items, so they never
 * alter the loaded sets. GetCMV converts the load to grams, range-checks it with CMVisAvailable,
 * then takes weights largest-first and converts the sum back to the caller's unit. Dialogs appear
 * only when the caller asks for immediate reporting.
 */
namespace PRIRONOR.Lars.Core
{
    using DevExpress.XtraEditors;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Usp41Certificate;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Static-only helper; all members share the weight sets loaded by ReadWeightSets.
    /// </summary>
    public class TestWeight
    {
        private const string XMLROOTATTRIB = "LarsWeights";
        /// <summary>
        /// Filled only by ReadWeightSets; every lookup below throws if it has not been called.
        /// </summary>
        private static BindingList<TestWeightSet> weightSets;
        /// <summary>
        /// Reset to null and then set to the matched set on each GetCopyOfCurrentSet call.
        /// </summary>
        private static TestWeightSet currentSet = null;

        public static BindingList<TestWeightSet> ReadWeightSets(string path)
        {
            try
            {
                weightSets = new BindingList<TestWeightSet>();
                StreamReader reader = null;
                // A missing file is not an error: callers get an empty list, which also replaces
                // any earlier loaded sets.
                if (File.Exists(path))
                {
                    reader = new StreamReader(path);
                }
                else
                {
                    return weightSets;
                }
                string text = reader.ReadToEnd();
                reader.Close();
                StringWriter writer = new StringWriter();
                writer.Write(text);
                string s = writer.GetStringBuilder().ToString();
                StringReader textReader = new StringReader(s);
                // The root element name must match the one SaveAllWeightSets writes, or files
                // saved by it could not be read back.
                XmlSerializer serializer = new XmlSerializer(weightSets.GetType(), new XmlRootAttribute("LarsWeights"));
                weightSets = (BindingList<TestWeightSet>) serializer.Deserialize(textReader);
                reader.Close();
                reader = null;
                writer.Close();
                writer = null;
                serializer = null;
                bool anySetChanged = false;
                // Sets of class E1 are rewritten as E2, and the file is saved only when at least
                // one set changed, so later loads find no E1 entries.
                foreach (TestWeightSet set in weightSets)
                {
                    if (set.Class == "E1")
                    {
                        set.Class = "E2";
                        anySetChanged = true;
                    }
                }
                if (anySetChanged)
                {
                    SaveAllWeightSets(weightSets.ToList<TestWeightSet>(), path);
                }
                return weightSets;
            }
            catch
            {
                throw;
            }
        }

        public static bool SaveAllWeightSets(List<TestWeightSet> weightSets, string path)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(weightSets.GetType(), new XmlRootAttribute("LarsWeights"));
                // The false flag overwrites the whole file rather than appending, so the list
                // passed in becomes the complete file content.
                StreamWriter streamWriter = new StreamWriter(path, false);
                serializer.Serialize(streamWriter, weightSets);
                streamWriter.Close();
                return true;
            }
            catch
            {
                throw;
            }
        }

        private static List<TestWeightItem> GetCopyOfCurrentSet(string weightSetNumber)
        {
            currentSet = null;
            foreach (TestWeightSet set in weightSets)
            {
                // Both sides are trimmed here, unlike the exact matches in GetClass and the other
                // getters, so numbers with stray spaces still match.
                if (set.WeightSetNumber.Trim() == weightSetNumber.Trim())
                {
                    currentSet = set;
                    break;
                }
            }
            if (currentSet == null)
            {
                return null;
            }
            BindingList<TestWeightItem> weights = currentSet.Weights;
            List<TestWeightItem> copies = new List<TestWeightItem>();
            // New items are built so the unit and value rewrites below touch only this copy, not
            // the loaded set.
            foreach (TestWeightItem item in weights)
            {
                TestWeightItem copy = new TestWeightItem {
                    Conventional = item.Conventional,
                    Nominal = item.Nominal,
                    Order = item.Order,
                    Unit = item.Unit
                };
                copies.Add(copy);
            }
            for (int i = 0; i < copies.Count; i++)
            {
                Weight weight = Weight.Parse(copies[i].Nominal);
                weight.Precision = 6;
                weight.ChangeToUnit(Unit.Gram);
                weight.Precision = 6;
                copies[i].Nominal = weight.Value.ToString();
                // An empty conventional value becomes zero, which IsCMVComplete later reports as
                // incomplete.
                if (string.IsNullOrEmpty(copies[i].Conventional))
                {
                    copies[i].Conventional = "0";
                }
                Weight conventional = Weight.Parse(copies[i].Conventional + " " + copies[i].Unit);
                conventional.Precision = 6;
                conventional.ChangeToUnit(Unit.Gram);
                conventional.Precision = 6;
                copies[i].Conventional = conventional.ToString();
                // After this loop every item is in grams, so later code may mix any item's Unit
                // with any other item's Nominal.
                copies[i].Unit = Unit.Gram.ToString();
            }
            // Sorted ascending by numeric nominal, then by Order for equal nominals; index 0 is
            // the smallest weight and the last index the largest.
            return Enumerable.ThenBy<TestWeightItem, int>(Enumerable.OrderBy<TestWeightItem, double>(copies, TestWeightItem => Convert.ToDouble(TestWeightItem.Nominal)), TestWeightItem => Convert.ToInt32(TestWeightItem.Order)).ToList<TestWeightItem>();
        }

        /// <summary>
        /// Returns null when the set is unknown, the load is out of range, or the weights cannot
        /// make up the load exactly; incompleteCMV is true only on that last failure.
        /// </summary>
        public static double? GetCMV(string weightSetNumber, Weight input, bool reportErrorImmediately, out bool incompleteCMV)
        {
            Weight cmvWeight;
            decimal remaining;
            Unit originalUnit = null;
            Unit gram = Unit.Gram;
            if (input.Unit != Unit.Gram)
            {
                originalUnit = input.Unit;
                Weight converted = new Weight(input.Value, input.Unit);
                converted.Precision = input.Precision;
                converted.ChangeToUnit(gram);
                remaining = (decimal) converted.Value;
            }
            else
            {
                remaining = (decimal) input.Value;
            }
            List<TestWeightItem> copyOfCurrentSet = GetCopyOfCurrentSet(weightSetNumber);
            // Set before the first return so the out parameter is defined on every path.
            incompleteCMV = false;
            decimal loadInGrams = remaining;
            decimal conventionalSum = new decimal(0);
            if (copyOfCurrentSet == null)
            {
                return null;
            }
            // Too-large is tested before too-small inside CMVisAvailable; either way nothing is
            // summed.
            int availability = CMVisAvailable(remaining, weightSetNumber);
            if (availability < 0)
            {
                if (reportErrorImmediately)
                {
                    XtraMessageBox.Show(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_TESTWEIGHTISTOOSMALL") + "\r\n" + LARSII.Language.LanguageHelper.GetCaption("ID_MSG_WEIGHTSETCANNOTPROVIDECMV") + "\r\n" + LARSII.Language.LanguageHelper.GetCaption("ID_MSG_SMALLESTTESTWEIGHTIS") + GetSmallestWeight(weightSetNumber) + ".", LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
                return null;
            }
            if (availability > 0)
            {
                if (reportErrorImmediately)
                {
                    XtraMessageBox.Show(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_TESTWEIGHTISTOOLARGE") + "\r\n" + LARSII.Language.LanguageHelper.GetCaption("ID_MSG_WEIGHTSETCANNOTPROVIDECMV") + "\r\n" + LARSII.Language.LanguageHelper.GetCaption("ID_MSG_LARGESTTESTWEIGHTIS") + GetTotalWeight(weightSetNumber) + " g.", LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
                return null;
            }
            // Greedy pick from the largest weight down. Example with nominals 1, 2, 2, 5 g and a 9
            // g load: 5 is taken (4 left), then both 2 g weights (0 left), giving the sum of those
            // three conventional values.
            for (int i = copyOfCurrentSet.Count - 1; i >= 0; i--)
            {
                Weight weight = Weight.Parse(copyOfCurrentSet[i].Nominal + " " + copyOfCurrentSet[i].Unit);
                if (remaining >= ((decimal) weight.Value))
                {
                    // For equal nominals, step back to the first of the run, which has the lowest
                    // Order, so duplicates are used in Order sequence.
                    if ((copyOfCurrentSet.Count > 1) && (i > 0))
                    {
                        while (copyOfCurrentSet[i].Nominal == copyOfCurrentSet[i - 1].Nominal)
                        {
                            i--;
                            if (i < 1)
                            {
                                break;
                            }
                        }
                    }
                    Weight nominal = Weight.Parse(copyOfCurrentSet[i].Nominal + " " + copyOfCurrentSet[i].Unit);
                    Weight conventional = Weight.Parse(copyOfCurrentSet[i].Conventional);
                    conventionalSum += Convert.ToDecimal(conventional.Value);
                    remaining -= (decimal) nominal.Value;
                    copyOfCurrentSet.RemoveAt(i);
                    // GetSmallestWeight builds a new copy, so this is the smallest weight of the
                    // whole set, not of the items still unused.
                    Weight smallest = Weight.Parse(GetSmallestWeight(weightSetNumber));
                    if (remaining < ((decimal) smallest.Value))
                    {
                        // Reaching exactly zero means the load is fully made up.
                        if (remaining == new decimal(0))
                        {
                            break;
                        }
                        if (reportErrorImmediately)
                        {
                            string message = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_NOSUITABLEWEIGHTINSETFOR") + "\r\n" + LARSII.Language.LanguageHelper.GetCaption("ID_MSG_CHANGEWEIGHTORWEIGHTSET"), loadInGrams);
                            XtraMessageBox.Show(message, LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                            return null;
                        }
                        incompleteCMV = true;
                        break;
                    }
                    // After RemoveAt, index i holds the next item; stepping forward here makes the
                    // loop's decrement test that same index again, so a further duplicate can be
                    // used. When the last item was removed, i equals Count and the loop moves down
                    // normally.
                    if (i != copyOfCurrentSet.Count)
                    {
                        i++;
                    }
                }
            }
            // Remaining can only be zero or positive, since a weight is taken only when it fits;
            // any leftover load, including one left by the incomplete break above, ends here.
            if (remaining > new decimal(0))
            {
                if (reportErrorImmediately)
                {
                    string message = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_NOSUITABLEWEIGHTINSETFOR") + "\r\n" + LARSII.Language.LanguageHelper.GetCaption("ID_MSG_CHANGEWEIGHTORWEIGHTSET"), loadInGrams);
                    XtraMessageBox.Show(message, LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
                incompleteCMV = true;
                return null;
            }
            // originalUnit holds the caller's unit only when the input was converted. The sum is then
            // turned back into that unit.
            if (originalUnit != null)
            {
                cmvWeight = new Weight((double) conventionalSum, gram);
                cmvWeight.ChangeToUnit(originalUnit);
                conventionalSum = (decimal) cmvWeight.Value;
            }
            return new double?((double) conventionalSum);
        }

        public static string GetClass(string weightSetNumber)
        {
            foreach (TestWeightSet set in weightSets)
            {
                if (set.WeightSetNumber == weightSetNumber)
                {
                    return set.Class;
                }
            }
            return string.Empty;
        }

        public static string GetCertificateNumber(string weightSetNumber)
        {
            foreach (TestWeightSet set in weightSets)
            {
                if (set.WeightSetNumber == weightSetNumber)
                {
                    return set.CertificateNumber;
                }
            }
            return string.Empty;
        }

        public static string GetDateOfIssue(string weightSetNumber)
        {
            foreach (TestWeightSet set in weightSets)
            {
                if (set.WeightSetNumber == weightSetNumber)
                {
                    return set.DateOfIssue;
                }
            }
            return string.Empty;
        }

        public static string GetCalibrationDueDate(string weightSetNumber)
        {
            foreach (TestWeightSet set in weightSets)
            {
                if (set.WeightSetNumber == weightSetNumber)
                {
                    return set.CalibrationDueDate;
                }
            }
            return string.Empty;
        }

        public static string GetWeightSetType(string weightSetNumber)
        {
            foreach (TestWeightSet set in weightSets)
            {
                if (set.WeightSetNumber == weightSetNumber)
                {
                    return set.WeightSetType;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns 1 when the load exceeds the sum of all nominals, -1 when it is below the
        /// smallest nominal, else 0; the load must be in grams, as the copies are.
        /// </summary>
        public static int CMVisAvailable(decimal loadInGrams, string weightSetNumber)
        {
            List<TestWeightItem> copyOfCurrentSet = GetCopyOfCurrentSet(weightSetNumber);
            decimal nominalSum = new decimal(0);
            for (int i = 0; i < copyOfCurrentSet.Count; i++)
            {
                nominalSum += decimal.Parse(copyOfCurrentSet[i].Nominal, Utilities.NumberFormat);
            }
            if (loadInGrams > nominalSum)
            {
                return 1;
            }
            // Relies on the ascending sort, so index 0 holds the smallest nominal; an empty set
            // would throw here.
            decimal smallestNominal = decimal.Parse(copyOfCurrentSet[0].Nominal, Utilities.NumberFormat);
            if (loadInGrams < smallestNominal)
            {
                return -1;
            }
            return 0;
        }

        public static string GetSmallestWeight(string weightSetNumber)
        {
            List<TestWeightItem> copyOfCurrentSet = GetCopyOfCurrentSet(weightSetNumber);
            // The text is in grams, and GetCMV parses it back to a Weight, so its format must stay
            // parseable by Weight.Parse.
            return (copyOfCurrentSet[0].Nominal + " " + copyOfCurrentSet[0].Unit);
        }

        public static string GetLargestWeight(string weightSetNumber)
        {
            List<TestWeightItem> copyOfCurrentSet = GetCopyOfCurrentSet(weightSetNumber);
            // Taking the unit from index 0 is harmless because the copy has rewritten every item
            // to grams.
            return (copyOfCurrentSet[copyOfCurrentSet.Count - 1].Nominal + " " + copyOfCurrentSet[0].Unit);
        }

        /// <summary>
        /// Sum of nominals in grams, shown to the user as the largest load in GetCMV's too-large
        /// message.
        /// </summary>
        public static decimal GetTotalWeight(string weightSetNumber)
        {
            List<TestWeightItem> copyOfCurrentSet = GetCopyOfCurrentSet(weightSetNumber);
            decimal nominalSum = new decimal(0);
            foreach (TestWeightItem item in copyOfCurrentSet)
            {
                nominalSum += decimal.Parse(item.Nominal, Utilities.NumberFormat);
            }
            return nominalSum;
        }

        /// <summary>
        /// Any zero conventional value, including one that was empty in the file, makes the set
        /// incomplete; an empty set counts as complete.
        /// </summary>
        public static bool IsCMVComplete(string weightSetNumber)
        {
            List<TestWeightItem> copyOfCurrentSet = GetCopyOfCurrentSet(weightSetNumber);
            foreach (TestWeightItem item in copyOfCurrentSet)
            {
                Weight weight = Weight.Parse(item.Conventional);
                if (weight.Value == 0.0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
