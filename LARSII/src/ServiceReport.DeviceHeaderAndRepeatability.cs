/*
 * Builds parts of a service report as XML nodes created from the class's shared myDoc document,
 * and provides two lookups that describe the connected instrument. CreateDeviceHeaderForReport
 * combines three sources into one device element: the comparator balance settings in CCSettings, a
 * device record fetched through the service's ARM client, and the current device's calibration due
 * date. The two repeatability builders cast the DataItem's payload to a specific test result type.
 * Each turns that result into a test element holding column headings, start and end conditions, a
 * parameter block, one sample element per reading and closing statistics. Nodes are created by
 * myDoc but returned unattached, so callers insert them into the document themselves.
 */
using System;
using System.Linq;
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Tests;
using LARSII.Language;
using LARSII.Reports;
using LARSII.Modules;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.DSMTools;
using System.Xml;


namespace LARSII
{
    public partial class ServiceReport
    {
        #region CreateReport routines
        
        /// <summary>
        /// Determine if the instrument firmware responded to the XP0314 command.
        /// This procedure is used to compensate for a difference between how 
        /// first-level service customer firmware and normal customer firmware
        /// respond to XP0314.
        /// </summary>
        private Boolean DeviceRespondToXP0314(Platforms platform)
        {
            // Reads the product name from the current device's data block; its text is tested by
            // prefix against the list below.
            DataItem dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.PRODUCTNAME);
            // Prefixes are compared with StartsWith, so "MP." accepts any product name beginning
            // with those three characters, while the others need all six characters. For example,
            // "WM.T00" matches "WM.T001" but not "WM.T01".
            string[] ndatResponsesToXP0314 = { "DA.000",
                                            "DP.000",
                                            "MP.",
                                            "WF.000",
                                            "WM.000",
                                            "WM.T00",
                                            "WS.000",
                                            "AT.T00"};

            // The first response is based on the NDAT.
            foreach (string ndatResponse in ndatResponsesToXP0314)
            {
                // The null check sits inside the loop, so a product name with no data fails every
                // prefix and falls through to the platform test instead of deciding the result by
                // itself.
                if (dataItem.Data != null && dataItem.Data.ToString().StartsWith(ndatResponse))
                {
                    return true;
                }
            }

            // The second response is based on the Platform.
            switch (platform)
            {
                // Any of these seven platforms counts as responding even when the product name
                // matched no prefix; every other platform leaves the result to the final false.
                case Platforms.X505C:
                case Platforms.X205C:
                case Platforms.X105:
                case Platforms.X210C:
                case Platforms.X210F:
                case Platforms.XPErgo:
                case Platforms.XPErgoFixedWeighDown:
                    return true;
                default:
                    break;
            }

            // If we get this far, none of the above was true so the relevant
            // firmware did not respond to XP0314.
            return false;
        }

