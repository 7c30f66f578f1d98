/*
 * Builds the XML fragments that a service report uses for three comparator tests: an A-B
 * repeatability run, a differential linearity run, and a differential linearity run whose readings
 * come in groups of three. Each method casts the DataItem's Data to its own result type and
 * creates a detached "test" element through the shared myDoc document. It marks that element with
 * a flag attribute and column captions, then appends test conditions, one "sample" element per
 * table row, and the summary figures. No method inserts the element into the document, so the
 * caller must append the returned node, and it must do so under myDoc, which owns the node.
 * Captions are partly fixed English strings and partly localized through LanguageHelper.
 */
using System.Collections.Generic;
using System.Xml;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
using LARSII.Language;
using LARSII.Reports;

namespace LARSII
{
    /// <summary>
    /// Diese Klasse übernimmt die Erstellung von Serviceberichten
    /// </summary>
    public partial class ServiceReport
    {
        /// <summary>
        /// Ergebnis des Testes Comparator-Wiederholbarkeit 2
        /// </summary>
        private XmlNode CreateReportWeighComRepeatability2(DataItem item, string textForLabel)
        {
            // These locals are shared by every section below. tmpNode and tmpInfo are reassigned
            // for each child element, so each element must be appended before its variable is
            // reused.
            XmlNode tmpNode = null;
            XmlNode tmpInfo = null;
            XmlNode meanNode = null;
            XmlAttribute tmpAttribute = null;
            XmlNode sampleNode = null;
            int i;
            Weight tempWeight = null;
            bool isSideA;
            int count;


            // Testroot (repeatabilitytest)
            meanNode = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
            // All three methods give their root the same element name "test", so this attribute,
            // named after the test type with the value "yes", is what tells the kinds apart in the
            // output. The colNtext attributes that follow set the five column headers, and only
            // the difference header among them is localized.
            tmpAttribute = myDoc.CreateAttribute("weighcomrepeatabilitytest");
            tmpAttribute.Value = "yes";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = textForLabel;
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col1text");
            tmpAttribute.Value = "Nr.";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col2text");
            tmpAttribute.Value = "A Reading";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col3text");
            tmpAttribute.Value = "B Reading";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col4text");
            tmpAttribute.Value = LanguageHelper.GetCaption("IDS_DIFFERENCE");
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col5text");
            tmpAttribute.Value = "Timestamp";
            meanNode.Attributes.Append(tmpAttribute);

            // The cast throws InvalidCastException if the item holds another result type. This
            // method has no catch, so the exception reaches the caller.
            ComparatorRepeatabilityABATestResult result = (ComparatorRepeatabilityABATestResult)item.Data;

            // TestInfo (testcondition)
            tempWeight = null;
            // isSideA starts true, so the first sample row (i = 0) is an A reading, and the rows
            // then alternate A, B, A, B.
            isSideA = true;
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
            tmpInfo.InnerText = GetOperatingModeForServiceReport();
            meanNode.AppendChild(tmpInfo);
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
            // ToShortDateString and ToLongTimeString use the current culture's formats, so the
            // date and time text depends on the thread culture when the report is built.
            tmpInfo.InnerText = result.StartDateTime.ToShortDateString();
            meanNode.AppendChild(tmpInfo);
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
            tmpInfo.InnerText = result.StartDateTime.ToLongTimeString();
            meanNode.AppendChild(tmpInfo);
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
            // The temperature is a string on the result. A null value is written as "n/a" rather
            // than leaving the element empty.
            tmpInfo.InnerText = result.StartTemperature != null ? result.StartTemperature : "n/a";
            meanNode.AppendChild(tmpInfo);
            // A level-state element is written only for NotLevel or Unstable, so a run that
            // started level produces no startlevelstate element at all. The same rule applies to
            // the end state below.
            if (result.StartLevelState == LevelState.NotLevel || result.StartLevelState == LevelState.Unstable)
            {
                tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                tmpInfo.InnerText = ReportUtil.GetLevelStateTextForAdjTest(result.StartLevelState);
                meanNode.AppendChild(tmpInfo);
            }
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
            tmpInfo.InnerText = result.EndDateTime.ToLongTimeString();
            meanNode.AppendChild(tmpInfo);
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
            tmpInfo.InnerText = result.EndTemperature != null ? result.EndTemperature : "n/a";
            meanNode.AppendChild(tmpInfo);
            if (result.EndLevelState == LevelState.NotLevel || result.EndLevelState == LevelState.Unstable)
            {
                tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                tmpInfo.InnerText = ReportUtil.GetLevelStateTextForAdjTest(result.EndLevelState);
                meanNode.AppendChild(tmpInfo);
            }
            // testparameter groups the reference weight and the stabilization time. It is appended
            // to the root only after both children are filled in.
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "testparameter", string.Empty);
            // Testweight
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "testweight", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Test Weight";
            tmpInfo.Attributes.Append(tmpAttribute);
            tmpInfo.InnerText = result.ReferenceWeight.ToString();
            tmpNode.AppendChild(tmpInfo);
            // Stabilization Time
            tmpInfo = myDoc.CreateNode(XmlNodeType.Element, "stabilizationtime", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Stabilization Time";
            tmpInfo.Attributes.Append(tmpAttribute);
            // StabilizationTime is rendered with its default ToString plus a fixed " sec" suffix,
            // so 10 becomes "10 sec".
            tmpInfo.InnerText = result.StabilizationTime.ToString() + " sec";
            tmpNode.AppendChild(tmpInfo);
            meanNode.AppendChild(tmpNode);

            // Samples
            count = -1;
            string strTemp = string.Empty;
            // There is one row per entry of WeightValues. TimeStamps is indexed with the same i,
            // so it must have at least as many entries as WeightValues.
            for (i = 0; i < result.WeightValues.Count; i++)
            {
                sampleNode = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);

                // Index
                if (count < 0)
                {
                    strTemp = "1";
                    count++;
                }
                else
                {
                    strTemp = count.ToString();
                }
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "index", string.Empty);
                tmpNode.InnerText = strTemp + (isSideA ? "A" : "B");
                sampleNode.AppendChild(tmpNode);

