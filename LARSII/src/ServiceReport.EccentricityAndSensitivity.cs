/*
 * Builds the XML sections of the service report for the comparator eccentricity and sensitivity
 * tests. Each builder casts item.Data to its result type and creates a "test" element from the
 * shared myDoc, marked with a flag attribute that names the layout. It then appends header
 * elements (mode, date, times and, in all but the last builder, temperatures and level states),
 * one or more "sample" rows and summary elements such as tolerance and testresult. The element is
 * returned unattached, for the caller to place in the report. Every node is created from myDoc
 * because XmlNode.AppendChild rejects nodes that belong to a different XmlDocument. The two small
 * helpers at the end let the second sensitivity builder create a text element or a "text"
 * attribute in one call.
 */
using System;
using System.Linq;
using System.Xml;
using PRIRONOR.DevicePackage;
using LARSII.Language;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Devices;
using System.Windows.Forms;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;

namespace LARSII
{
	public partial class ServiceReport
	{
		#region Create the necessary report section for the subtest eccentriciy test

		/// <summary>
		/// Builds the eccentricity section in which rows alternate between a center reading and an
		/// off-center reading. The "comparatoreccentricitytest" flag and six column headers
		/// describe the table. Header elements and a testparameter block come next, then one sample
		/// per weight value, then min, max, max deviation, specification and result.
		/// </summary>
		private XmlNode CreateReportComparatorEccentricity(DataItem item, string textForLabel)
		{
			// These locals are reused for every element. Each CreateNode call returns a fresh
			// node, so reassigning them never changes a node that is already appended.
			XmlNode xmlTestResult = null;
			XmlNode xmlParent = null;
			XmlAttribute xmlAttribute = null;
			XmlNode xmlChild = null;

			int nIndex = 0;
			Weight reading = null;
            // tagSwitch starts true and flips at the end of every pass, so it is true exactly on
            // even rows. It picks reading A and the "center" element on even rows, and reading B
            // and "offcenter" on odd rows.
            bool tagSwitch = true;
			// Create the parent XmlNode for the test result
            xmlParent = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
            xmlAttribute = myDoc.CreateAttribute("comparatoreccentricitytest");
            xmlAttribute.Value = "yes";
            xmlParent.Attributes.Append(xmlAttribute);
            xmlAttribute = myDoc.CreateAttribute("text");
            xmlAttribute.Value = textForLabel;
            xmlParent.Attributes.Append(xmlAttribute);

            // The column headers are plain attributes on the test element. "Nr." is fixed text and
            // the other five are localized captions from LanguageHelper.
            xmlAttribute = myDoc.CreateAttribute("col1text");
            xmlAttribute.Value = "Nr.";
            xmlParent.Attributes.Append(xmlAttribute);
            xmlAttribute = myDoc.CreateAttribute("col2text");
            xmlAttribute.Value = LanguageHelper.GetCaption("IDS_POSITION");
            xmlParent.Attributes.Append(xmlAttribute);
            xmlAttribute = myDoc.CreateAttribute("col3text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_REPORT_CENTER");
            xmlParent.Attributes.Append(xmlAttribute);
            xmlAttribute = myDoc.CreateAttribute("col4text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_OFFCENTER");
            xmlParent.Attributes.Append(xmlAttribute);
            xmlAttribute = myDoc.CreateAttribute("col5text");
            xmlAttribute.Value = LanguageHelper.GetCaption("IDS_DIFFERENCE");
            xmlParent.Attributes.Append(xmlAttribute);
            xmlAttribute = myDoc.CreateAttribute("col6text");
            xmlAttribute.Value = LanguageHelper.GetCaption("IDS_TIMESTAMP");
			xmlParent.Attributes.Append(xmlAttribute);

			// The cast throws InvalidCastException when the item carries any other result type,
			// before any row is built.
			ComparatorEccentricityTestResult testResult = (ComparatorEccentricityTestResult)item.Data;

			reading = null;
			tagSwitch = true;
			// line 1: Operating mode
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
			// The mode text comes from the class-wide GetOperatingModeForServiceReport, so every
			// section of one report shows the same mode.
			xmlTestResult.InnerText = GetOperatingModeForServiceReport();
            xmlParent.AppendChild(xmlTestResult);

			// line 2: Date
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
            // ToShortDateString and ToLongTimeString follow the current culture, so the date and
            // time texts change with the machine's regional settings.
            xmlTestResult.InnerText = testResult.StartDateTime.ToShortDateString();
            xmlParent.AppendChild(xmlTestResult);

			// line 3: Start time
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
            xmlTestResult.InnerText = testResult.StartDateTime.ToLongTimeString();
            xmlParent.AppendChild(xmlTestResult);

			// line 3: Start temp
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
            // A null temperature string becomes "n/a", so the starttemp element never has empty
            // text because of a missing value.
            xmlTestResult.InnerText = testResult.StartTemperature ?? "n/a";
            xmlParent.AppendChild(xmlTestResult);

            // line 4: Start level state
            if (testResult.StartLevelState == LevelState.LevelOk || testResult.StartLevelState == LevelState.LevelOut)
            {
                // Only LevelOk and LevelOut produce a startlevelstate element. Any other state
                // leaves the element out, so the report layout must cope with it being absent.
                xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                xmlTestResult.InnerText = Reports.ReportUtil.GetLevelStateTextForAdjTest(testResult.StartLevelState);
                xmlParent.AppendChild(xmlTestResult);
            }

			// line 5: End time
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
            xmlTestResult.InnerText = testResult.EndDateTime.ToLongTimeString();
            xmlParent.AppendChild(xmlTestResult);

			// line 5: End temp
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
            xmlTestResult.InnerText = testResult.EndTemperature ?? "n/a";
            xmlParent.AppendChild(xmlTestResult);

			// line 6: End level state
            if (testResult.EndLevelState == LevelState.LevelOk || testResult.EndLevelState == LevelState.LevelOut)
            {
                xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                // The end level state follows the same rule: other states write no endlevelstate
                // element.
                xmlTestResult.InnerText = Reports.ReportUtil.GetLevelStateTextForAdjTest(testResult.EndLevelState);
                xmlParent.AppendChild(xmlTestResult);
            }

			// create a parent node
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "testparameter", string.Empty);