        /// <summary>
        /// Gets the Module Name for the "Instrument Serials Information"
        /// section of the Service Reports.
        /// </summary>
        private string GetModuleName(string family, short deviceID)
        {
            // Family must equal "UV/VIS" exactly, and string equality here is case-sensitive. Any
            // family other than the two handled here yields an empty string at the end.
            if (family == "UV/VIS")
            {
                // IDs 0 through 11 have names; anything else, including negative values, gets the
                // parenthesised unknown label.
                switch (deviceID)
                {
                    case 0:
                        return "Instrument";
                    case 1:
                        return "Device board";
                    case 2:
                        return "Spectrograph/sensor board";
                    case 3:
                        return "Connector board";
                    case 4:
                        return "Swing arm board";
                    case 5:
                        return "Shutter board";
                    case 6:
                        return "Main board";
                    case 7:
                        return "CPU";
                    case 8:
                        return "Terminal";
                    case 9:
                        return "Cuvette Changer";
                    case 10:
                        return "CertiRef";
                    case 11:
                        return "FillPalMini";
                    default:
                        return "(unknown module)";
                }
            }
            // The Titration table is sparse: 0–16, 30–37, 40–44 and 50 are handled, while gaps
            // such as 20, 38 or 47 fall to the default.
            if (family == "Titration")
            {
                switch (deviceID)
                {
                    case 0:
                        return "Instrument";
                    case 1:
                        return "CPU";
                    case 2:
                        return "Terminal";
                    case 3:
                        return "Main board";

                    // IDs 4 and 5 return the same label, as do 7 and 8, so the returned text alone
                    // does not tell these IDs apart.
                    case 4:
                        return "FW-CL-GT-Main board";
                    case 5:
                        return "FW-CL-GT-Main board";

                    case 6:
                        return "FW-CL-Coul-Main board";
                    case 7:
                        return "FW-CL-GT-Sensor board";
                    case 8:
                        return "FW-CL-GT-Sensor board";
                    case 9:
                        return "FW-CL-Coul-Sensor board";

                    case 10:
                        return "Analog board 1";
                    case 11:
                        return "Analog board 2";
                    case 12:
                        return "Analog board 3";
                    case 13:
                        return "Conductivity board 1";
                    case 14:
                        return "Conductivity board 2";
                    case 15:
                        return "Conductivity board 3";
                    case 16:
                        return "Coulometry board 4";

                    // Dosing units 1 to 8 sit at IDs 30 to 37, so the label number is deviceID
                    // minus 29. For example, 33 gives "Dosing unit 4".
                    case 30:
                        return "Dosing unit 1";
                    case 31:
                        return "Dosing unit 2";
                    case 32:
                        return "Dosing unit 3";
                    case 33:
                        return "Dosing unit 4";
                    case 34:
                        return "Dosing unit 5";
                    case 35:
                        return "Dosing unit 6";
                    case 36:
                        return "Dosing unit 7";
                    case 37:
                        return "Dosing unit 8";

                    case 40:
                        return "LiquidHandler 1";
                    case 41:
                        return "LiquidHandler 2";

                    case 42:
                        return "LevelSensor 1";
                    case 43:
                        return "LevelSensor 2";

                    case 44:
                        return "Test Unit";

                    // ID 50 returns the same words as the default but without parentheses, so the
                    // two unknown cases stay distinguishable in the report text.
                    case 50:
                        return "unknown module";

                    default:
                        return "(unknown module)";
                }

            }
            // Reached only for families other than UV/VIS and Titration, since both branches
            // return from every case.
            return string.Empty;
        }