                // Timestamp
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
                tmpNode.InnerText = result.TimeStamps[i].ToLongTimeString();
                sampleNode.AppendChild(tmpNode);

                // Readings
                if (isSideA)
                {
                    // Even rows are A readings and odd rows are B readings, both looked up by i /
                    // 2. Rows 0, 2 and 4 read A[0], A[1] and A[2], and rows 1, 3 and 5 read B[0],
                    // B[1] and B[2]. An invalid weight leaves the cell empty instead of printing a
                    // value.
                    tempWeight = result.GetReadingA(i / 2);
                    tmpNode = myDoc.CreateNode(XmlNodeType.Element, "readingA", string.Empty);
                    tmpNode.InnerText = tempWeight.Valid ? tempWeight.ToString(false) : string.Empty;
                    sampleNode.AppendChild(tmpNode);
                }
                else
                {
                    tempWeight = result.GetReadingB(i / 2);
                    tmpNode = myDoc.CreateNode(XmlNodeType.Element, "readingB", string.Empty);
                    tmpNode.InnerText = tempWeight.Valid ? tempWeight.ToString(false) : string.Empty;
                    sampleNode.AppendChild(tmpNode);
                }

                // Difference
                if ((i > 0) && (i % 2 == 0))
                {
                    tmpNode = myDoc.CreateNode(XmlNodeType.Element, "difference", string.Empty);
                    tmpNode.InnerText = Statistics.Format(result.Difference[i / 2 - 1], result.Precision + 1);
                    sampleNode.AppendChild(tmpNode);
                }

                meanNode.AppendChild(sampleNode);

                // The side flips after every row, but count advances only when leaving an A row.
                // That is what makes a B row and the A row after it share a number.
                if (isSideA)
                {
                    isSideA = false;
                    count++;
                }
                else
                {
                    isSideA = true;
                }
            }

            // Mean
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "mean", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Mean";
            tmpNode.Attributes.Append(tmpAttribute);
            tmpNode.InnerText = result.GetMeanAsString();
            meanNode.AppendChild(tmpNode);

            // Min
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "min", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Min";
            tmpNode.Attributes.Append(tmpAttribute);
            tmpNode.InnerText = result.GetMinimumAsString();
            meanNode.AppendChild(tmpNode);