			// line 7: Reference weight
            xmlChild = myDoc.CreateNode(XmlNodeType.Element, "testweight", string.Empty);
            xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = "Test Weight";
            xmlChild.Attributes.Append(xmlAttribute);
			// The reference weight is converted to the result unit before it is formatted, so the
			// test weight prints in the same unit as the readings.
			testResult.TestParameters.ReferenceWeight.ChangeToUnit(testResult.Unit);
			xmlChild.InnerText = testResult.TestParameters.ReferenceWeight.ToString();
			// The testparameter element gathers testweight and stabilizationtime and is attached
			// to the test element only after both children are added.
			xmlTestResult.AppendChild(xmlChild);

			// line 8: Stabilization time
            xmlChild = myDoc.CreateNode(XmlNodeType.Element, "stabilizationtime", string.Empty);
            xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = "Stabilization Time";
            xmlChild.Attributes.Append(xmlAttribute);
			// StabilizationTime is printed with its default ToString and a fixed " sec" suffix.
			xmlChild.InnerText = testResult.StabilizationTime.ToString() + " sec";
			xmlTestResult.AppendChild(xmlChild);

			// append the parent node to the main node
			xmlParent.AppendChild(xmlTestResult);

			// The service mode flag is read once, before the loop. When it is true, the odd rows
			// are labeled back, right, front and left; when false, front-left, back-left,
			// back-right and front-right.
			var service = DeviceManager.Instance.ServiceModeStatus;

			// generate the samples
			for (nIndex = 0; nIndex < testResult.WeightValues.Count; nIndex++)
			{
				// The loop runs once per entry in WeightValues. TimeStamps needs at least that
				// many entries, and GetReadingA and GetReadingB must accept every index nIndex /
				// 2.
				xmlChild = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);

                // create the index node
                xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "index", string.Empty);
				// The Nr column is 1-based, so row 0 prints "1".
				xmlTestResult.InnerText = (nIndex + 1).ToString();
				xmlChild.AppendChild(xmlTestResult);