        /// <summary>
        /// Builds the report header's device element from the comparator weighing settings, the
        /// matching ARM device record and the current device's calibration due date, returning null
        /// if any step throws.
        /// </summary>
        private XmlNode CreateDeviceHeaderForReport(DataItem item, string textForLabel)
        {

            XmlNode header = null;
            XmlAttribute attribute = null;
            PRIRONOR.Lars.Core.ArmService.Device device = null;
            DataItem dataItem = null;
 
            try
            {

                header = null;

                attribute = null;
                // Looks the device up by customer name and primary serial. Only if that returns
                // null is the bridge serial tried, with the same customer name.
                device = DsmService.Instance.ArmClient.GetDevice(CCSettings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.CustomerName,
                        CCSettings.CCOnlineTestResult.ComparatorWeighSettings.Serial);
                if (device == null)
                {
                    device = DsmService.Instance.ArmClient.GetDevice(CCSettings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.CustomerName,
                        CCSettings.CCOnlineTestResult.ComparatorWeighSettings.BridgeSerial);
                }

                // If both lookups returned null, the first use of device below throws and the
                // catch returns null, so the caller never receives a half-built header.
                header = myDoc.CreateNode(XmlNodeType.Element, "device", string.Empty);
                attribute = myDoc.CreateAttribute("manufacturer");
                // Manufacturer, serial, capacity, readability, model and unit come from the
                // comparator weigh settings held in CCSettings; only asset number and room come
                // from the looked-up device.
                attribute.Value = CCSettings.CCOnlineTestResult.ComparatorWeighSettings.Manufacturer;
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("assetnumber");
                attribute.Value = device.AssetNumber;
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("serialnumber");
                // The serial attribute always takes the primary serial, even when the device
                // record was found through the bridge serial.
                attribute.Value = CCSettings.CCOnlineTestResult.ComparatorWeighSettings.Serial;
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("dept-room");
                // The dept-room attribute is filled from the device record's Floor value.
                attribute.Value = device.Floor;
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("maxcapacity");
                attribute.Value = CCSettings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.MaxCapacity1.ToString();
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("readability");
                // The readability attribute is filled from Repeatability1, converted to decimal
                // before formatting, then a space and the weighing unit's text.
                attribute.Value = Convert.ToDecimal(CCSettings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.Repeatability1).ToString() + " " +
                CCSettings.CCOnlineTestResult.ComparatorWeighSettings.Unit.ToString();
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("model");
                attribute.Value = CCSettings.CCOnlineTestResult.ComparatorWeighSettings.Balance;
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("testdate");
                // The test date is the moment this header is built, as a long date in the current
                // culture, not a time recorded by the test itself.
                attribute.Value = DateTime.Now.ToLongDateString();
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("nextcalduedate");
                // The calibration due date comes from the current device's data block. A non-null
                // value is cast directly to DateTime, so a value of another type throws and the
                // whole header becomes null.
                dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.CALDUE);
                if (dataItem.Data != null)
                {
                    attribute.Value = ((DateTime)dataItem.Data).ToLongDateString();
                }
                else
                {
                    // Without a due date the attribute is still written, just empty, so the
                    // element keeps the same attribute set either way.
                    attribute.Value = string.Empty;
                }
                header.Attributes.Append(attribute);
                attribute = myDoc.CreateAttribute("technician");
                // The technician name comes from CCSettings, not from the device record.
                attribute.Value = CCSettings.ServiceTechnician;
                header.Attributes.Append(attribute);
            }
            catch (Exception)
            {
                // Any exception discards the partial header, so callers must handle a null result.
                return null;
            }
            return header;
        }

        /// <summary>
        /// Builds the test element for a combined repeatability test. Each reading gets a row with
        /// the zero reading, the A or B reading, an absolute deviation, an ABA deviation on some
        /// even rows, and a timestamp. Standard deviations, specifications and pass or fail follow,
        /// separately for the absolute and the ABA evaluation.
        /// </summary>
        private XmlNode CreateReportRepeatabilityCombined(DataItem item, string textForLabel)
        {
            XmlNode par = null;
            XmlNode teil = null;
            XmlNode test = null;
            XmlAttribute attribute = null;
            XmlNode node = null;
            // i indexes readings, part marks whether the current row is an A row, and
            // deviationIndex walks the ABA deviation list independently of i.
            int i = 0;
            Weight weight = null;
            bool part = true;
            int deviationIndex = 0;

            // Column headings are stored as attributes on the test element; the per-row child
            // elements built below fill those seven columns.
            test = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
            attribute = myDoc.CreateAttribute("repeatabilitycombinedtest");
            attribute.Value = "yes";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = textForLabel;
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col1text");
            attribute.Value = "Nr.";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col2text");
            attribute.Value = "Without Weight";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col3text");
            attribute.Value = "A Reading";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col4text");
            attribute.Value = "B Reading";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col5text");
            attribute.Value = "Difference Absolute";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col6text");
            attribute.Value = "Difference ABA";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col7text");
            attribute.Value = "Timestamp";
            test.Attributes.Append(attribute);

            // The cast assumes item.Data holds this result type; any other payload throws
            // InvalidCastException, which this method does not catch.
            RepeatabilityCombinedTestResult repeatabilityCombinedTestResult = 
                (RepeatabilityCombinedTestResult)item.Data;

            weight = null;
            part = true;
            
            // Test Parameters
            teil = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
            teil.InnerText = GetOperatingModeForServiceReport();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
            // The date uses the short date format, while start and end times use the long time
            // format, all in the current culture. Only the start date is written.
            teil.InnerText = repeatabilityCombinedTestResult.StartDateTime.ToShortDateString();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
            teil.InnerText = repeatabilityCombinedTestResult.StartDateTime.ToLongTimeString();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
            // A null start temperature is shown as "n/a" rather than as an empty element.
            teil.InnerText = (repeatabilityCombinedTestResult.StartTemperature == null ? "n/a" : repeatabilityCombinedTestResult.StartTemperature);
            test.AppendChild(teil);
            // Level state is written only when it is Full or Empty; any other state omits the
            // element entirely.
            if (repeatabilityCombinedTestResult.StartLevelState == LevelState.Full ||
                    repeatabilityCombinedTestResult.StartLevelState == LevelState.Empty)
            {
                teil = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                teil.InnerText = ReportUtil.GetLevelStateTextForAdjTest(repeatabilityCombinedTestResult.StartLevelState);
                test.AppendChild(teil);
            }
            teil = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
            teil.InnerText = repeatabilityCombinedTestResult.EndDateTime.ToLongTimeString();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
            teil.InnerText = (repeatabilityCombinedTestResult.EndTemperature == null ? "n/a" : repeatabilityCombinedTestResult.EndTemperature);
            test.AppendChild(teil);
            if (repeatabilityCombinedTestResult.EndLevelState == LevelState.Full ||
                    repeatabilityCombinedTestResult.EndLevelState == LevelState.Empty)
            {
                teil = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                teil.InnerText = ReportUtil.GetLevelStateTextForAdjTest(repeatabilityCombinedTestResult.EndLevelState);
                test.AppendChild(teil);
            }


            // Test weight and stabilization time are grouped under one testparameter element,
            // which is attached to the test once both are filled in.
            par = myDoc.CreateNode(XmlNodeType.Element, "testparameter", string.Empty);
            
            // Test Values

            
            // Target Weight
            teil = myDoc.CreateNode(XmlNodeType.Element, "testweight", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Test Weight";
            teil.Attributes.Append(attribute);
            // The test weight text is whatever ReferenceWeight.ToString produces; no unit is set
            // on it here.
            teil.InnerText = repeatabilityCombinedTestResult.ReferenceWeight.ToString();
            par.AppendChild(teil);

            // Stablizing time
            teil = myDoc.CreateNode(XmlNodeType.Element, "stabilizationtime", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Stabilization Time";
            teil.Attributes.Append(attribute);
            teil.InnerText = repeatabilityCombinedTestResult.StabilizationTime.ToString() + " sec";
            par.AppendChild(teil);
            
            test.AppendChild(par);

            // Listing with every weight reading 
            int j = -1;
            // j and part together produce the row labels. j starts at -1, so the first row gets
            // "1", and j then rises after each A row. Traced, the rows read 1A, 1B, 1A, 2B, 2A,
            // 3B, 3A, so after the first row each B shares its number with the A that follows it.
            string zahl = string.Empty;
            deviationIndex = 0;
            // The row count comes from WeightValues.Count, while the readings come from separate
            // getters. part is true on even i and false on odd i, since it flips once per pass.
            for (i = 0; i < repeatabilityCombinedTestResult.WeightValues.Count; i++)
            {
                teil = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);
                if (j < 0)
                {
                    zahl = "1";
                    j++;
                }
                else
                {
                    zahl = j.ToString();
                }
                node = myDoc.CreateNode(XmlNodeType.Element, "index", string.Empty);
                node.InnerText = zahl + (part ? "A" : "B");
                teil.AppendChild(node);

                // A null zero reading ends the listing early. The sample already built for this
                // pass is dropped, because the break comes before it is appended to the test.
                weight = (Weight)repeatabilityCombinedTestResult.GetReadingZero(i);
                if (weight == null)
                {
                    break;
                }
                node = myDoc.CreateNode(XmlNodeType.Element, "readingZ", string.Empty);
                // An invalid reading leaves the cell empty rather than omitting it, so every row
                // keeps its column layout.
                node.InnerText = (weight.Valid ? weight.ToString(false) : string.Empty);
                teil.AppendChild(node);
                if (part)
                {
                    // A and B readings are paired by i / 2: i = 0 and 1 read pair 0, and i = 2 and
                    // 3 read pair 1. Unlike the zero reading, a null here only leaves the cell
                    // empty.
                    weight = (Weight)repeatabilityCombinedTestResult.GetReadingA(i / 2);
                    node = myDoc.CreateNode(XmlNodeType.Element, "readingA", string.Empty);
                    node.InnerText = ((weight != null && weight.Valid) ? weight.ToString(true) : string.Empty);
                    teil.AppendChild(node);
                }
                else
                {
                    weight = (Weight)repeatabilityCombinedTestResult.GetReadingB(i / 2);
                    node = myDoc.CreateNode(XmlNodeType.Element, "readingB", string.Empty);
                    node.InnerText = ((weight != null && weight.Valid) ? weight.ToString(true) : string.Empty);
                    teil.AppendChild(node);
                }

                node = myDoc.CreateNode(XmlNodeType.Element, "DeviationAbs", string.Empty);
                // With more than one absolute deviation, row i shows entry i formatted with
                // Precision + 1. Rows past the end of the list still get an empty DeviationAbs
                // element, and a list of zero or one entries blanks every row.
                if (repeatabilityCombinedTestResult.DeviationAbsolute.Count > 1)
                {
                    if (i < repeatabilityCombinedTestResult.DeviationAbsolute.Count)
                    {
                        node.InnerText = Statistics.Format(repeatabilityCombinedTestResult.DeviationAbsolute[i],
                            repeatabilityCombinedTestResult.Precision + 1);
                    }
                }
                else
                {
                    node.InnerText = string.Empty;
                }
                teil.AppendChild(node);

                // ABA deviations appear only on even rows from i = 2 on, each taking the next list
                // entry: i = 2 shows entry 0, i = 4 entry 1, and so on. Row 0, all odd rows, and
                // every row when the list has one entry or fewer get no DeviationABA element.
                if ((i % 2 == 0) && (i > 1))
                {
                    if (repeatabilityCombinedTestResult.DeviationABA.Count > 1)
                    {
                        node = myDoc.CreateNode(XmlNodeType.Element, "DeviationABA", string.Empty);
                        node.InnerText = Statistics.Format(repeatabilityCombinedTestResult.DeviationABA[deviationIndex++], 
                            repeatabilityCombinedTestResult.Precision + 1);
                        teil.AppendChild(node);
                    }
                }
                
                // The sample is attached before its timestamp is added. Because teil is the same
                // node now in the tree, the timestamp still lands inside it as its last child.
                test.AppendChild(teil);
                
                // Timestamps are optional per row; when the list is shorter than the reading
                // count, the later rows have no timestamp element.
                if (i < repeatabilityCombinedTestResult.TimeStamps.Count)
                {
                    node = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
                    node.InnerText = repeatabilityCombinedTestResult.TimeStamps[i].ToLongTimeString();
                    teil.AppendChild(node);
                }

                // Switches between A and B for the next row; j advances only after an A row, which
                // produces the numbering traced above.
                if (part)
                {
                    part = false;
                    j++;
                }
                else
                {
                    part = true;
                }
            }

            // Statistics
            
            // Standard Deviation Absolute
            teil = myDoc.CreateNode(XmlNodeType.Element, "stddevAbs", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Std. Dev. Absolute";
            teil.Attributes.Append(attribute);
            // Both standard deviations use the same Precision + 1 formatting as the per-row
            // deviations, followed by a space and the result's unit.
            teil.InnerText = Statistics.Format(repeatabilityCombinedTestResult.StdDevAbsolute, 
                repeatabilityCombinedTestResult.Precision + 1) + " " + repeatabilityCombinedTestResult.Unit.ToString();
            test.AppendChild(teil);

            // Standard Deviation ABA
            teil = myDoc.CreateNode(XmlNodeType.Element, "stddevABA", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Std. Dev. ABA";
            teil.Attributes.Append(attribute);
            teil.InnerText = Statistics.Format(repeatabilityCombinedTestResult.StdDevABA,
                repeatabilityCombinedTestResult.Precision + 1) + " " + repeatabilityCombinedTestResult.Unit.ToString();
            test.AppendChild(teil);

            // Specification Absolute
            teil = myDoc.CreateNode(XmlNodeType.Element, "specificationAbs", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Specification Absolute";
            teil.Attributes.Append(attribute);
            // The specification texts come preformatted from the result object; only the unit is
            // appended here.
            teil.InnerText = repeatabilityCombinedTestResult.GetSpecificationAbsAsString() + " " + repeatabilityCombinedTestResult.Unit;
            test.AppendChild(teil);

            // Specification ABA
            teil = myDoc.CreateNode(XmlNodeType.Element, "specificationABA", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Specification ABA";
            teil.Attributes.Append(attribute);
            teil.InnerText = repeatabilityCombinedTestResult.GetSpecificationABAAsString() + " " + 
                repeatabilityCombinedTestResult.Unit;
            test.AppendChild(teil);

            // Test Result Absolte
            teil = myDoc.CreateNode(XmlNodeType.Element, "testresultAbs", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Test Result Absolute";
            teil.Attributes.Append(attribute);
            // Absolute and ABA each get their own localized passed or failed caption, so one can
            // pass while the other fails.
            teil.InnerText = repeatabilityCombinedTestResult.PassedAbs ?
                LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
            test.AppendChild(teil);

            // Test Result ABA
            teil = myDoc.CreateNode(XmlNodeType.Element, "testresultABA", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Test Result ABA";
            teil.Attributes.Append(attribute);
            teil.InnerText = repeatabilityCombinedTestResult.PassedABA ?
                LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
            test.AppendChild(teil);

            return test;

        }

        /// <summary>
        /// Builds the test element for a weighing-communication ABA repeatability test. Each
        /// reading gets a row with its timestamp and its A or B reading, plus a difference on later
        /// A rows and a StdDevDifference entry from the third A row on. Mean, minimum, maximum,
        /// standard deviation, specification and result follow.
        /// </summary>
        private XmlNode CreateReportWeighComRepeatability(DataItem item, string textForLabel)
        {
            XmlNode par = null;
            XmlNode teil = null;
            XmlNode test = null;
            XmlAttribute attribute = null;
            XmlNode node = null;
            // deviationIndex here walks StdDevDifference and advances only on rows that show a
            // stddevs cell.
            int i = 0;
            Weight weight = null;
            bool part = true;
            int deviationIndex = 0;

            // Six columns here instead of seven, with no zero reading column. The difference
            // heading is a localized caption, while the other headings are fixed English text.
            test = myDoc.CreateNode(XmlNodeType.Element, "test", string.Empty);
            attribute = myDoc.CreateAttribute("weighcomrepeatabilitytest");
            attribute.Value = "yes";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = textForLabel;
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col1text");
            attribute.Value = "Nr.";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col2text");
            attribute.Value = "A Reading";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col3text");
            attribute.Value = "B Reading";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col4text");
            attribute.Value = LanguageHelper.GetCaption("IDS_DIFFERENCE");
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col5text");
            attribute.Value = "STD Diff.";
            test.Attributes.Append(attribute);
            attribute = myDoc.CreateAttribute("col6text");
            attribute.Value = "Timestamp";
            test.Attributes.Append(attribute);

            // The cast assumes item.Data holds this result type; any other payload throws
            // InvalidCastException, which is not caught here.
            WeighComRepeatabilityABATestResult weighComRepeatabilityABATestResult =
                (WeighComRepeatabilityABATestResult)item.Data;

            weight = null;
            part = true;

            // Test Parameters
            teil = myDoc.CreateNode(XmlNodeType.Element, "mode", string.Empty);
            teil.InnerText = GetOperatingModeForServiceReport();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
            teil.InnerText = weighComRepeatabilityABATestResult.StartDateTime.ToShortDateString();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "starttime", string.Empty);
            teil.InnerText = weighComRepeatabilityABATestResult.StartDateTime.ToLongTimeString();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "starttemp", string.Empty);
            // As in the combined report, a null temperature prints "n/a", and level states are
            // written only when they are Full or Empty.
            teil.InnerText = (weighComRepeatabilityABATestResult.StartTemperature == null ? 
                "n/a" : weighComRepeatabilityABATestResult.StartTemperature);
            test.AppendChild(teil);
            if (weighComRepeatabilityABATestResult.StartLevelState == LevelState.Full ||
                    weighComRepeatabilityABATestResult.StartLevelState == LevelState.Empty)
            {
                teil = myDoc.CreateNode(XmlNodeType.Element, "startlevelstate", string.Empty);
                teil.InnerText = ReportUtil.GetLevelStateTextForAdjTest(
                    weighComRepeatabilityABATestResult.StartLevelState);
                test.AppendChild(teil);
            }
            teil = myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
            teil.InnerText = weighComRepeatabilityABATestResult.EndDateTime.ToLongTimeString();
            test.AppendChild(teil);
            teil = myDoc.CreateNode(XmlNodeType.Element, "endtemp", string.Empty);
            teil.InnerText = (weighComRepeatabilityABATestResult.EndTemperature == null ? 
                "n/a" : weighComRepeatabilityABATestResult.EndTemperature);
            test.AppendChild(teil);
            if (weighComRepeatabilityABATestResult.EndLevelState == LevelState.Full ||
                    weighComRepeatabilityABATestResult.EndLevelState == LevelState.Empty)
            {
                teil = myDoc.CreateNode(XmlNodeType.Element, "endlevelstate", string.Empty);
                teil.InnerText = ReportUtil.GetLevelStateTextForAdjTest(
                    weighComRepeatabilityABATestResult.EndLevelState);
                test.AppendChild(teil);
            }

            // The parameter block mirrors the combined report: test weight and stabilization time
            // under one testparameter element.
            par = myDoc.CreateNode(XmlNodeType.Element, "testparameter", string.Empty);

            // Test Values


            // Target Weight
            teil = myDoc.CreateNode(XmlNodeType.Element, "testweight", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Test Weight";
            teil.Attributes.Append(attribute);
            // The reference weight is given the result's unit before it is formatted, so the test
            // weight text follows that unit.
            weighComRepeatabilityABATestResult.ReferenceWeight.Unit = weighComRepeatabilityABATestResult.Unit;
            teil.InnerText = weighComRepeatabilityABATestResult.ReferenceWeight.ToString();
            par.AppendChild(teil);

            // Stablizing time
            teil = myDoc.CreateNode(XmlNodeType.Element, "stabilizationtime", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Stabilization Time";
            teil.Attributes.Append(attribute);
            teil.InnerText = weighComRepeatabilityABATestResult.StabilizationTime.ToString() + " sec";
            par.AppendChild(teil);

            test.AppendChild(par);

            // Listing with every weight reading 
            int j = -1;
            string zahl = string.Empty;
            deviationIndex = 0;
            // Uses the same A/B alternation and labels as the combined report (1A, 1B, 1A, 2B, 2A
            // ...), but every reading is listed because this loop has no early exit.
            for (i = 0; i < weighComRepeatabilityABATestResult.WeightValues.Count; i++)
            {
                teil = myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);
                if (j < 0)
                {
                    zahl = "1";
                    j++;
                }
                else
                {
                    zahl = j.ToString();
                }
                node = myDoc.CreateNode(XmlNodeType.Element, "index", string.Empty);
                node.InnerText = zahl + (part ? "A" : "B");
                teil.AppendChild(node);

                node = myDoc.CreateNode(XmlNodeType.Element, "timestamp", string.Empty);
                // TimeStamps is indexed directly by i, so it needs at least as many entries as
                // WeightValues. Here the timestamp is the first cell after the index rather than
                // the last.
                node.InnerText = weighComRepeatabilityABATestResult.TimeStamps[i].ToLongTimeString();
                teil.AppendChild(node);

                if (part)
                {
                    // Readings are paired by i / 2 as in the combined report, but are formatted
                    // with ToString(false) and read Valid directly, so GetReadingA and GetReadingB
                    // need to return a weight for every pair.
                    weight = (Weight)weighComRepeatabilityABATestResult.GetReadingA(i / 2);
                    node = myDoc.CreateNode(XmlNodeType.Element, "readingA", string.Empty);
                    node.InnerText = (weight.Valid ? weight.ToString(false) : string.Empty);
                    teil.AppendChild(node);
                }
                else
                {
                    weight = (Weight)weighComRepeatabilityABATestResult.GetReadingB(i / 2);
                    node = myDoc.CreateNode(XmlNodeType.Element, "readingB", string.Empty);
                    node.InnerText = (weight.Valid ? weight.ToString(false) : string.Empty);
                    teil.AppendChild(node);
                }

                // Every A row after the first shows a difference at index (i / 2) - 1: i = 2 reads
                // Difference[0], and i = 4 reads Difference[1].
                if (i > 0 && i % 2 == 0)
                {
                    node = myDoc.CreateNode(XmlNodeType.Element, "difference", string.Empty);
                    node.InnerText = Statistics.Format(weighComRepeatabilityABATestResult.Difference[(i / 2) - 1],
                        weighComRepeatabilityABATestResult.Precision + 1);
                    teil.AppendChild(node);
                }

                // From i = 4 on, even rows take the next StdDevDifference entry: i = 4 gets entry
                // 0, and i = 6 gets entry 1. The count check stops adding the element once the
                // list runs out.
                if (i % 2 == 0 && i > 3 && (deviationIndex < weighComRepeatabilityABATestResult.StdDevDifference.Count))
                {
                    node = myDoc.CreateNode(XmlNodeType.Element, "stddevs", string.Empty);
                    node.InnerText = Statistics.Format(weighComRepeatabilityABATestResult.StdDevDifference[deviationIndex++],
                        weighComRepeatabilityABATestResult.Precision + 1);
                    teil.AppendChild(node);
                }

                test.AppendChild(teil);

                // Switches between A and B for the next row; j advances only after an A row.
                if (part)
                {
                    part = false;
                    j++;
                }
                else
                {
                    part = true;
                }
            }

            // Statistics

            // Mean
            teil = myDoc.CreateNode(XmlNodeType.Element, "mean", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Mean";
            teil.Attributes.Append(attribute);
            // Mean, minimum, maximum, standard deviation and specification are all preformatted
            // strings from the result object, added without any unit or precision handling here.
            teil.InnerText = weighComRepeatabilityABATestResult.GetMeanAsString();
            test.AppendChild(teil);

            // Min
            teil = myDoc.CreateNode(XmlNodeType.Element, "min", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Min";
            teil.Attributes.Append(attribute);
            teil.InnerText = weighComRepeatabilityABATestResult.GetMinimumAsString();
            test.AppendChild(teil);

            // Max
            teil = myDoc.CreateNode(XmlNodeType.Element, "max", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Max";
            teil.Attributes.Append(attribute);
            teil.InnerText = weighComRepeatabilityABATestResult.GetMaximumAsString();
            test.AppendChild(teil);

            // Standard Deviation
            teil = myDoc.CreateNode(XmlNodeType.Element, "stddev", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Std.Dev.";
            teil.Attributes.Append(attribute);
            teil.InnerText = weighComRepeatabilityABATestResult.GetStdDeviationAsString();
            test.AppendChild(teil);

            // Specification
            teil = myDoc.CreateNode(XmlNodeType.Element, "specification", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Specification";
            teil.Attributes.Append(attribute);
            teil.InnerText = weighComRepeatabilityABATestResult.GetTargetAsString(true);
            test.AppendChild(teil);

            // Test Result 
            teil = myDoc.CreateNode(XmlNodeType.Element, "testresult", string.Empty);
            attribute = myDoc.CreateAttribute("text");
            attribute.Value = "Test Result";
            teil.Attributes.Append(attribute);
            // An aborted test is reported with the fixed word "Aborted", which is not localized
            // and takes precedence over the Passed flag.
            if (weighComRepeatabilityABATestResult.TestAborted)
            {
                teil.InnerText = "Aborted";
            }
            else
            {
                // Otherwise the Passed flag selects the localized passed or failed caption, as in
                // the combined report.
                teil.InnerText = weighComRepeatabilityABATestResult.Passed ?
                    LanguageHelper.GetCaption("ttPassed") : LanguageHelper.GetCaption("ttFailed");
            }
            test.AppendChild(teil);

            return test;

        }

        #endregion
    }
}