            // Max
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "max", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Max";
            tmpNode.Attributes.Append(tmpAttribute);
            tmpNode.InnerText = result.GetMaximumAsString();
            meanNode.AppendChild(tmpNode);

            // Std.Dev.
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "stddev", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Std.Dev.";
            tmpNode.Attributes.Append(tmpAttribute);
            tmpNode.InnerText = result.GetStdDeviationAsString();
            meanNode.AppendChild(tmpNode);

            // Tolerance
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "specification", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Specification";
            tmpNode.Attributes.Append(tmpAttribute);
            tmpNode.InnerText = result.GetTargetAsString(true);
            meanNode.AppendChild(tmpNode);

            // Result
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "testresult", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Test Result";
            tmpNode.Attributes.Append(tmpAttribute);
            // The pass/fail text is localized through the ttPassed and ttFailed captions. Unlike
            // the linearity reports, it is written unconditionally and has no aborted case.
            tmpNode.InnerText = result.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
            meanNode.AppendChild(tmpNode);

            return meanNode;
        }



        /// <summary>
        /// Ergebnis des Testes Komparator-Linearität-Differenz
        /// </summary>
        private XmlNode CreateReportLinearityDifferential(DataItem item, string textForLabel)
        {
            // This method follows the repeatability pattern, but each row is one complete
            // measurement across six columns, and no testparameter block is written.
            XmlNode tmpNode = null;
            XmlNode meanNode = null;
            XmlAttribute tmpAttribute = null;
            XmlNode sampleNode = null;
            int i;

            // Testroot (linearitydifferentialtest)
            meanNode = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
            // This is the marker attribute for this test kind. col6text, the timestamp header, is
            // localized, while the other headers are fixed English text.
            tmpAttribute = myDoc.CreateAttribute("linearitydifferentialtest");
            tmpAttribute.Value = "yes";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = textForLabel;
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col1text");
            tmpAttribute.Value = "Nr.";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col2text");
            tmpAttribute.Value = "Preload Step";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col3text");
            tmpAttribute.Value = "Preload Weight";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col4text");
            tmpAttribute.Value = "*Test Weights";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col5text");
            tmpAttribute.Value = "Deviation";
            meanNode.Attributes.Append(tmpAttribute);
            tmpAttribute = myDoc.CreateAttribute("col6text");
            tmpAttribute.Value = LanguageHelper.GetCaption("IDS_TIMESTAMP");
            meanNode.Attributes.Append(tmpAttribute);

            // The cast throws InvalidCastException if Data is not a
            // LinearityDifferentialTestResult, and there is no catch here.
            LinearityDifferentialTestResult result = (LinearityDifferentialTestResult)item.Data;

            // TestInfo (testcondition)
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
            tmpNode.InnerText = GetOperatingModeForServiceReport();
            meanNode.AppendChild(tmpNode);
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
            tmpNode.InnerText = result.StartDateTime.ToShortDateString();
            meanNode.AppendChild(tmpNode);
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
            tmpNode.InnerText = result.StartDateTime.ToLongTimeString();
            meanNode.AppendChild(tmpNode);
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
            tmpNode.InnerText = result.StartTemperature != null ? result.StartTemperature : "n/a";
            meanNode.AppendChild(tmpNode);
            if (result.StartLevelState == LevelState.NotLevel || result.StartLevelState == LevelState.Unstable)
            {
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                tmpNode.InnerText = ReportUtil.GetLevelStateTextForAdjTest(result.StartLevelState);
                meanNode.AppendChild(tmpNode);
            }
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
            tmpNode.InnerText = result.EndDateTime.ToLongTimeString();
            meanNode.AppendChild(tmpNode);
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
            tmpNode.InnerText = result.EndTemperature != null ? result.EndTemperature : "n/a";
            meanNode.AppendChild(tmpNode);
            if (result.EndLevelState == LevelState.NotLevel || result.EndLevelState == LevelState.Unstable)
            {
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                tmpNode.InnerText = ReportUtil.GetLevelStateTextForAdjTest(result.EndLevelState);
                meanNode.AppendChild(tmpNode);
            }

            // Samples
            for (i = 0; i < result.ActualNumberOfSamples; i++)
            {
                sampleNode = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);

                // Index
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "index", string.Empty);
                tmpNode.InnerText = (i+1).ToString();
                sampleNode.AppendChild(tmpNode);

                // PreloadWeight
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "preloadweight", string.Empty);
                // Only the preload weight is checked for validity, and an invalid one gives an
                // empty cell. Preload and test weight are printed without that check.
                if (result.PreloadWeight[i].Valid)
                {
                    tmpNode.InnerText = result.PreloadWeight[i].ToString(false);
                }
                else
                {
                    tmpNode.InnerText = string.Empty;
                }
                sampleNode.AppendChild(tmpNode);

                // Preload 
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "preload", string.Empty);
                tmpNode.InnerText = result.Preload[i].ToString(false);
                sampleNode.AppendChild(tmpNode);

                // TestWeight
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "testweight", string.Empty);
                tmpNode.InnerText = result.TestWeights[i].ToString(false);
                sampleNode.AppendChild(tmpNode);

                // Deviation
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "deviation", string.Empty);
                // The result formats the deviation itself, given the sample index.
                tmpNode.InnerText = result.GetDeviationAsString(i);
                sampleNode.AppendChild(tmpNode);

                // Timestamp
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
                tmpNode.InnerText = result.TimeStamps[i].ToLongTimeString();
                sampleNode.AppendChild(tmpNode);

                meanNode.AppendChild(sampleNode);
            }

            // Mean
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "mean", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Mean of Difference";
            tmpNode.Attributes.Append(tmpAttribute);
            tmpNode.InnerText = result.GetMeanOfDifferenceAsString();
            meanNode.AppendChild(tmpNode);

            // Linearity Deviation
            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "lindev", string.Empty);
            tmpAttribute = myDoc.CreateAttribute("text");
            tmpAttribute.Value = "Lin. Deviation";
            tmpNode.Attributes.Append(tmpAttribute);
            tmpNode.InnerText = result.GetLinearityDeviationAsString();
            meanNode.AppendChild(tmpNode);

            // Specification and test result are both left out when the tolerance is not valid, so
            // such a report ends with only the mean and the linearity deviation.
            if (result.TestParameters.ToleranceIsValid)
            {
                // Tolerance
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "tolerance", string.Empty);
                tmpAttribute = myDoc.CreateAttribute("text");
                tmpAttribute.Value = "Specification";
                tmpNode.Attributes.Append(tmpAttribute);
                tmpNode.InnerText = result.GetSpecificationAsString(true);
                meanNode.AppendChild(tmpNode);

                // Result
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "testresult", string.Empty);
                tmpAttribute = myDoc.CreateAttribute("text");
                tmpAttribute.Value = "Test Result";
                tmpNode.Attributes.Append(tmpAttribute);

                // An aborted test reports "Aborted" whatever Passed says. That word is fixed
                // English, not a localized caption.
                if (result.TestAborted)
                {
                    tmpNode.InnerText = "Aborted";
                }
                else
                {
                    tmpNode.InnerText = result.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
                }
                meanNode.AppendChild(tmpNode);
            }

            return meanNode;
        }


        /// <summary>
        /// Ergebnis des Testes Komparator-Linearität-Differenz ohne Konvertierung 
        /// </summary>
        private XmlNode CreateReportLinearityDifferential2(DataItem item, string textForLabel)
        {
            // The whole body runs inside a catch-all. Any exception, including a failed cast or an
            // index past the end of an array, makes the method return null, so the caller must
            // handle null.
            try
            {
                XmlNode tmpNode = null;
                XmlNode meanNode = null;
                XmlAttribute tmpAttribute = null;
                XmlNode sampleNode = null;
                int i;

                // Testroot (linearitydifferentialtest2)
                meanNode = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
                // Eight column headers are declared: a row may carry the number, the preload step,
                // a with-preload reading, a with-reference reading, the difference, the
                // mean-corrected difference, the deviation and the timestamp.
                tmpAttribute = myDoc.CreateAttribute("linearitydifferentialtest2");
                tmpAttribute.Value = "yes";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("text");
                tmpAttribute.Value = textForLabel;
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col1text");
                tmpAttribute.Value = "Nr.";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col2text");
                tmpAttribute.Value = "Preload Step";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col3text");
                tmpAttribute.Value = "With Preload Weight";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col4text");
                tmpAttribute.Value = "With Ref. Weight";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col5text");
                tmpAttribute.Value = "Difference";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col6text");
                tmpAttribute.Value = "Mean Corr. Diff.";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col7text");
                tmpAttribute.Value = "Deviation";
                meanNode.Attributes.Append(tmpAttribute);
                tmpAttribute = myDoc.CreateAttribute("col8text");
                tmpAttribute.Value = LanguageHelper.GetCaption("IDS_TIMESTAMP");
                meanNode.Attributes.Append(tmpAttribute);

                // A wrong Data type throws here, and the catch below turns that into a null
                // return.
                ComparatorLinearityTestResult result = (ComparatorLinearityTestResult)item.Data;

                // TestInfo (testcondition)
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
                tmpNode.InnerText = GetOperatingModeForServiceReport();
                meanNode.AppendChild(tmpNode);
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
                tmpNode.InnerText = result.StartDateTime.ToShortDateString();
                meanNode.AppendChild(tmpNode);
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
                tmpNode.InnerText = result.StartDateTime.ToLongTimeString();
                meanNode.AppendChild(tmpNode);
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
                tmpNode.InnerText = result.StartTemperature != null ? result.StartTemperature : "n/a";
                meanNode.AppendChild(tmpNode);
                if (result.StartLevelState == LevelState.NotLevel || result.StartLevelState == LevelState.Unstable)
                {
                    tmpNode = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                    tmpNode.InnerText = ReportUtil.GetLevelStateTextForAdjTest(result.StartLevelState);
                    meanNode.AppendChild(tmpNode);
                }
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
                tmpNode.InnerText = result.EndDateTime.ToLongTimeString();
                meanNode.AppendChild(tmpNode);
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
                tmpNode.InnerText = result.EndTemperature != null ? result.EndTemperature : "n/a";
                meanNode.AppendChild(tmpNode);
                if (result.EndLevelState == LevelState.NotLevel || result.EndLevelState == LevelState.Unstable)
                {
                    tmpNode = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                    tmpNode.InnerText = ReportUtil.GetLevelStateTextForAdjTest(result.EndLevelState);
                    meanNode.AppendChild(tmpNode);
                }
                // Unlike the repeatability report, this testparameter block holds only the
                // stabilization time.
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "testparameter", string.Empty);
                // Stabilization Time
                XmlNode stabilizationTimeNode = myDoc.CreateNode(XmlNodeType.Element, "stabilizationtime", string.Empty);
                tmpAttribute = myDoc.CreateAttribute("text");
                tmpAttribute.Value = "Stabilization Time";
                stabilizationTimeNode.Attributes.Append(tmpAttribute);
                stabilizationTimeNode.InnerText = result.StabilizationTime.ToString() + " sec";
                tmpNode.AppendChild(stabilizationTimeNode);
                meanNode.AppendChild(tmpNode);


                // This buffer is reused for one group of up to three readings. It is cleared at
                // the start of each group so values from the previous group never carry into the
                // next.
                List<Weight> weights = new List<Weight>(3);


                // Samples
                for (int j = 0; j < result.NumberOfWeighings; j++)
                {
                    weights.Clear();
                    if (result.WeightValues.Count > j * 3) weights.Add(result.WeightValues[j * 3]);
                    if (result.WeightValues.Count > j * 3 + 1) weights.Add(result.WeightValues[j * 3 + 1]);
                    if (result.WeightValues.Count > j * 3 + 2) weights.Add(result.WeightValues[j * 3 + 2]);
                    // An empty group means the readings ran out before NumberOfWeighings was
                    // reached. Every later group would also be empty, so the loop stops.
                    if (weights.Count < 1) break;

                    for (i = 0; i < weights.Count; i++)
                    {
                        sampleNode = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);

                        // Only the first row of a group carries the group number and the preload
                        // step, so the rows read as one block in the table. PreloadStep is indexed
                        // by group, not by reading.
                        if (i == 0)
                        {
                            // Index
                            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "index", string.Empty);
                            tmpNode.InnerText = (j + 1).ToString();
                            sampleNode.AppendChild(tmpNode);

                            // PreloadWeight
                            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "preloadweight", string.Empty);
                            if (result.PreloadStep[j].Valid)
                            {
                                tmpNode.InnerText = result.PreloadStep[j].ToString(false);
                            }
                            else
                            {
                                tmpNode.InnerText = string.Empty;
                            }
                            sampleNode.AppendChild(tmpNode);
                        }

                        // Within a group, the first and third readings are with the preload only
                        // and the middle one is with the reference weight. Only i == 1 reaches the
                        // else branch, so weights[1] there is the same as weights[i].
                        if ((i == 0) || (i == 2))
                        {
                            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "withpreload", string.Empty);
                            tmpNode.InnerText = weights[i].ToString(false);
                            sampleNode.AppendChild(tmpNode);
                        }
                        else
                        {
                            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "withtestweight", string.Empty);
                            tmpNode.InnerText = weights[1].ToString(false);
                            sampleNode.AppendChild(tmpNode);
                        }

                        // The group's difference, mean-corrected difference and deviation appear
                        // only on its third row, so a group cut short to one or two readings shows
                        // none of them. Difference is passed NER as the digit argument and the
                        // mean-corrected difference NER + 1.
                        if (i == 2)
                        {
                            // Difference 
                            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "difference", string.Empty);
                            tmpNode.InnerText = Statistics.Format(result.Difference[j], result.NER);
                            sampleNode.AppendChild(tmpNode);

                            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "meancorrecteddiff", string.Empty);
                            tmpNode.InnerText = Statistics.Format(result.MeanCorrectedDifference[j], result.NER + 1);
                            sampleNode.AppendChild(tmpNode);

                            // Deviation
                            tmpNode = myDoc.CreateNode(XmlNodeType.Element, "deviation", string.Empty);
                            tmpNode.InnerText = result.GetDeviationAsString(j);
                            sampleNode.AppendChild(tmpNode);
                        }

                        // Timestamp
                        tmpNode = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
                        // Timestamps use the flat index 3j + i, which matches the reading's
                        // position in WeightValues. TimeStamps must therefore be at least as long
                        // as the readings used.
                        tmpNode.InnerText = result.TimeStamps[j * 3 + i].ToLongTimeString();
                        sampleNode.AppendChild(tmpNode);
                        meanNode.AppendChild(sampleNode);
                    }
                }

                // Mean
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "meanofdiff", string.Empty);
                tmpAttribute = myDoc.CreateAttribute("text");
                tmpAttribute.Value = "Mean of Difference";
                tmpNode.Attributes.Append(tmpAttribute);
                tmpNode.InnerText = result.GetMeanOfDifferenceAsString() + " " + result.Unit;
                meanNode.AppendChild(tmpNode);

                // Linearity Deviation
                tmpNode = myDoc.CreateNode(XmlNodeType.Element, "lindev", string.Empty);
                tmpAttribute = myDoc.CreateAttribute("text");
                tmpAttribute.Value = "Lin. Deviation";
                tmpNode.Attributes.Append(tmpAttribute);
                tmpNode.InnerText = result.GetLinearityDeviationAsString(true);
                meanNode.AppendChild(tmpNode);


                // As in the other linearity report, specification and result are written only for
                // a valid tolerance, but this report has no aborted case.
                if (result.TestParameters.ToleranceIsValid)
                {
                    // Tolerance
                    tmpNode = myDoc.CreateNode(XmlNodeType.Element, "tolerance", string.Empty);
                    tmpAttribute = myDoc.CreateAttribute("text");
                    tmpAttribute.Value = "Specification";
                    tmpNode.Attributes.Append(tmpAttribute);
                    tmpNode.InnerText = result.GetSpecificationAsString() + " " + result.Unit;
                    meanNode.AppendChild(tmpNode);

                    // Result
                    tmpNode = myDoc.CreateNode(XmlNodeType.Element, "testresult", string.Empty);
                    tmpAttribute = myDoc.CreateAttribute("text");
                    tmpAttribute.Value = "Test Result";
                    tmpNode.Attributes.Append(tmpAttribute);
                    tmpNode.InnerText = result.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
                    meanNode.AppendChild(tmpNode);
                }

                return meanNode;
            }
            catch
            {
                // Null is the failure signal, and whatever was built before the exception is
                // discarded.
                return null;
            }
        }


    } // class ServiceReport
} // namespace LARSII