                // create the position node
                xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "pos", string.Empty);
                // Rows 0, 2, 4, 6 and 8 are center placements, and rows 1, 3, 5 and 7 are the four
                // off-center positions. Row 9 and beyond match no case, so their pos element is
                // appended with empty text.
                switch (nIndex)
                {
                    case 0:
					case 2:
					case 4:
					case 6:
					case 8:
						xmlTestResult.InnerText = LanguageHelper.GetCaption("IDS_REPORT_CENTER");
						break;
                    case 1:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_BACK") : LanguageHelper.GetCaption("IDS_REPORT_FRONTLEFT");
						break;
                    case 3:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_RIGHT") : LanguageHelper.GetCaption("IDS_REPORT_BACKLEFT");
						break;
                    case 5:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_FRONT") : LanguageHelper.GetCaption("IDS_REPORT_BACKRIGHT");
						break;
                    case 7:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_LEFT") : LanguageHelper.GetCaption("IDS_REPORT_FRONTRIGHT");
						break;
                }
                xmlChild.AppendChild(xmlTestResult);

                // create the timestamp node
                xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
                // Timestamps are indexed by row, not by reading pair, so row 3 shows
                // TimeStamps[3].
                xmlTestResult.InnerText = testResult.TimeStamps[nIndex].ToLongTimeString();
                xmlChild.AppendChild(xmlTestResult);

				// create the reading nodes
				if (tagSwitch)
				{
					// Even row 2k reads A(k): row 0 gives A(0), row 2 gives A(1) and row 8 gives
					// A(4). An invalid reading leaves the element empty instead of printing a
					// value.
					reading = testResult.GetReadingA(nIndex / 2);
					xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "center", string.Empty);
					xmlTestResult.InnerText = reading.Valid ? reading.ToString(false) : string.Empty;
					xmlChild.AppendChild(xmlTestResult);
				}
				else
				{
					// Integer division pairs odd row 2k+1 with B(k), the same k as the A reading
					// on the row before: row 1 gives B(0) and row 3 gives B(1).
					reading = testResult.GetReadingB(nIndex / 2);
					xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "offcenter", string.Empty);
					xmlTestResult.InnerText = reading.Valid ? reading.ToString(false) : string.Empty;
					xmlChild.AppendChild(xmlTestResult);
				}

				// create and attach the difference node
				if (nIndex > 0 && nIndex % 2 == 0)
				{
					// Difference k goes on even row 2k+2, after A(k), B(k) and A(k+1) have been
					// shown: row 2 shows difference 0, row 4 shows 1 and row 8 shows 3. Row 0 and
					// the odd rows get no difference element.
					var index = nIndex / 2 - 1;
					xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "difference", string.Empty);
					xmlTestResult.InnerText = testResult.GetDifferenceAsString(index);
					// Magnitudes are compared, so a difference of -0.4 is flagged when
					// MaxDifference is 0.4 or -0.4. Every row whose magnitude equals it exactly
					// gets the ismaxdev flag, so a tie flags several rows.
					if (Math.Abs(testResult.Difference[index]) == Math.Abs(testResult.MaxDifference))
					{
						xmlAttribute = myDoc.CreateAttribute("ismaxdev");
						xmlAttribute.Value = "yes";
						xmlTestResult.Attributes.Append(xmlAttribute);
					}
					xmlChild.AppendChild(xmlTestResult);
				}

				xmlChild.AppendChild(xmlTestResult);

				// append the sample node to the main node
				xmlParent.AppendChild(xmlChild);

				// Flipping tagSwitch here keeps it equal to (nIndex % 2 == 0) for the next pass.
				if (tagSwitch)
				{
					tagSwitch = false;
				}
				else
				{
					tagSwitch = true;
				}
			}

			// create the min node
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "min", string.Empty);
            // The summary labels Min, Max, Max. Deviation, Specification and Test Result are fixed
            // English text. Only their values come from the result object.
            xmlAttribute = myDoc.CreateAttribute("text");
            xmlAttribute.Value = "Min";
            xmlTestResult.Attributes.Append(xmlAttribute);
			xmlTestResult.InnerText = testResult.GetMinimumAsString();
			xmlParent.AppendChild(xmlTestResult);

			// create the max node
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "max", string.Empty);
            xmlAttribute = myDoc.CreateAttribute("text");
            xmlAttribute.Value = "Max";
            xmlTestResult.Attributes.Append(xmlAttribute);
			xmlTestResult.InnerText = testResult.GetMaximumAsString();
			xmlParent.AppendChild(xmlTestResult);

			// create the max difference node
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "maxdifference", string.Empty);
            xmlAttribute = myDoc.CreateAttribute("text");
            xmlAttribute.Value = "Max. Deviation";
            xmlTestResult.Attributes.Append(xmlAttribute);
			xmlTestResult.InnerText = testResult.GetMaxDifferenceAsString();
			xmlParent.AppendChild(xmlTestResult);

			// create the specification node
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "tolerance", string.Empty);
            xmlAttribute = myDoc.CreateAttribute("text");
            xmlAttribute.Value = "Specification";
            xmlTestResult.Attributes.Append(xmlAttribute);
			// The specification text is followed by a space and the unit's ToString, for example
			// "0.5 mg" if the specification string is "0.5" and the unit prints as "mg".
			xmlTestResult.InnerText = testResult.GetSpecificationAsString() + " " + testResult.Unit.ToString();
            xmlParent.AppendChild(xmlTestResult);

			// create the test result node
            xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "testresult", string.Empty);
            xmlAttribute = myDoc.CreateAttribute("text");
            xmlAttribute.Value = "Test Result";
            xmlTestResult.Attributes.Append(xmlAttribute);
			// An aborted test shows the fixed text "Aborted" whatever Passed holds. Only completed
			// tests show the localized passed or failed caption.
			if (testResult.TestAborted)
			{
				xmlTestResult.InnerText = "Aborted";
			}
			else
			{
				xmlTestResult.InnerText = testResult.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
			}
			xmlParent.AppendChild(xmlTestResult);

			return xmlParent; ;
		}

		#endregion

		#region Create the necessary report section for the subtest eccentriciy test

		/// <summary>
		/// Builds the second eccentricity layout, flagged "comparatoreccentricitytest2". It has
		/// five columns headed by a displayed value and a deviation, and it uses the same row and
		/// difference mapping as the first layout. The reference weight is printed without unit
		/// conversion, there are no min and max elements, and the summary labels are localized.
		/// </summary>
		private XmlNode CreateReportComparatorEccentricity2(DataItem item, string textForLabel)
		{
			XmlNode xmlTestResult = null;
			XmlNode xmlParent = null;
			XmlAttribute xmlAttribute = null;
			XmlNode xmlChild = null;

			ComparatorEccentricityTestResult testResult = (ComparatorEccentricityTestResult)item.Data;

			int nIndex = 0;
			Weight reading = null;
			bool tagSwitch = true;
			// Create the parent XmlNode for the test result
			xmlParent = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("comparatoreccentricitytest2");
			xmlAttribute.Value = "yes";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = textForLabel;
			xmlParent.Attributes.Append(xmlAttribute);

			xmlAttribute = myDoc.CreateAttribute("col1text");
			xmlAttribute.Value = "Nr.";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col2text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_POSITION");
			xmlParent.Attributes.Append(xmlAttribute);
			// Col3 is fixed English "Displayed Value", while the other headers except "Nr." are
			// localized captions.
			xmlAttribute = myDoc.CreateAttribute("col3text");
			xmlAttribute.Value = "Displayed Value";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col4text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_DEVIATION");
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col5text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_TIMESTAMP");
			xmlParent.Attributes.Append(xmlAttribute);

			reading = null;
			tagSwitch = true;

			// line 1: Operating mode
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
			xmlTestResult.InnerText = GetOperatingModeForServiceReport();
			xmlParent.AppendChild(xmlTestResult);

			// line 2: Date
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
			xmlTestResult.InnerText = testResult.StartDateTime.ToShortDateString();
			xmlParent.AppendChild(xmlTestResult);

			// line 3: Start time
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
			xmlTestResult.InnerText = testResult.StartDateTime.ToLongTimeString();
			xmlParent.AppendChild(xmlTestResult);

			// line 3: Start temp
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
			xmlTestResult.InnerText = testResult.StartTemperature ?? "n/a";
			xmlParent.AppendChild(xmlTestResult);

            // line 4: Start level state
            if (testResult.StartLevelState == LevelState.LevelOk || testResult.StartLevelState == LevelState.LevelOut)
            {
                xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                xmlTestResult.InnerText = Reports.ReportUtil.GetLevelStateTextForAdjTest(testResult.StartLevelState);
                xmlParent.AppendChild(xmlTestResult);
            }

			// line 5: End time
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
			xmlTestResult.InnerText = testResult.EndDateTime.ToLongTimeString();
			xmlParent.AppendChild(xmlTestResult);

			// line 5: End temp
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
			xmlTestResult.InnerText = testResult.EndTemperature ?? "n/a";
			xmlParent.AppendChild(xmlTestResult);

            // line 6: End level state
            if (testResult.EndLevelState == LevelState.LevelOk || testResult.EndLevelState == LevelState.LevelOut)
            {
                xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                xmlTestResult.InnerText = Reports.ReportUtil.GetLevelStateTextForAdjTest(testResult.EndLevelState);
                xmlParent.AppendChild(xmlTestResult);
            }

			// create a parent node
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "testparameter", string.Empty);

			// line 7: Reference weight
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "testweight", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = "Test Weight";
			xmlChild.Attributes.Append(xmlAttribute);
			// Unlike the first layout, there is no ChangeToUnit call here, so the reference weight
			// prints in whatever unit it already holds.
			xmlChild.InnerText = testResult.TestParameters.ReferenceWeight.ToString();
			xmlTestResult.AppendChild(xmlChild);

			// line 8: Stabilization time
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "stabilizationtime", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = "Stabilization Time";
			xmlChild.Attributes.Append(xmlAttribute);
			xmlChild.InnerText = testResult.StabilizationTime.ToString() + " sec";
			xmlTestResult.AppendChild(xmlChild);

			// append the parent node to the main node
			xmlParent.AppendChild(xmlTestResult);

			// With service fixed to false, the odd rows always take the left-front, left-rear,
			// right-rear and right-front captions, whatever the device's service mode.
			var service = false;

			// generate the samples
			for (nIndex = 0; nIndex < testResult.WeightValues.Count; nIndex++)
			{
				xmlChild = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);

				// create the index node
				xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "index", string.Empty);
				xmlTestResult.InnerText = (nIndex + 1).ToString();
				xmlChild.AppendChild(xmlTestResult);

				// create the position node
				xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "pos", string.Empty);
				// Rows 0 to 8 get captions as in the first layout, and row 9 or later gets an
				// empty pos element.
				switch (nIndex)
				{
					case 0:
					case 2:
					case 4:
					case 6:
					case 8:
						xmlTestResult.InnerText = LanguageHelper.GetCaption("IDS_REPORT_CENTER");
						break;
					case 1:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_BACK") : LanguageHelper.GetCaption("IDS_REPORT_LEFTFRONT");
						break;
					case 3:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_RIGHT") : LanguageHelper.GetCaption("IDS_REPORT_LEFTREAR");
						break;
					case 5:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_FRONT") : LanguageHelper.GetCaption("IDS_REPORT_RIGHTREAR");
						break;
					case 7:
						xmlTestResult.InnerText = service ? LanguageHelper.GetCaption("IDS_REPORT_LEFT") : LanguageHelper.GetCaption("IDS_REPORT_RIGHTFRONT");
						break;
				}
				xmlChild.AppendChild(xmlTestResult);

				// create the timestamp node
				xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
				xmlTestResult.InnerText = testResult.TimeStamps[nIndex].ToLongTimeString();
				xmlChild.AppendChild(xmlTestResult);

				// create the reading nodes
				if (tagSwitch)
				{
					// Both branches write a "center" element, so the A reading on even rows and
					// the B reading on odd rows share the single "Displayed Value" column.
					reading = testResult.GetReadingA(nIndex / 2);
					xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "center", string.Empty);
					xmlTestResult.InnerText = reading.Valid ? reading.ToString(false) : string.Empty;
					xmlChild.AppendChild(xmlTestResult);
				}
				else
				{
					reading = testResult.GetReadingB(nIndex / 2);
					xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "center", string.Empty);
					xmlTestResult.InnerText = reading.Valid ? reading.ToString(false) : string.Empty;
					xmlChild.AppendChild(xmlTestResult);
				}

				// create and attach the difference node
				if (nIndex > 0 && nIndex % 2 == 0)
				{
					// Same mapping as the first layout: row 2k+2 shows difference k, and rows with
					// the largest magnitude carry ismaxdev.
					var index = nIndex / 2 - 1;
					xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "difference", string.Empty);
					xmlTestResult.InnerText = testResult.GetDifferenceAsString(index);
					if (Math.Abs(testResult.Difference[index]) == Math.Abs(testResult.MaxDifference))
					{
						xmlAttribute = myDoc.CreateAttribute("ismaxdev");
						xmlAttribute.Value = "yes";
						xmlTestResult.Attributes.Append(xmlAttribute);
					}
					xmlChild.AppendChild(xmlTestResult);
				}

				xmlChild.AppendChild(xmlTestResult);

				// append the sample node to the main node
				xmlParent.AppendChild(xmlChild);

				if (tagSwitch)
				{
					tagSwitch = false;
				}
				else
				{
					tagSwitch = true;
				}
			}

			// create the max difference node
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "maxdifference", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			// The summary labels here come from LanguageHelper instead of fixed English text.
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_MAXDEVIATION");
			xmlTestResult.Attributes.Append(xmlAttribute);
			xmlTestResult.InnerText = testResult.GetMaxDifferenceAsString();
			xmlParent.AppendChild(xmlTestResult);

			// create the specification node
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "tolerance", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_UI_SPECIFICATION");
			xmlTestResult.Attributes.Append(xmlAttribute);
			xmlTestResult.InnerText = testResult.GetSpecificationAsString() + " " + testResult.Unit.ToString();
			xmlParent.AppendChild(xmlTestResult);

			// create the test result node
			xmlTestResult = myDoc.CreateNode(XmlNodeType.Element, "testresult", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_UI_TESTRESULT");
			xmlTestResult.Attributes.Append(xmlAttribute);
			// Only Passed is checked, so this element shows the passed or failed caption even for
			// an aborted result.
			xmlTestResult.InnerText = testResult.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
			xmlParent.AppendChild(xmlTestResult);

			return xmlParent;
		}

		#endregion

		#region Create the necessary report section for the sensitivity test

		/// <summary>
		/// Builds the section for a SensitivityTestResult as a single sample row. The row holds the
		/// reference weight, the readings without and with it, their difference, the deviation and
		/// a timestamp, followed by sensitivity offset, specification and result.
		/// </summary>
		private XmlNode CreateReportSensitivity(DataItem item, string textForLabel)
		{
			XmlNode xmlParent = null;
			XmlNode xmlChild = null;
			XmlAttribute xmlAttribute = null;
			XmlNode xmlValue = null;

			xmlParent = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("sensitivitytest");
			xmlAttribute.Value = "yes";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = textForLabel;
			xmlParent.Attributes.Append(xmlAttribute);
			
			// Most headers are fixed English text. Only col4 is a localized caption.
			xmlAttribute = myDoc.CreateAttribute("col1text");
			xmlAttribute.Value = "Reference Weight";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col2text");
			xmlAttribute.Value = "Without Reference Weight";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col3text");
			xmlAttribute.Value = "With Reference Weight";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col4text");
			xmlAttribute.Value = LanguageHelper.GetCaption("IDS_DIFFERENCE");
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col5text");
			xmlAttribute.Value = "Deviation";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("col6text");
			xmlAttribute.Value = "Timestamp";
			xmlParent.Attributes.Append(xmlAttribute);

			// The cast throws InvalidCastException for any other result type, after the header
			// attributes are already built.
			var testResult = (SensitivityTestResult)item.Data;

			// line 1: Operating mode
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
			xmlChild.InnerText = GetOperatingModeForServiceReport();
			xmlParent.AppendChild(xmlChild);

			// line 2: Date
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
			xmlChild.InnerText = testResult.StartDateTime.ToShortDateString();
			xmlParent.AppendChild(xmlChild);

			// line 3: Start time
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
			xmlChild.InnerText = testResult.StartDateTime.ToLongTimeString();
			xmlParent.AppendChild(xmlChild);

			// line 3: Start temp
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
			// Null temperatures print "n/a", as in the eccentricity sections.
			xmlChild.InnerText = testResult.StartTemperature ?? "n/a";
			xmlParent.AppendChild(xmlChild);

            // line 4: Start level state
            if (testResult.StartLevelState == LevelState.LevelOk || testResult.StartLevelState == LevelState.LevelOut)
            {
                // Level state elements appear only for LevelOk or LevelOut.
                xmlChild = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                xmlChild.InnerText = Reports.ReportUtil.GetLevelStateTextForAdjTest(testResult.StartLevelState);
                xmlParent.AppendChild(xmlChild);
            }

			// line 5: End time
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
			xmlChild.InnerText = testResult.EndDateTime.ToLongTimeString();
			xmlParent.AppendChild(xmlChild);

			// line 5: End temp
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
			xmlChild.InnerText = testResult.EndTemperature ?? "n/a";
			xmlParent.AppendChild(xmlChild);

            // line 6: End level state
            if (testResult.EndLevelState == LevelState.LevelOk || testResult.EndLevelState == LevelState.LevelOut)
            {
                xmlChild = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                xmlChild.InnerText = Reports.ReportUtil.GetLevelStateTextForAdjTest(testResult.EndLevelState);
                xmlParent.AppendChild(xmlChild);
            }

			// create the child node
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);

			// create and attach the reference weight node
			xmlValue = myDoc.CreateNode(XmlNodeType.Element, "refweight", string.Empty);
			// The refweight element is always appended, so the row keeps its six cells. Its text
			// is filled only when the weight is Valid, otherwise the cell is empty. The next two
			// readings follow the same rule.
			if (testResult.RefWeight.Valid)
			{
				xmlValue.InnerText = testResult.RefWeight.ToString();
			}
			xmlChild.AppendChild(xmlValue);

			// create and attach the without reference weight node
			xmlValue = myDoc.CreateNode(XmlNodeType.Element, "withoutrefweight", string.Empty);
			if (testResult.Empty.Valid)
			{
				xmlValue.InnerText = testResult.Empty.ToString();
			}
			xmlChild.AppendChild(xmlValue);

			// create and attach the with reference weight node
			xmlValue = myDoc.CreateNode(XmlNodeType.Element, "withrefweight", string.Empty);
			if (testResult.WithLoad.Valid)
			{
				xmlValue.InnerText = testResult.WithLoad.ToString();
			}
			xmlChild.AppendChild(xmlValue);

			// create and attach the difference node
			xmlValue = myDoc.CreateNode(XmlNodeType.Element, "difference", string.Empty);
			// For an aborted test, difference, deviation and timestamp stay empty. TimeStamps[0]
			// is read only when the test was not aborted, so an aborted result needs no timestamp
			// entry.
			if (!testResult.TestAborted)
			{
				xmlValue.InnerText = testResult.GetDifferenceAsString();
			}
			xmlChild.AppendChild(xmlValue);

			// create and attach the deviation node
			xmlValue = myDoc.CreateNode(XmlNodeType.Element, "deviation", string.Empty);
			if (!testResult.TestAborted)
			{
				xmlValue.InnerText = testResult.GetDeviationAsString();
			}
			xmlChild.AppendChild(xmlValue);

			// create and attach the timestamp node
			xmlValue = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
			if (!testResult.TestAborted)
			{
				xmlValue.InnerText = testResult.TimeStamps[0].ToLongTimeString();
			}
			xmlChild.AppendChild(xmlValue);

			// append the sample node to the main node
			xmlParent.AppendChild(xmlChild);

			// create and attach the sensitivity offset node
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "sensitivityoffset", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = "Sensitivity Offset";
			xmlChild.Attributes.Append(xmlAttribute);
			if (!testResult.TestAborted)
			{
				// The offset is left empty for an aborted test, but the specification below is
				// always filled.
				xmlChild.InnerText = testResult.GetSensitivityOffsetAsString(true);
			}
			xmlParent.AppendChild(xmlChild);

			// create and attach the specification node
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "tolerance", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = "Specification";
			xmlChild.Attributes.Append(xmlAttribute);
			xmlChild.InnerText = testResult.GetSpecificationAsString(true);
			xmlParent.AppendChild(xmlChild);

			// create and attach the test result node
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "testresult", string.Empty);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = "Test Result";
			xmlChild.Attributes.Append(xmlAttribute);
			// "Aborted" takes precedence over the Passed flag.
			if (testResult.TestAborted)
			{
				xmlChild.InnerText = "Aborted";
			}
			else
			{
				xmlChild.InnerText = testResult.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
			}
			xmlParent.AppendChild(xmlChild);

			return xmlParent;
		}

		/// <summary>
		/// The comparator sensitivity test (SensitivityComWW): one row per weighing with the
		/// readings without (A) and with (B) the reference weight and their difference, then the
		/// reference weight, deviation, sensitivity offset, specification and result.
		/// </summary>
		private XmlNode CreateReportSensitivity2(DataItem item, string textForLabel)
		{
			// This layout has no column-header attributes. Its header carries only mode, date and
			// start time, with no temperatures, end time or level states.
			XmlNode xmlParent = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
			XmlAttribute xmlAttribute = myDoc.CreateAttribute("sensitivitytest2");
			xmlAttribute.Value = "yes";
			xmlParent.Attributes.Append(xmlAttribute);
			xmlAttribute = myDoc.CreateAttribute("text");
			xmlAttribute.Value = textForLabel;
			xmlParent.Attributes.Append(xmlAttribute);

			// Throws InvalidCastException if item.Data is not a ComparatorSensitivityTestResult.
			var testResult = (ComparatorSensitivityTestResult)item.Data;

			XmlNode xmlChild = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
			xmlChild.InnerText = GetOperatingModeForServiceReport();
			xmlParent.AppendChild(xmlChild);
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
			xmlChild.InnerText = testResult.StartDateTime.ToShortDateString();
			xmlParent.AppendChild(xmlChild);
			xmlChild = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
			xmlChild.InnerText = testResult.StartDateTime.ToLongTimeString();
			xmlParent.AppendChild(xmlChild);

			// One sample row is written per entry in Difference. GetReadingA(i) and GetReadingB(i)
			// must accept every such i, and they are formatted through ToString() without the
			// Valid check used in the other builders.
			for (int i = 0; i < testResult.Difference.Count; i++)
			{
				xmlChild = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);
				AppendTextNode(xmlChild, "nr", (i + 1).ToString());
				AppendTextNode(xmlChild, "withoutrefweight", testResult.GetReadingA(i).ToString());
				AppendTextNode(xmlChild, "withrefweight", testResult.GetReadingB(i).ToString());
				// The difference is formatted by Statistics.Format with the result's NER, the same
				// call that formats the deviation below.
				AppendTextNode(xmlChild, "difference", Statistics.Format(testResult.Difference[i], testResult.NER));
				xmlParent.AppendChild(xmlChild);
			}

			// AppendTextNode returns the new element, so its "text" label attribute can be
			// attached in the same statement. The reference weight is written whether or not the
			// test was aborted.
			AppendTextNode(xmlParent, "refweight", testResult.ReferenceWeight.ToString()).Attributes.Append(CreateTextAttribute("Reference Weight"));
			// An aborted test leaves the deviation and sensitivityoffset elements out entirely,
			// instead of writing them empty as CreateReportSensitivity does.
			if (!testResult.TestAborted)
			{
				AppendTextNode(xmlParent, "deviation", Statistics.Format(testResult.Deviation, testResult.NER)).Attributes.Append(CreateTextAttribute(LanguageHelper.GetCaption("IDS_DEVIATION")));
				AppendTextNode(xmlParent, "sensitivityoffset", testResult.GetSensitivityOffsetAsString()).Attributes.Append(CreateTextAttribute(LanguageHelper.GetCaption("IDS_SENSITIVITYOFFSET")));
			}
			AppendTextNode(xmlParent, "tolerance", testResult.GetSpecificationAsString()).Attributes.Append(CreateTextAttribute("Specification"));
			// The nested conditional gives "Aborted" first, then the localized passed or failed
			// caption.
			AppendTextNode(xmlParent, "testresult", testResult.TestAborted ? "Aborted" : (testResult.Passed ? LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed"))).Attributes.Append(CreateTextAttribute("Test Result"));
			return xmlParent;
		}

		/// <summary>
		/// Creates an element from myDoc, sets its text as InnerText so markup characters are
		/// escaped instead of parsed, appends it to parent and returns it for chaining.
		/// </summary>
		private XmlNode AppendTextNode(XmlNode parent, string name, string text)
		{
			XmlNode node = myDoc.CreateNode(XmlNodeType.Element, name, string.Empty);
			node.InnerText = text;
			parent.AppendChild(node);
			return node;
		}

		/// <summary>
		/// Returns a new, unattached "text" attribute owned by myDoc. Each call makes a separate
		/// instance, so one attribute is never shared between two elements.
		/// </summary>
		private XmlAttribute CreateTextAttribute(string text)
		{
			XmlAttribute attribute = myDoc.CreateAttribute("text");
			attribute.Value = text;
			return attribute;
		}

		#endregion
	}
}
