/*
 * Turns one device data item into XML inside the service report document held in myDoc, below the
 * report node that xmlCurrentReportNode points to. A single switch on the header block decides
 * which section is written, how its elements are laid out, and whether earlier content is reused,
 * replaced or kept beside the new content. Section element names come from
 * GetHeaderForHeaderBlock. Several cases look up sibling sections by those names to place their
 * own section before or after them, so the final order of the report depends on which blocks were
 * written earlier. Test and history sections are rendered from the result objects carried in
 * item.Data, while most comparator tests are built by CreateReport helper methods and only
 * attached here. The ComparatorCalibrationIsAdded field carries state from one comparator call to
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using LARS = PRIRONOR.Lars.Core;
using DP = PRIRONOR.DevicePackage;
using DK = PRIRONOR.DevicePackage.Kernel;
using DT = PRIRONOR.DevicePackage.DataTypes;
using MA = PRIRONOR.Lars.Core.Maintenance;
using AD = PRIRONOR.Lars.Core.Adjustment;
using LANG = LARSII.Language;
using System.Reflection;
using LARSII.Reports;
using PRIRONOR.Lance.Platform;
using PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.ModernTimes;
using PRIRONOR.Lars.Core.Adjustment;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.Lars.Core.Maintenance;

namespace LARSII
{
	#region ServiceReport
	public partial class ServiceReport
	{
		#region void InsertIntoNode(ReportHeaderBlock block, DK.DataItem item, string textForLabel, string textForValue, bool doNotOverwrite)
		/// <summary>
		/// Writes one data item into the section of the current report that block selects. Most
		/// sections are looked up by path and created on first use, so a later call with the same
		/// item ID rewrites that item's label and value. History, SwitchMode, AdjustmentsDone and
		/// TestReports instead add a new section node on every call. doNotOverwrite is read only by
		/// VulkanAdjustFlag and Adjustments, where it forces a fresh item element even when one
		/// with that ID exists. The node variables are reused in every case: node1 is mostly the
		/// section, node2 the item, node3 its data element and node4 a label or value.
		/// </summary>
		private void InsertIntoNode(ReportHeaderBlock block, DK.DataItem item, 
									string? textForLabel, string textForValue, bool doNotOverwrite)
		{
			// The node variables are shared by all cases and start out null on every call, because
			// nothing before the switch assigns them. Any case that reads one of them before
			// setting it therefore sees null rather than a node left over from another block.
			XmlNode? node1 = null;
			XmlNode? node2 = null;
			XmlNode? node3 = null;
			XmlNode? node4 = null;
			// node5 and node6 hold the deeper levels where four are not enough: the label of an
			// enum value list, the rows and cells of repeatability and linearity tests, the series
			// of internal tests, the history columns and the Oven and GasFlow anchors.
			XmlNode? node5 = null;
			XmlNode? node6 = null;
			XmlAttribute? xmlAttribute = null;
			// valueCount counts the strings of an XBPe enum list, so that only the first value
			// element gets a label. isReadingWithoutWeight, pairIndex and averageDifferenceIndex
			// belong to the internal repeatability test, which resets them for every series before
			// use.
			int valueCount = 0;
			bool isReadingWithoutWeight = true;
			int pairIndex = 0;
			int averageDifferenceIndex = 0;
			// Filled only by the two Galileo instrument cases, from item.Data. Every other case
			// leaves it null.
			PRIRONOR.Lance.Platform.Services.InstrumentInfo? instrumentInfo = null;

			// Sections have to hang below a report node, not below the root. When the current
			// report node carries the root's name, a report node is created first, which also
			// keeps the path in sectionPath at three levels.
			if (this.xmlRoot.Name == this.xmlCurrentReportNode.Name)
				CreateNewReportNode();

			// Absolute path of this block's section: the root name, the report node name and the
			// header joined by '/'. With a root "mainreport", a report node "servicereport1" and
			// header "moderntimeskftest" it reads "mainreport/servicereport1/moderntimeskftest".
			// The report node is named by element name only, so myDoc.SelectSingleNode returns the
			// section under the first report node of that name.
			string sectionPath = this.xmlRoot.Name + "/" + this.xmlCurrentReportNode.Name + "/" + this.GetHeaderForHeaderBlock(block);
			// A block value without a matching case writes nothing, though the check above may
			// already have created a new report node for it.
			switch (block)
			{
				case ReportHeaderBlock.ModernTimesAdjustment:
					{
						// The section is looked up by its absolute path, so an existing adjustment
						// section is reused and later calls only change values in its preset rows.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							// A new section gets the fixed English caption "Adjustment" and is
							// placed at the end of the report node.
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Adjustment";
							node1.Attributes.Append(xmlAttribute);

							this.xmlCurrentReportNode.AppendChild(node1);
						}
						// Finding any data row means the preset rows already exist. The seven rows
						// are therefore built only once per section, on the first call that finds
						// it without rows.
						node2 = node1.SelectSingleNode("data");
						if (node2 == null)
						{
							// On first use seven rows are created with empty values, one per
							// adjustment ID 0 to 6 in ID order. Later calls only fill the value of
							// the row whose label matches, so the count has to cover every ID that
							// can arrive here.
							for (int index = 0; index < 7; ++index)
							{
								node2 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
								node1.AppendChild(node2);

								// The data element was created a moment ago and has no children,
								// so these lookups find nothing and each row gets newly created
								// label and value elements.
								node3 = node2.SelectSingleNode("label");
								if (node3 == null)
									node3 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node2.AppendChild(node3);
								// The loop index is cast straight to the adjustment ID enum, so
								// row order follows the numeric values of that enum: row 0 holds
								// the caption for value 0 and row 6 the caption for value 6.
								node3.InnerText = this.GetLabelNameForInMotionAdjustment((PRIRONOR.ModernTimes.ModernTimesAdjustmentID)index);
								
								node3 = node2.SelectSingleNode("value");
								if (node3 == null)
									node3 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								node2.AppendChild(node3);
								node3.InnerText = string.Empty;
							}
						}
						// For this block item.Data is an ArrayList holding the adjustment ID at
						// index 0 and the value at index 1.
						PRIRONOR.ModernTimes.ModernTimesAdjustmentID adjID = (PRIRONOR.ModernTimes.ModernTimesAdjustmentID)((System.Collections.ArrayList)item.Data)[0];
						// The value is the text of the second list entry. A null entry at index 1
						// makes ToString throw, and a list shorter than two entries throws on
						// indexing.
						string text = ((System.Collections.ArrayList)item.Data)[1].ToString();
						// Starts again at the first preset row, because on the first call node2
						// still points at the last row created by the loop above.
						node2 = node1.SelectSingleNode("data");
						// Walks the preset rows until one carries the label of this adjustment ID.
						// The loop stops only on a match, so the ID must be one of the seven whose
						// rows were written above.
						while (this.GetLabelNameForInMotionAdjustment(adjID) != node2.ChildNodes[0].InnerText)
							node2 = node2.NextSibling;
						// Index 0 is the label and index 1 the value, the order in which each
						// preset row was built, so only the value text changes and the caption
						// stays as written.
						node2.ChildNodes[1].InnerText = text;
						break;
					}
				case ReportHeaderBlock.BalanceFilterSettings:
					{
						// The section is removed and rebuilt on every call, so it shows only the
						// latest list, stamped with the current date and time.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 != null)
							this.xmlCurrentReportNode.RemoveChild(node1);

						// The fresh section gets the caption "Balance Settings". It is not
						// attached here; attaching happens inside the entry loop below.
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);

						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Balance Settings";
						node1.Attributes.Append(xmlAttribute);

						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "date",
													  string.Empty);
						// Date and start time come from the clock at the moment of the call rather
						// than from item.Data, so they record when this list was written into the
						// report.
						node2.InnerText = DateTime.Now.ToShortDateString();
						node1.AppendChild(node2);

						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "starttime",
													  string.Empty);
						node2.InnerText = DateTime.Now.ToLongTimeString();
						node1.AppendChild(node2);


						// item.Data must be enumerable as strings. Any other type makes the cast
						// throw before a single entry is written, and because the old section was
						// removed above, the report then has no settings section.
						foreach (string entry in ((IEnumerable<string>)item.Data))
						{
							char[] separator = new char[1] { ';' };
							// Each entry is "name;value": "Filter;3" gives name "Filter" and value
							// "3". An entry without ';' throws, and text after a second ';' is
							// dropped.
							string[] nameAndValue = entry.Split(separator);
							// Each entry becomes one data element that holds name and value as
							// attributes, not as label and value children as in most other
							// sections.
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "data",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("name");
							xmlAttribute.Value = nameAndValue[0];

							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("value");
							xmlAttribute.Value = nameAndValue[1];
							node2.Attributes.Append(xmlAttribute);

							node1.AppendChild(node2);
							// Appending the same section again only moves it to the end. An empty
							// list leaves the section detached, so no settings block appears.
							this.xmlCurrentReportNode.AppendChild(node1);
						}
						break;
					}
				case ReportHeaderBlock.Title:
					// The mode text is rewritten only while it lacks "Mode". Both texts set here
					// contain it, so the first call fixes the text and later calls leave it alone.
					if (this.xmlCurrentReportNode.Attributes["mode"] != null &&
						!this.xmlCurrentReportNode.Attributes["mode"].Value.Contains("Mode"))
					{
						// The service mode status is read from the device manager at the time of
						// the call. When the report node has no mode attribute at all, this block
						// changes nothing.
						if (DeviceManager.Instance.ServiceModeStatus)
							this.xmlCurrentReportNode.Attributes["mode"].Value = "[Connected in: Service Mode]";
						else
							this.xmlCurrentReportNode.Attributes["mode"].Value = "[Connected in: User Mode]";
					}
					break;
				case ReportHeaderBlock.SwitchMode:
					// A new section is appended on every call, so mode changes stay listed in the
					// order they happened.
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
												  this.GetHeaderForHeaderBlock(block),
												  string.Empty);
					// The whole line of text sits in one data element. The section gets no caption
					// attribute, unlike most other sections.
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "data",
												  string.Empty);
					// The arrow direction follows the value: one containing "service" in any case
					// gets ">>>>", all others "<<<<". Label "Switched to" with value "Service
					// Mode" gives ">>>> Switched to Service Mode >>>>".
					if (textForValue.ToUpper().Contains("SERVICE"))
						node2.InnerText = string.Format(">>>> {0} {1} >>>>", textForLabel, textForValue);
					else
						node2.InnerText = string.Format("<<<< {0} {1} <<<<", textForLabel, textForValue);
					node1.AppendChild(node2);
					// Appended at the end of the report node, so each mode change appears after
					// everything written before it.
					this.xmlCurrentReportNode.AppendChild(node1);
					break;
				case ReportHeaderBlock.ModernTimesType:
					{
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							// The caption is the localised instrument info text, the same one the
							// Type block uses for its own section.
							xmlAttribute.Value = LANG.LanguageHelper.GetCaption(("ID_INSTRUMENT_INFO"));
							node1.Attributes.Append(xmlAttribute);

							// Places the instrument info section as the second child of the report
							// node. With only one child, NextSibling is null and InsertBefore
							// appends at the end. With no child, FirstChild is null, the call
							// throws and the catch appends instead.
							try
							{
								this.xmlCurrentReportNode.InsertBefore(node1, this.xmlCurrentReportNode.FirstChild.NextSibling);
							}
							catch
							{
								this.xmlCurrentReportNode.AppendChild(node1);
							}
						}
						// Item elements are named after the DataID member, so each ID appears once
						// per section and a later call rewrites its label and value.
						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}
						// Below the item element sits one data element holding a label and a
						// value. Each is looked up before it is created, so repeated calls for one
						// ID keep a single data, label and value and only rewrite their text.
						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}
						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						// The label always takes textForLabel, replacing whatever an earlier call
						// for this ID wrote.
						node4.InnerText = textForLabel;
						node4 = node3.SelectSingleNode("value");
						// An existing value node is appended again, which only keeps it last,
						// after the label.
						if (node4 == null)
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
						node3.AppendChild(node4);
						node4.InnerText = textForValue;
						break;
					}
				case ReportHeaderBlock.ModernTimesBasicTest:
				case ReportHeaderBlock.ModernTimesDrivesTest:
				case ReportHeaderBlock.ModernTimesSensorTest:
				case ReportHeaderBlock.ModernTimesPeripheralTest:
				case ReportHeaderBlock.ModernTimesOptionTest:
				case ReportHeaderBlock.ModernTimesKFTest:
					{
						// Six test blocks share this code. They differ only in the section element
						// name that GetHeaderForHeaderBlock returns and in the caption chosen
						// below.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							// Each test block has its own fixed English caption. The nested switch
							// covers all six blocks that can reach this code, so the attribute
							// always receives a value.
							switch (block)
							{
								case ReportHeaderBlock.ModernTimesBasicTest:
									xmlAttribute.Value = "Basics Test"; break;
								case ReportHeaderBlock.ModernTimesDrivesTest:
									xmlAttribute.Value = "Drives Test"; break;
								case ReportHeaderBlock.ModernTimesPeripheralTest:
									xmlAttribute.Value = "Peripheral Test"; break;
								case ReportHeaderBlock.ModernTimesSensorTest:
									xmlAttribute.Value = "Sensors Test"; break;
								case ReportHeaderBlock.ModernTimesOptionTest:
									xmlAttribute.Value = "Options Test"; break;
								case ReportHeaderBlock.ModernTimesKFTest:
									xmlAttribute.Value = "KF Test"; break;
							}
							node1.Attributes.Append(xmlAttribute);
							this.xmlCurrentReportNode.AppendChild(node1);
						}
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Basics Test";

							node1.Attributes.Append(xmlAttribute);
							this.xmlCurrentReportNode.AppendChild(node1);
						}

						// Oven and GasFlow elements are moved directly after an MT_Oven or
						// MT_GasFlow element found at the fixed path under
						// servicereport1/moderntimeskftest. When none is found, InsertAfter with a
						// null reference puts the new element first in the section.
						if (item.ID == DK.DataID.Oven)
						{
							// The new Oven element is first appended and then moved by
							// InsertAfter, so its final place is decided by the anchor lookup, not
							// by the append.
							node2 = node1.SelectSingleNode(item.ID.ToString());
							if (node2 == null)
							{
								node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
								node1.AppendChild(node2);
								node5 = myDoc.SelectSingleNode("mainreport/servicereport1/moderntimeskftest/MT_Oven");
								node1.InsertAfter(node2, node5);
							}
						}
						if (item.ID == DK.DataID.GasFlow)
						{
							// GasFlow follows the same steps as Oven, with its own anchor element.
							node2 = node1.SelectSingleNode(item.ID.ToString());
							if (node2 == null)
							{
								node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
								node1.AppendChild(node2);
								node5 = myDoc.SelectSingleNode("mainreport/servicereport1/moderntimeskftest/MT_GasFlow");
								node1.InsertAfter(node2, node5);
							}
						}
						// For IDs other than Oven and GasFlow, and for those two once their
						// element exists, the item element is found here or appended at the end of
						// the section.
						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}
						// Data, label and value follow the same find-or-create pattern as the
						// instrument info block, so repeated calls for an ID only update the
						// texts. The value is re-appended to keep it after the label.
						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}
						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						node4.InnerText = textForLabel;
						node4 = node3.SelectSingleNode("value");
						if (node4 == null)
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
						node3.AppendChild(node4);
						node4.InnerText = textForValue;
						break;
					}
				case ReportHeaderBlock.Type:

					// Looked up by absolute path. A missing section gets the localised instrument
					// info caption and the same second-child placement as the ModernTimes type
					// section.
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = myDoc.CreateAttribute("text");
						xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption(("ID_INSTRUMENT_INFO"));
						node1.Attributes.Append(xmlAttribute);

						// With one existing child NextSibling is null and InsertBefore appends;
						// with no child, reading NextSibling of a null FirstChild throws and the
						// catch appends instead.
						try
						{
							this.xmlCurrentReportNode.InsertBefore(node1, this.xmlCurrentReportNode.FirstChild.NextSibling);
						}
						catch
						{
							this.xmlCurrentReportNode.AppendChild(node1);
						}
					}
					// An item element is created only once per ID, so later calls reach the
					// existing element and keep its position in the section.
					node2 = node1.SelectSingleNode(item.ID.ToString());
					if (node2 == null)
					{
						node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);

						// The serial number always becomes the first item of the section; other
						// IDs follow in call order.
						if (item.ID == DK.DataID.SerialNumber)
							if (node1.FirstChild != null)
								node1.InsertBefore(node2, node1.FirstChild);
							else
								node1.AppendChild(node2);
						else
							node1.AppendChild(node2);
					}
					// On XBPe the hardware identification number gets a data element without a
					// label, because its label goes into the list written below.
					if (DP.Devices.DeviceManager.Instance.CurrentDevice.Platform == DP.Devices.Platforms.XBPe && item.ID == DK.DataID.HardwareIdentificationNumber)
					{
						// Only the data element is ensured here. For XBPe hardware identification
						// numbers, its content is written by the list branch further down.
						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}
					}
					else
					{
						// Every other item gets its data element and label found or created, and
						// the label text is replaced on every call.
						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}
						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						node4.InnerText = textForLabel;
					}

					if (DP.Devices.DeviceManager.Instance.CurrentDevice.Platform == DP.Devices.Platforms.XBPe && item.ID == DK.DataID.HardwareIdentificationNumber)
					{
						// Until the item holds a result value, its data element keeps its previous
						// content.
						if (item.Status != DK.DataItemState.ResultValue)
							break;
						// RemoveAll clears attributes as well as children, which is why the enum
						// marker is set again. Each string becomes one value element and only the
						// first carries a label. Data {"A","B"} gives value(label, data "A") and
						// value(data "B").
						node3.RemoveAll();
						xmlAttribute = myDoc.CreateAttribute("enum");
						xmlAttribute.Value = "yes";
						node3.Attributes.Append(xmlAttribute);
						valueCount = 0;
						foreach (string entry in ((IEnumerable<string>)item.Data))
						{
							XmlNode? node8 = myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							// node5 is set only for the first string, so later assignments of
							// textForLabel keep writing to that first label.
							if (valueCount++ == 0)
							{
								node5 = node8.SelectSingleNode("label");
								if (node5 == null)
								{
									node5 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
									node8.AppendChild(node5);
								}
							}
							node5.InnerText = textForLabel;
							node6 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node6.InnerText = entry;
							node8.AppendChild(node6);
							node3.AppendChild(node8);
						}
						break;
					}
					// The value follows the label and is re-appended on each call, so it stays the
					// last child of the data element.
					node4 = node3.SelectSingleNode("value");
					if (node4 == null)
						node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
					node3.AppendChild(node4);
					node4.InnerText = textForValue;
					break;
				case ReportHeaderBlock.ModernTimesServiceInfo:
					{
						// The section is created only once, so the caption decision is made at
						// that moment. A later change in the test connection neither adds nor
						// removes the caption.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							// The caption is set only while the ModernTimes test is connected;
							// otherwise the section has no text attribute.
							if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected)
							{
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Service Info";
								node1.Attributes.Append(xmlAttribute);
							}
							this.xmlCurrentReportNode.AppendChild(node1);
						}

						// One item element per DataID member name, found or appended at the end of
						// the section.
						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}

						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}

						// The label serves both value layouts below and always takes textForLabel.
						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						node4.InnerText = textForLabel;

						// The type is compared exactly, and item.Data must not be null. String
						// data gets a plain value; any other type gets a nested data element that
						// is rebuilt on each call.
						if (item.Data.GetType() == typeof(string))
						{
							// For string data an existing value element is reused and its text
							// replaced. It is re-appended so it comes after the label.
							node4 = node3.SelectSingleNode("value");
							if (node4 == null)
								node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node4.InnerText = textForValue;
							node3.AppendChild(node4);
						}
						else
						{
							// Only the first nested data element is looked up and removed before a
							// new one is added, and the new one always goes last under the outer
							// data element.
							node4 = node3.SelectSingleNode("data");
							if (node4 != null)
								node3.RemoveChild(node4);
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node3.AppendChild(node4);
							// A DateTime is shown twice: its long date string in the text
							// attribute, which follows the current culture, and its day, month and
							// year in separate label and value pairs.
							if (item.Data.GetType() == typeof(System.DateTime))
							{
								DateTime dateTime = (DateTime)item.Data;
								XmlNode? node8 = null;

								xmlAttribute = this.myDoc.CreateAttribute("text");
								// Date parts are zero padded: day and month to two digits, the
								// year to four. Day 5 gives "05" and year 987 gives "0987".
								xmlAttribute.Value = dateTime.ToLongDateString();
								node4.Attributes.Append(xmlAttribute);

								// The nested data holds six children that alternate label and
								// value: "Date", day, "Month", month, "Year", year. A reader has
								// to pair them by position, since the values carry no names of
								// their own.
								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node8.InnerText = "Date";
								node4.AppendChild(node8);

								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								node8.InnerText = dateTime.Day.ToString("D2");
								node4.AppendChild(node8);

								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node8.InnerText = "Month";
								node4.AppendChild(node8);
								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								node8.InnerText = dateTime.Month.ToString("D2");
								node4.AppendChild(node8);

								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node8.InnerText = "Year";
								node4.AppendChild(node8);
								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								node8.InnerText = dateTime.Year.ToString("D4");
								node4.AppendChild(node8);
							}
							else if (item.Data.GetType() == typeof(PRIRONOR.DevicePackage.DataTypes.SimpleDate))
							{
								// A SimpleDate gets the same six children as a DateTime, filled
								// from its own Day, Month and Year properties.
								PRIRONOR.DevicePackage.DataTypes.SimpleDate date = (PRIRONOR.DevicePackage.DataTypes.SimpleDate)item.Data;
								XmlNode? node8 = null;

								xmlAttribute = this.myDoc.CreateAttribute("text");
								// A SimpleDate is always captioned as an invalid date, with its
								// own text in brackets; its day, month and year are still listed.
								xmlAttribute.Value = "Invalid date (" + item.Data.ToString() + ")";
								node4.Attributes.Append(xmlAttribute);

								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node8.InnerText = "Date";
								node4.AppendChild(node8);

								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								node8.InnerText = date.Day.ToString("D2");
								node4.AppendChild(node8);

								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node8.InnerText = "Month";
								node4.AppendChild(node8);
								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								node8.InnerText = date.Month.ToString("D2");
								node4.AppendChild(node8);

								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node8.InnerText = "Year";
								node4.AppendChild(node8);
								node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								node8.InnerText = date.Year.ToString("D4");
								node4.AppendChild(node8);
							}
							else
								node4.InnerText = textForValue;
						}
						break;
					}
				case ReportHeaderBlock.ServiceDate:
					{
						// Found by path or created and appended at the end of the report node,
						// without a caption attribute.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							this.xmlCurrentReportNode.AppendChild(node1);
						}

						// Item, data and label follow the find-or-create pattern, so repeated
						// calls for an ID rewrite the same label.
						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}

						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}

						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						node4.InnerText = textForLabel;

						// Same date layout as the service info block, but this section gets no
						// caption.
						node4 = node3.SelectSingleNode("data");
						if (node4 != null)
							node3.RemoveChild(node4);
						node4 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
						node3.AppendChild(node4);
						// GetType is called on item.Data, so it must not be null. A DateTime is
						// split into zero-padded parts: day 7 in month 9 gives "07" and "09".
						if (item.Data.GetType() == typeof(System.DateTime))
						{
							DateTime dateTime = (DateTime)item.Data;
							XmlNode? node8 = null;

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = dateTime.ToLongDateString();
							node4.Attributes.Append(xmlAttribute);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node8.InnerText = "Date";
							node4.AppendChild(node8);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node8.InnerText = dateTime.Day.ToString("D2");
							node4.AppendChild(node8);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node8.InnerText = "Month";
							node4.AppendChild(node8);
							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node8.InnerText = dateTime.Month.ToString("D2");
							node4.AppendChild(node8);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node8.InnerText = "Year";
							node4.AppendChild(node8);
							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node8.InnerText = dateTime.Year.ToString("D4");
							node4.AppendChild(node8);
						}
						else if (item.Data.GetType() == typeof(PRIRONOR.DevicePackage.DataTypes.SimpleDate))
						{
							// The SimpleDate branch writes the same six children, captioned as an
							// invalid date, exactly as in the service info block.
							PRIRONOR.DevicePackage.DataTypes.SimpleDate date = (PRIRONOR.DevicePackage.DataTypes.SimpleDate)item.Data;
							XmlNode? node8 = null;

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Invalid date (" + item.Data.ToString() + ")";
							node4.Attributes.Append(xmlAttribute);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node8.InnerText = "Date";
							node4.AppendChild(node8);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node8.InnerText = date.Day.ToString("D2");
							node4.AppendChild(node8);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node8.InnerText = "Month";
							node4.AppendChild(node8);
							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node8.InnerText = date.Month.ToString("D2");
							node4.AppendChild(node8);

							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node8.InnerText = "Year";
							node4.AppendChild(node8);
							node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node8.InnerText = date.Year.ToString("D4");
							node4.AppendChild(node8);
						}
						else
							node4.InnerText = textForValue;
					}
					break;
				case ReportHeaderBlock.ServiceData:
					{
						// Found by path or appended at the end of the report node without a
						// caption.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							this.xmlCurrentReportNode.AppendChild(node1);
						}

						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}

						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}

						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						node4.InnerText = textForLabel;

						// The value element is created and attached only once. Later calls only
						// change its text, so it keeps its place after the label.
						node4 = node3.SelectSingleNode("value");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node3.AppendChild(node4);
						}

						node4.InnerText = textForValue;
					}
					break;
				case ReportHeaderBlock.ProductionDate:
					{
						// Same layout and update rules as the service data block: one item per ID
						// with a single label and value, rewritten on each call.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							// The section has no caption attribute and is placed at the end of the
							// report node on first use.
							this.xmlCurrentReportNode.AppendChild(node1);
						}

						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}

						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}

						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						node4.InnerText = textForLabel;

						node4 = node3.SelectSingleNode("value");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
							node3.AppendChild(node4);
						}

						node4.InnerText = textForValue;
					}
					break;
				case ReportHeaderBlock.TDNR:
				case ReportHeaderBlock.CellID:
				case ReportHeaderBlock.AnalogPCBACIdentification:
					{
						// TDNR, CellID and AnalogPCBACIdentification share this layout. They
						// differ only in the section element name from GetHeaderForHeaderBlock and
						// in where a new section is placed.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														   this.GetHeaderForHeaderBlock(block),
															string.Empty);

							// On XRTe a TDNR section goes after the report node's second child, or
							// after the first if reading that child throws. InsertAfter with a
							// null reference puts the section first.
							if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Platform == PRIRONOR.DevicePackage.Devices.Platforms.XRTe)
							{
								if (block == ReportHeaderBlock.TDNR)
								{
									try
									{
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild.NextSibling);
									}
									catch
									{
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild);
									}
								}
								else if (block == ReportHeaderBlock.SNR)
								{
									if (this.xmlCurrentReportNode.FirstChild.NextSibling.NextSibling != null)
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild.NextSibling.NextSibling);
									else
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild.NextSibling);
								}
								else
									this.xmlCurrentReportNode.AppendChild(node1);
							}
							else if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.XP)
							{
								XmlNode? node8 = this.myDoc.SelectSingleNode(this.xmlRoot.Name + "/" + this.xmlCurrentReportNode.Name + "/" + this.GetHeaderForHeaderBlock(ReportHeaderBlock.SNR));

								if (node8 != null && block == ReportHeaderBlock.SoftwareVersion)
									this.xmlCurrentReportNode.InsertAfter(node1, node8);
								else
									this.xmlCurrentReportNode.AppendChild(node1);
							}
							else
								this.xmlCurrentReportNode.AppendChild(node1);
						}

						// One item element per DataID member name inside the section, found or
						// appended at its end.
						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}
						if (DP.Devices.DeviceManager.Instance.CurrentDevice.Platform == DP.Devices.Platforms.XBPe && item.ID == DK.DataID.HardwareIdentificationNumber)
						{
							// XBPe hardware identification numbers get only an ensured data
							// element here. Their content is written by the list branch below.
							node3 = node2.SelectSingleNode("data");
							if (node3 == null)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
								node2.AppendChild(node3);
							}
						}
						else
						{
							node3 = node2.SelectSingleNode("data");
							if (node3 == null)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
								node2.AppendChild(node3);
							}
							// Missing items are stamped with the current date and end time.
							if (item.Status == DK.DataItemState.Missing)
							{
								node4 = node3.SelectSingleNode("date");
								if (node4 == null)
								{
									node4 = this.myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
									node3.AppendChild(node4);
								}
								node4.InnerText = DateTime.Now.ToShortDateString();
								node4 = node3.SelectSingleNode("endtime");
								if (node4 == null)
								{
									node4 = this.myDoc.CreateNode(XmlNodeType.Element, "endtime", string.Empty);
									node3.AppendChild(node4);
								}
								node4.InnerText = DateTime.Now.ToLongTimeString();
							}
							// Child order inside data follows creation order. When the first call
							// for an item was Missing, date and endtime come before the label;
							// otherwise the label comes first and a later Missing call adds date
							// and endtime after it.
							node4 = node3.SelectSingleNode("label");
							if (node4 == null)
							{
								node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node3.AppendChild(node4);
							}
							node4.InnerText = textForLabel;
						}

						// On XBPe the hardware ID and the platform data become an enum list. The
						// label written above for platform data is cleared again by RemoveAll.
						if (DP.Devices.DeviceManager.Instance.CurrentDevice.Platform == DP.Devices.Platforms.XBPe &&
							(item.ID == DK.DataID.HardwareIdentificationNumber || item.ID == DK.DataID.PlatformData))
						{
							// Without a result value the case ends here. The data element keeps
							// what it held before, plus the label just set above for platform
							// data.
							if (item.Status != DK.DataItemState.ResultValue)
								break;
							node3.RemoveAll();
							xmlAttribute = this.myDoc.CreateAttribute("enum");
							xmlAttribute.Value = "yes";
							node3.Attributes.Append(xmlAttribute);
							valueCount = 0;
							// item.Data must be enumerable as strings. Each string becomes one
							// value element, and only the first carries a label, exactly as in the
							// Type block.
							foreach (string entry in ((IEnumerable<string>)item.Data))
							{
								XmlNode? node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								if(valueCount++ == 0)
								{
									node5 = node8.SelectSingleNode("label");
									if (node5 == null)
									{
										node5 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
										node8.AppendChild(node5);
									}
								}
								node5.InnerText = textForLabel;
								node6 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
								node6.InnerText = entry;
								node8.AppendChild(node6);
								node3.AppendChild(node8);
							}
							break;
						}
						// The value element is found or created, then appended last and given
						// textForValue.
						node4 = node3.SelectSingleNode("value");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
						}
						// Appending the value last keeps it after any date, endtime and label
						// elements.
						node3.AppendChild(node4);
						node4.InnerText = textForValue;
					}
					break;

				case ReportHeaderBlock.SNR:
				case ReportHeaderBlock.SoftwareVersion:
				case ReportHeaderBlock.AdjustWeight:
				case ReportHeaderBlock.SystemNumber:
				case ReportHeaderBlock.HistoryData:
					{
						// These five blocks share the layout of the TDNR group. Only the placement
						// of a new section differs between platforms.
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														   this.GetHeaderForHeaderBlock(block),
														   string.Empty);
							// On XRTe only the SNR block gets a special position in this group;
							// the other blocks are appended at the end of the report node.
							if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Platform == PRIRONOR.DevicePackage.Devices.Platforms.XRTe)
							{
								if (block == ReportHeaderBlock.TDNR)
								{
									try
									{
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild.NextSibling);
									}
									catch
									{
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild);
									}
								}
								else if (block == ReportHeaderBlock.SNR)
								{
									// On XRTe the SNR section goes after the third child of the
									// report node, or after the second if there is no third.
									if (this.xmlCurrentReportNode.FirstChild.NextSibling.NextSibling != null)
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild.NextSibling.NextSibling);
									else
										this.xmlCurrentReportNode.InsertAfter(node1, this.xmlCurrentReportNode.FirstChild.NextSibling);
								}
								else
									this.xmlCurrentReportNode.AppendChild(node1);
							}
							else if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.BasePlatform == PRIRONOR.DevicePackage.Devices.Platforms.XP)
							{
								// On XP-based devices the software version section is placed
								// directly after the production date section when that exists.
								XmlNode? node8 = this.myDoc.SelectSingleNode(this.xmlRoot.Name + "/" + this.xmlCurrentReportNode.Name + "/" + this.GetHeaderForHeaderBlock(ReportHeaderBlock.ProductionDate));

								if (node8 != null && block == ReportHeaderBlock.SoftwareVersion)
									this.xmlCurrentReportNode.InsertAfter(node1, node8);
								else
									this.xmlCurrentReportNode.AppendChild(node1);
							}
							else
								this.xmlCurrentReportNode.AppendChild(node1);
						}

						// One item element per ID, found or appended at the end of the section.
						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}
						// As in the TDNR group, XBPe hardware identification numbers get only a
						// data element here; their content comes from the list branch below.
						if (DP.Devices.DeviceManager.Instance.CurrentDevice.Platform == DP.Devices.Platforms.XBPe && item.ID == DK.DataID.HardwareIdentificationNumber)
						{
							node3 = node2.SelectSingleNode("data");
							if (node3 == null)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
								node2.AppendChild(node3);
							}
						}
						else
						{
							// All other items get their data element and label found or created,
							// and the label takes textForLabel.
							node3 = node2.SelectSingleNode("data");
							if (node3 == null)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
								node2.AppendChild(node3);
							}
							node4 = node3.SelectSingleNode("label");
							if (node4 == null)
							{
								node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
								node3.AppendChild(node4);
							}
							node4.InnerText = textForLabel;
						}

						// For XBPe hardware IDs and platform data holding a result value, the data
						// element is cleared, marked as an enum again, and each string of
						// item.Data becomes a value element. Items without a result value end the
						// case with the data element unchanged.
						if (DP.Devices.DeviceManager.Instance.CurrentDevice.Platform == DP.Devices.Platforms.XBPe &&
						(item.ID == DK.DataID.HardwareIdentificationNumber || item.ID == DK.DataID.PlatformData))
						{
							if (item.Status != DK.DataItemState.ResultValue)
								break;
							node3.RemoveAll();
							xmlAttribute = this.myDoc.CreateAttribute("enum");
							xmlAttribute.Value = "yes";
							node3.Attributes.Append(xmlAttribute);
							valueCount = 0;
							foreach (string entry in ((IEnumerable<string>)item.Data))
							{
								XmlNode? node8 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
								if (valueCount++ == 0)
								{
									node5 = node8.SelectSingleNode("label");
									if (node5 == null)
									{
										node5 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
										node8.AppendChild(node5);
									}
								}
								node5.InnerText = textForLabel;
								node6 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
								node6.InnerText = entry;
								node8.AppendChild(node6);
								node3.AppendChild(node8);
							}
							break;
						}
						// The value element follows the label and is re-appended so it stays the
						// last child.
						node4 = node3.SelectSingleNode("value");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
						}
						node3.AppendChild(node4);
						node4.InnerText = textForValue;
					}
					break;

				case ReportHeaderBlock.History:
					// A new section with its own history element is appended on every call, so
					// each history read shows as a separate block in call order.
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
												   this.GetHeaderForHeaderBlock(block),
													string.Empty);
					// Every history section carries the fixed caption "Histories", whatever the
					// history type.
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "Histories";
					node1.Attributes.Append(xmlAttribute);
					this.xmlCurrentReportNode.AppendChild(node1);

					// The item element is named after the DataID. The section is new, so this is
					// its only item.
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												   item.ID.ToString(),
													string.Empty);
					node1.AppendChild(node2);

					// historyResult decides both the column layout and the entry parsing below,
					// through its HistoryMode. The cast throws when item.Data has the wrong type
					// for the ID.
					MA.HistoryResult? historyResult = null;

					// Temperature adjustment histories arrive as a List<string> and are wrapped
					// here with the matching mode. Every other history ID must already carry a
					// HistoryResult.
					if (item.ID == DataID.TemperatureAdjustmentCalIntern)
						historyResult = new MA.TempAdjustmentHistoryResult(DeviceHistoryMode.TempAdjCalIntern, (List<string>)item.Data);
					else if (item.ID == DataID.TemperatureAdjustmentCalExternin)
						historyResult = new MA.TempAdjustmentHistoryResult(DeviceHistoryMode.TempAdjCalExtern, (List<string>)item.Data);
					else
						historyResult = (MA.HistoryResult)item.Data;

					// The history element holds the title in its text attribute. Below it come an
					// optional header row and one entry element per raw history string.
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "history",
												  string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = textForLabel;
					node3.Attributes.Append(xmlAttribute);

					node2.AppendChild(node3);


					node4 = null;
					node5 = null;

					// historyResult is null only when item.Data itself is null on the plain cast
					// path; the two temperature IDs always get a wrapper object. The history then
					// holds one entry with the localised empty caption, and the method returns.
					if (historyResult == null)
					{
						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "entry",
													  string.Empty);
						node3.AppendChild(node4);

						node5 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "col",
													  string.Empty);
						node5.InnerText = LANG.LanguageHelper.GetCaption("IDS_HISTORYEMPTY");
						node4.AppendChild(node5);

						return;
					}

					// Header columns and the columns of each entry are written by two separate
					// switches. For every mode both must keep the same count and order, or values
					// land under the wrong heading. For example, the service history has three on
					// each side: service date, next service date and technician.
					if (historyResult.AllEntries.Count > 0)
					{
						// The header row is written only when the history has at least one entry.
						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "header",
													  string.Empty);
						node3.AppendChild(node4);

						node5 = null;

						// Each mode writes its column captions through GetHistoryColumnText. A
						// mode without a case here gets an empty header row, and its entry rows
						// stay empty too.
						switch (historyResult.HistoryMode)
						{
							// The service history has three columns, filled in the same order by
							// the service history entries below.
							case DeviceHistoryMode.ServiceHistory:
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.ServiceDate_Tips_date);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.NextServiceDate_Tips_date);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.Technician_Tips_string);
								node4.AppendChild(node5);
								break;
							// Internal and external calibration histories share five columns: the
							// SoftwareDesignation, SoftwareProofNumber, SoftwareVersion,
							// DateTime_PocketBalance and SoftwareImplementedThrough captions.
							case DeviceHistoryMode.CalIntern:
							case DeviceHistoryMode.CalExtern:
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.SoftwareDesignation);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.SoftwareProofNumber);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.SoftwareVersion);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.DateTime_PocketBalance);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.SoftwareImplementedThrough);
								node4.AppendChild(node5);
								break;
							// Thirteen columns are always written for these two modes, followed by
							// the two conditional ones below. A CalUni history with inclination
							// state therefore has fifteen columns, and a CalIntUni history without
							// it has thirteen.
							case DeviceHistoryMode.CalUni:
							case DeviceHistoryMode.CalIntUni:
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.CalibrationMethod_Tips_string);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.CalibrationMethod_Tips_Trigger);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.DateTime_PocketBalance);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.RS);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.RS2);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.calReferenceWeight);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.DeviationFactor);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.Weighing_Mode);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.Speed);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
														     "col",
															 string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.Release);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.AutoZero);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.RunningTimeSinceStartUp);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.Justification);
								node4.AppendChild(node5);
								// The cast assumes every CalUni and CalIntUni history arrives as a
								// CalibrationHistoryResult. The inclination column is added only
								// when that result reports an inclination state, matching the
								// conditional column written in each entry.
								if (((CalibrationHistoryResult)historyResult).HasInclinationState)
								{
									node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "col",
																  string.Empty);
									node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.LevelSensorState);
									node4.AppendChild(node5);
								}
								// Only the CalUni mode has a technician column, so CalIntUni rows
								// have one column less.
								if (historyResult.HistoryMode == DeviceHistoryMode.CalUni)
								{
									node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "col",
																  string.Empty);
									node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.Technician_Tips_string);
									node4.AppendChild(node5);
								}
								break;
							// Seven columns, matched one to one by the seven values of each admin
							// history entry.
							case DeviceHistoryMode.OperatingHistory:
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.number);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.DateTime_PocketBalance);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.CleaningUserName);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.UserID);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.AdjustmentAdmin_Tips_string);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.VY);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.ChangedValue);
								node4.AppendChild(node5);
								break;
							// The three temperature adjustment modes share eleven columns, matched
							// by the eleven values of each entry.
							case DeviceHistoryMode.TempAdjCalIntern:
							case DeviceHistoryMode.TempAdjCalExtern:
							case DeviceHistoryMode.TempAdjCalUni:
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjSrcDate_TipsB_date);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjSrcTime_TipsB_string);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjTarget1_TipsB_temperature);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjtime1_TipsB_string);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjTarget2_TipsB_temperature);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjtime2_TipsB_string);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjValueMP1_TipsB_temperature);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															 "col",
															 string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjValueMP2_TipsB_temperature);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjValueMP3_TipsB_temperature);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.TempAdjValueMP4_TipsB_temperature);
								node4.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "col",
															  string.Empty);
								node5.InnerText = GetHistoryColumnText(MA.HistoryColumnHeader.CleaningUserName);
								node4.AppendChild(node5);
								break;
						}

						// Every raw entry gets an entry element. Its columns are written only when
						// the result has the type the mode expects and ParseHistoryEntry accepts
						// the string; otherwise the row stays empty.
						foreach (string entry in historyResult.AllEntries)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "entry",
														  string.Empty);
							node3.AppendChild(node4);
							string entryText = string.Empty;
							switch (historyResult.HistoryMode)
							{
								case DeviceHistoryMode.ServiceHistory:
									{
										// The cast with as yields null for any other result type,
										// and the entry row then stays without columns.
										MA.ServiceHistoryResult? serviceHistoryResult = historyResult as MA.ServiceHistoryResult;
										// Service dates use the fixed "yyyy-MM-dd" pattern,
										// four-digit year and two-digit month and day, whatever
										// the current culture. The other history dates follow the
										// culture's short formats.
										string format = "yyyy-MM-dd";
										if (serviceHistoryResult != null && serviceHistoryResult.ParseHistoryEntry(entry))
										{
											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = serviceHistoryResult.ServiceDate.ToString(format);
											node4.AppendChild(node5);

											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = serviceHistoryResult.NextServiceDate.ToString(format);
											node4.AppendChild(node5);

											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											// The technician name is written as the parsed result
											// gives it.
											node5.InnerText = serviceHistoryResult.TechnicianName;
											node4.AppendChild(node5);

										}
									}
									break;
								case DeviceHistoryMode.CalIntern:
								case DeviceHistoryMode.CalExtern:
									{
										// Only a SoftwareHistoryResult whose parse succeeds fills
										// the five columns.
										MA.SoftwareHistoryResult? softwareHistoryResult = historyResult as MA.SoftwareHistoryResult;

										if (softwareHistoryResult != null && softwareHistoryResult.ParseHistoryEntry(entry))
										{
											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = softwareHistoryResult.Designation;
											node4.AppendChild(node5);

											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = softwareHistoryResult.SoftwareProofNumber;
											node4.AppendChild(node5);

											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = softwareHistoryResult.Version;
											node4.AppendChild(node5);

											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											// A DateTime with zero ticks is shown as "? ?" rather
											// than as the minimum date.
											node5.InnerText = softwareHistoryResult.DateTime.Ticks == 0L ? "? ?" : softwareHistoryResult.DateTime.ToShortDateString() + " " + softwareHistoryResult.DateTime.ToShortTimeString();
											node4.AppendChild(node5);

											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = softwareHistoryResult.ImplementedThrough;
											node4.AppendChild(node5);
										}
									}
									break;
								case DeviceHistoryMode.CalUni:
								case DeviceHistoryMode.CalIntUni:

									// A calibration entry fills thirteen fixed columns, then the
									// same two conditional columns as the header.
									MA.CalibrationHistoryResult? calibrationHistoryResult = historyResult as MA.CalibrationHistoryResult;
									if (calibrationHistoryResult != null && calibrationHistoryResult.ParseHistoryEntry(entry))
									{
										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										// Method, trigger, weigh mode, speed, release and auto
										// zero are turned into text by ReportUtil helpers rather
										// than written as raw enum values.
										node5.InnerText = LARSII.Reports.ReportUtil.GetCalibrationMethodText(calibrationHistoryResult.Method);
										// For XP command results the first column shows the
										// calibration type text, replacing the method text set
										// just above.
										if (calibrationHistoryResult.GetType() == typeof(CalibrationHistoryXpCommandResult))
										{
											node5.InnerText = LARSII.Reports.ReportUtil.GetCalibrationTypeText(((CalibrationHistoryXpCommandResult)calibrationHistoryResult).Type);
										}

										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = LARSII.Reports.ReportUtil.GetCalibrationTriggerText(calibrationHistoryResult.Trigger);
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										// Date and time of the calibration, each in the current
										// culture's short format, joined by one space.
										node5.InnerText = calibrationHistoryResult.DateTime.ToShortDateString() + " " + calibrationHistoryResult.DateTime.ToShortTimeString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										// Temperatures, reference weight, deviation factor and
										// running time are written through their plain ToString,
										// so the text is whatever those types return.
										node5.InnerText = calibrationHistoryResult.Sensor1Temperature.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = calibrationHistoryResult.Sensor2Temperature.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = calibrationHistoryResult.ReferenceWeight.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = calibrationHistoryResult.DeviationFactor.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = LARSII.Reports.ReportUtil.GetWeighModeText(calibrationHistoryResult.WeighMode);
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = LARSII.Reports.ReportUtil.GetWeighSpeedText(calibrationHistoryResult.WeighSpeed);
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = LARSII.Reports.ReportUtil.GetValueReleaseText(calibrationHistoryResult.ValueRelease);
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = LARSII.Reports.ReportUtil.GetAutoZeroModeText(calibrationHistoryResult.AutoZero);
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = calibrationHistoryResult.RunningTimeSinceStartup.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = calibrationHistoryResult.JustificationID;
										node4.AppendChild(node5);

										// This mirrors the header check, so the header and every
										// entry either both have this column or both lack it.
										if (calibrationHistoryResult.HasInclinationState)
										{
											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = LARSII.Reports.ReportUtil.GetLevelStateText(calibrationHistoryResult.LevelState);
											node4.AppendChild(node5);
										}
										if (historyResult.HistoryMode == DeviceHistoryMode.CalUni)
										{
											node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "col",
																		  string.Empty);
											node5.InnerText = calibrationHistoryResult.ServiceTechnician;
											node4.AppendChild(node5);
										}
									}
									break;
								case DeviceHistoryMode.OperatingHistory:
									// Admin entries need an AdminHistoryResult and a successful
									// parse; otherwise the row stays empty.
									MA.AdminHistoryResult? adminHistoryResult = historyResult as MA.AdminHistoryResult;
									if (adminHistoryResult != null && adminHistoryResult.ParseHistoryEntry(entry))
									{
										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = adminHistoryResult.Number.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										// Date and time of the change, in the current culture's
										// short formats, joined by one space.
										node5.InnerText = adminHistoryResult.DateTime.ToShortDateString() + " " + adminHistoryResult.DateTime.ToShortTimeString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = adminHistoryResult.UserName;
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = adminHistoryResult.UserID;
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = adminHistoryResult.ItemChanged;
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = adminHistoryResult.ValueBeforeChange;
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "col",
																	  string.Empty);
										node5.InnerText = adminHistoryResult.ValueAfterChange;
										node4.AppendChild(node5);
									}
									break;
								case DeviceHistoryMode.TempAdjCalIntern:
								case DeviceHistoryMode.TempAdjCalExtern:
								case DeviceHistoryMode.TempAdjCalUni:
									// Temperature entries need a TempAdjustmentHistoryResult. The
									// two wrapped temperature IDs always provide one.
									MA.TempAdjustmentHistoryResult? temperatureAdjustmentHistoryResult =
										historyResult as MA.TempAdjustmentHistoryResult;
									if (temperatureAdjustmentHistoryResult != null && temperatureAdjustmentHistoryResult.ParseHistoryEntry(entry))
									{
										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										// Date and Time are separate properties. Only the date
										// part of the first and the time part of the second are
										// shown.
										node5.InnerText = temperatureAdjustmentHistoryResult.Date.ToShortDateString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.Time.ToShortTimeString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.Target1.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.Time1.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.Target2.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.Time2.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.MP1.ToString();
										node4.AppendChild(node5);

										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.MP2.ToString();
										node4.AppendChild(node5);
										
										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.MP3.ToString();
										node4.AppendChild(node5);
										
										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.MP4.ToString();
										node4.AppendChild(node5);
										
										node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																	 "col",
																	 string.Empty);
										node5.InnerText = temperatureAdjustmentHistoryResult.Name;
										node4.AppendChild(node5);
									}
									break;
							}
							if (entryText != string.Empty)
							{
								node4 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "entry",
															  string.Empty);
								node4.InnerText = entryText;
								node3.AppendChild(node4);
							}
						}
						break;
					}
					// Reached when the history has no entries. This text is fixed English, unlike
					// the localised caption used when the result itself is null.
					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
								  "entry",
								  string.Empty);
					node4.InnerText = "History is empty.";
					node3.AppendChild(node4);
					break;

				case ReportHeaderBlock.CellParameters:
					// On XRTe the manual cell data section and this section are removed first, so
					// the cell data shown comes only from the current read.
					if (PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Platform == PRIRONOR.DevicePackage.Devices.Platforms.XRTe)
					{
						node1 = this.myDoc.SelectSingleNode(this.xmlRoot.Name + "/" + this.xmlCurrentReportNode.Name + "/" + this.GetHeaderForHeaderBlock(ReportHeaderBlock.CellDataManualInfo));
						if (node1 != null)
							this.xmlCurrentReportNode.RemoveChild(node1);
						
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 != null)
							this.xmlCurrentReportNode.RemoveChild(node1);
					}
					// On other platforms an existing section is reused, so stickers of other IDs
					// stay and only the sticker of this ID is replaced below.
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						// A new section gets the caption "Cell Data" and goes at the end of the
						// report node.
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Cell Data";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// For a Missing item the Data is a DateTime stamp. The old date element is
					// replaced, and a time element is added from the same value.
					if (item.Status == DK.DataItemState.Missing)
					{
						// The date lookup uses the document-wide path, so it finds the date of
						// this section under the first report node of that name.
						node2 = this.myDoc.SelectSingleNode(sectionPath + "/date");
						if (node2 != null)
						{
							node1.RemoveChild(node2);
							node2 = null;
						}
						if (node2 == null)
						{
							// item.Data must be a boxed DateTime here; unboxing any other type
							// throws.
							DateTime dateTime = (DateTime)item.Data;

							node2 = this.myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
							node2.InnerText = dateTime.ToShortDateString();
							node1.AppendChild(node2);

							dateTime = (DateTime)item.Data;
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, "time", string.Empty);
							node2.InnerText = dateTime.ToLongTimeString();
							node1.AppendChild(node2);
						}
					}
					// IDs without a case here only make sure the section exists and, for Missing
					// items, that it holds a fresh date and time.
					switch (item.ID)
					{
						case DataID.Prescaler:
							// Each parameter group lives in a sticker element tagged by its own
							// marker attribute. The old sticker is removed and rebuilt, so a new
							// read replaces it rather than extending it.
							node2 = node1.SelectSingleNode("sticker[@stickerprc='yes']");
							if (node2 != null)
							{
								node1.RemoveChild(node2);
								node2 = null;
							}
							if (node2 == null)
							{
								// A new sticker goes at the end of the section and carries the
								// localised prescaler caption.
								node2 = this.myDoc.CreateNode(XmlNodeType.Element, "sticker", string.Empty);
								
								xmlAttribute = this.myDoc.CreateAttribute("stickerprc");
								xmlAttribute.Value = "yes";
								node2.Attributes.Append(xmlAttribute);

								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = LANG.LanguageHelper.GetCaption("IDS_PRESCALER");
								node2.Attributes.Append(xmlAttribute);

								node1.AppendChild(node2);
							}

							// Data other than a List<string> leaves the sticker without entries.
							List<string>? stickerEntries = item.Data as List<string>;
							if (stickerEntries == null)
								break;
							// The last list entry is the checksum: it gets checksum="yes" and the
							// " <" and "> " brackets. The others get a running "n>" label from 0,
							// so a list of three gives "0>", "1>" and the checksum.
							for (int index = 0; index < stickerEntries.Count; ++index)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "entry",
															  string.Empty);
								// The checksum test uses the list length. A list of one makes that
								// single entry the checksum, and an empty list adds no entries at
								// all.
								if (index == stickerEntries.Count - 1)
								{
									xmlAttribute = this.myDoc.CreateAttribute("checksum");
									xmlAttribute.Value = "yes";
									node3.Attributes.Append(xmlAttribute);

									xmlAttribute = this.myDoc.CreateAttribute("open");
									xmlAttribute.Value = " <";
									node3.Attributes.Append(xmlAttribute);

									xmlAttribute = this.myDoc.CreateAttribute("close");
									xmlAttribute.Value = "> ";
									node3.Attributes.Append(xmlAttribute);
								}
								else
								{
									xmlAttribute = this.myDoc.CreateAttribute("text");
									// A regular entry is labelled with its zero-based index, so
									// the first reads "0>".
									xmlAttribute.Value = string.Format("{0}>", index);
									node3.Attributes.Append(xmlAttribute);
								}
								node3.InnerText = stickerEntries[index];
								node2.AppendChild(node3);
							}
							break;
						case DataID.TemperatureCompensation:
							// Same replace-and-rebuild as the prescaler sticker, tagged with
							// stickerstd and the localised temperature compensation caption.
							node2 = node1.SelectSingleNode("sticker[@stickerstd='yes']");
							if (node2 != null)
							{
								node1.RemoveChild(node2);
								node2 = null;
							}
							if (node2 == null)
							{
								node2 = this.myDoc.CreateNode(XmlNodeType.Element, "sticker", string.Empty);
								
								xmlAttribute = this.myDoc.CreateAttribute("stickerstd");
								xmlAttribute.Value = "yes";
								node2.Attributes.Append(xmlAttribute);

								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = LANG.LanguageHelper.GetCaption("IDS_TEMPCOMP");
								node2.Attributes.Append(xmlAttribute);

								node1.AppendChild(node2);
							}

							stickerEntries = item.Data as List<string>;
							if (stickerEntries == null)
								break;
							for (int index = 0; index < stickerEntries.Count; ++index)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "entry",
															  string.Empty);
								if (index == stickerEntries.Count - 1)
								{
									xmlAttribute = this.myDoc.CreateAttribute("checksum");
									xmlAttribute.Value = "yes";
									node3.Attributes.Append(xmlAttribute);

									xmlAttribute = this.myDoc.CreateAttribute("open");
									xmlAttribute.Value = " <";
									node3.Attributes.Append(xmlAttribute);

									xmlAttribute = this.myDoc.CreateAttribute("close");
									xmlAttribute.Value = "> ";
									node3.Attributes.Append(xmlAttribute);
								}
								else
								{
									xmlAttribute = this.myDoc.CreateAttribute("text");
									xmlAttribute.Value = string.Format("{0}>", index);
									node3.Attributes.Append(xmlAttribute);
								}
								node3.InnerText = stickerEntries[index];
								node2.AppendChild(node3);
							}
							break;
						case DataID.ForceAdjustment:
							// Same layout for force adjustment parameters, tagged with stickerfad
							// and its own localised caption.
							node2 = node1.SelectSingleNode("sticker[@stickerfad='yes']");
							if (node2 != null)
							{
								node1.RemoveChild(node2);
								node2 = null;
							}
							if (node2 == null)
							{
								node2 = this.myDoc.CreateNode(XmlNodeType.Element, "sticker", string.Empty);

								xmlAttribute = this.myDoc.CreateAttribute("stickerfad");
								xmlAttribute.Value = "yes";
								node2.Attributes.Append(xmlAttribute);

								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = LANG.LanguageHelper.GetCaption("IDS_FAPARAMS");
								node2.Attributes.Append(xmlAttribute);

								node1.AppendChild(node2);
							}

							stickerEntries = item.Data as List<string>;
							if (stickerEntries == null)
								break;
							for (int index = 0; index < stickerEntries.Count; ++index)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "entry",
															  string.Empty);
								if (index == stickerEntries.Count - 1)
								{
									xmlAttribute = this.myDoc.CreateAttribute("checksum");
									xmlAttribute.Value = "yes";
									node3.Attributes.Append(xmlAttribute);

									xmlAttribute = this.myDoc.CreateAttribute("open");
									xmlAttribute.Value = " <";
									node3.Attributes.Append(xmlAttribute);

									xmlAttribute = this.myDoc.CreateAttribute("close");
									xmlAttribute.Value = "> ";
									node3.Attributes.Append(xmlAttribute);
								}
								else
								{
									xmlAttribute = this.myDoc.CreateAttribute("text");
									xmlAttribute.Value = string.Format("{0}>", index);
									node3.Attributes.Append(xmlAttribute);
								}
								node3.InnerText = stickerEntries[index];
								node2.AppendChild(node3);
							}
							break;
						case DataID.TauCorrection:
							// The tau sticker is tagged with stickertau and captioned "Cell Data"
							// in fixed English, not with a localised caption like the other three.
							node2 = node1.SelectSingleNode("sticker[@stickertau='yes']");
							if (node2 != null)
							{
								node1.RemoveChild(node2);
								node2 = null;
							}
							if (node2 == null)
							{
								node2 = this.myDoc.CreateNode(XmlNodeType.Element, "sticker", string.Empty);

								xmlAttribute = this.myDoc.CreateAttribute("stickertau");
								xmlAttribute.Value = "yes";
								node2.Attributes.Append(xmlAttribute);

								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Cell Data";
								node2.Attributes.Append(xmlAttribute);

								node1.AppendChild(node2);
							}

							stickerEntries = item.Data as List<string>;
							if (stickerEntries == null)
								break;
							// Tau entries are numbered from 1 and none of them is the checksum.
							// The checksum entry is added afterwards from the sticker of the
							// current device, whose data block must be TaurusData.
							for (int index = 0; index < stickerEntries.Count; ++index)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "entry",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = string.Format("{0}>", index + 1);
								node3.Attributes.Append(xmlAttribute);

								node3.InnerText = stickerEntries[index];
								node2.AppendChild(node3);
							}
							
							// The checksum entry is added even for an empty list. A list of two
							// gives "1>", "2>" and then the checksum as the third entry.
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "entry",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("checksum");
							xmlAttribute.Value = "yes";
							node3.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("open");
							xmlAttribute.Value = " <";
							node3.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("close");
							xmlAttribute.Value = "> ";
							node3.Attributes.Append(xmlAttribute);
							// The checksum text comes from the device's sticker, not from
							// item.Data, passed through string.Format with "{0}". A data block of
							// another type makes the cast throw.
							node3.InnerText = string.Format("{0}", ((DP.Devices.Taurus.TaurusData)PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.GetDataBlock()).Sticker.GetCheckSum());
							node2.AppendChild(node3);

							break;
					}
					break;

				case ReportHeaderBlock.Activities:
					// The section is found or created once, with the fixed caption "Activities".
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Activities";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					switch (item.ID)
					{
						// Every workflow status call and every password reset adds a new element
						// holding the current date and time and the message. Other IDs only make
						// sure the section exists.
						// So does every FireFox device test.
						case DataID.STARWorkflowStatus:
						case DataID.Report_PasswordReset:
						case DataID.FFTestExecuted:
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  item.ID.ToString(),
														  string.Empty);
							node1.AppendChild(node2);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "datetime",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							// DateTime.Now is read once, so date and time come from the same
							// instant. They are joined with "-" in the current culture's short
							// formats.
							DateTime now = DateTime.Now;
							xmlAttribute.Value = now.ToShortDateString() + "-" + now.ToShortTimeString();
							node3.Attributes.Append(xmlAttribute);
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "message",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							// The cast to string runs for all three IDs, so item.Data must be a
							// string or null even for FFTestExecuted, whose text is then replaced.
							xmlAttribute.Value = (string)item.Data;
							// A FireFox device test is kept under its name, with its error when it failed.
							if (item.ID == DataID.FFTestExecuted)
								xmlAttribute.Value = textForLabel + (item.Error != DevicePackageError.Err_None ? " (" + item.Error + ")" : string.Empty);
							node3.Attributes.Append(xmlAttribute);
							node2.AppendChild(node3);
							break;
					}
					break;

				case ReportHeaderBlock.Statistics:
					// Found or created once, with the caption "Statistics".
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Statistics";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// Item, data, label and value are found or created, so a statistic written
					// twice keeps one row holding its latest texts.
					node2 = node1.SelectSingleNode(item.ID.ToString());
					if (node2 == null)
					{
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  item.ID.ToString(),
													  string.Empty);
						node1.AppendChild(node2);
					}
					node3 = node2.SelectSingleNode("data");
					if (node3 == null)
					{
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);
					}
					node4 = node3.SelectSingleNode("label");
					if (node4 == null)
					{
						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													 "label",
													  string.Empty);
						node3.AppendChild(node4);
					}
					node4.InnerText = textForLabel;
					node4 = node3.SelectSingleNode("value");
					if (node4 == null)
					{
						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						node3.AppendChild(node4);
					}
					node4.InnerText = textForValue;
					break;

				case ReportHeaderBlock.ModernTimesHWConfig:
					{
						// Found or created once, with the caption "Hardware Configuration".
						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Hardware Configuration";
							node1.Attributes.Append(xmlAttribute);
							this.xmlCurrentReportNode.AppendChild(node1);
						}

						node1 = this.myDoc.SelectSingleNode(sectionPath);
						if (node1 == null)
						{
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														  this.GetHeaderForHeaderBlock(block),
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Hardware Configuration";
							node1.Attributes.Append(xmlAttribute);
							this.xmlCurrentReportNode.AppendChild(node1);
						}

						// Same item layout as the instrument info block: the label is rewritten,
						// and the value is re-appended last with the new text.
						node2 = node1.SelectSingleNode(item.ID.ToString());
						if (node2 == null)
						{
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, item.ID.ToString(), string.Empty);
							node1.AppendChild(node2);
						}

						node3 = node2.SelectSingleNode("data");
						if (node3 == null)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
							node2.AppendChild(node3);
						}

						node4 = node3.SelectSingleNode("label");
						if (node4 == null)
						{
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
							node3.AppendChild(node4);
						}
						node4.InnerText = textForLabel;
						node4 = node3.SelectSingleNode("value");
						if (node4 == null)
							node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
						node3.AppendChild(node4);
						node4.InnerText = textForValue;
					}
					break;

				case ReportHeaderBlock.AdjustmentsDone:
					// A new section with an empty caption is appended for every adjustment result.
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
												  this.GetHeaderForHeaderBlock(block),
												  string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = string.Empty;
					node1.Attributes.Append(xmlAttribute);
					this.xmlCurrentReportNode.AppendChild(node1);

					// item.Data must be an AdjustmentResult; the cast throws otherwise.
					AD.AdjustmentResult adjustmentResult = (AD.AdjustmentResult)item.Data;
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "adjustment",
												  string.Empty);

					// The adjustment element carries the title from textForLabel and, as its type
					// attribute, the enum name of AdjustmentType.
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = textForLabel;
					node2.Attributes.Append(xmlAttribute);

					xmlAttribute = this.myDoc.CreateAttribute("type");
					xmlAttribute.Value = adjustmentResult.AdjustmentType.ToString();
					node2.Attributes.Append(xmlAttribute);

					node1.AppendChild(node2);

					// Eccentricity and temperature results have their own layouts; every other
					// adjustment type gets times, temperatures and one result code.
					if (adjustmentResult.AdjustmentType == AdjustmentTypes.Eccentricity)
					{
						xmlAttribute = this.myDoc.CreateAttribute("eccentricity");
						xmlAttribute.Value = "yes";
						node2.Attributes.Append(xmlAttribute);

						// The lines that follow read this result directly, so an adjustment of the
						// Eccentricity type must be an EccentricityAdjustmentResult.
						AD.EccentricityAdjustmentResult? eccentricityAdjustmentResult = adjustmentResult as AD.EccentricityAdjustmentResult;
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "mode",
													  string.Empty);
						// The operating mode text comes from GetOperatingModeForServiceReport at
						// the time of writing, not from the result.
						node3.InnerText = this.GetOperatingModeForServiceReport();
						node2.AppendChild(node3);

						//datum
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "date",
													  string.Empty);
						// The date comes from StartTime in the short culture format; the start
						// time below uses the long time format.
						node3.InnerText = eccentricityAdjustmentResult.StartTime.ToShortDateString();
						node2.AppendChild(node3);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "starttime",
													  string.Empty);
						node3.InnerText = eccentricityAdjustmentResult.StartTime.ToLongTimeString();
						node2.AppendChild(node3);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "starttemp",
													  string.Empty);
						// A null start temperature is shown as "n/a".
						node3.InnerText = eccentricityAdjustmentResult.StartTemperature != null ? eccentricityAdjustmentResult.StartTemperature : "n/a";
						node2.AppendChild(node3);

						// A level state element is added only when the platform was not levelled
						// or its correction range was exceeded; other states leave it out.
						if (eccentricityAdjustmentResult.StartLevelState == LevelState.NotLevelled ||
							eccentricityAdjustmentResult.StartLevelState == LevelState.CorrectionExceeded)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "startlevelstate",
														  string.Empty);
							node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(eccentricityAdjustmentResult.StartLevelState);
							node2.AppendChild(node3);
						}

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "endtime",
													  string.Empty);
						// Only the time part of EndTime is shown; no end date is written.
						node3.InnerText = eccentricityAdjustmentResult.EndTime.ToLongTimeString();
						node2.AppendChild(node3);

						//endtemperatur
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "endtemp",
													  string.Empty);
						node3.InnerText = eccentricityAdjustmentResult.EndTemperature != null ? eccentricityAdjustmentResult.EndTemperature : "n/a";
						node2.AppendChild(node3);

						if (eccentricityAdjustmentResult.EndLevelState == LevelState.NotLevelled ||
							eccentricityAdjustmentResult.EndLevelState == LevelState.CorrectionExceeded)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endlevelstate",
														  string.Empty);
							node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(eccentricityAdjustmentResult.EndLevelState);
							node2.AppendChild(node3);
						}

						if (eccentricityAdjustmentResult != null)
						{
							if (eccentricityAdjustmentResult.NumberOfSamples > 0)
							{
								// Every sample gets one sample element. GoToSample is called with
								// the index before that sample's values are read.
								for (int sampleIndex = 0; sampleIndex < eccentricityAdjustmentResult.NumberOfSamples; ++sampleIndex)
								{
									eccentricityAdjustmentResult.GoToSample(sampleIndex);
									node3 = this.myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);
									// Samples of an adjustment that had not started get
									// placeholders: "?" for the centre value, "." for each of the
									// five positions and "------" as result. Their deviation text
									// still comes from the result object.
									if (!eccentricityAdjustmentResult.Started)
									{
										node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "centervalue",
																	  string.Empty);
										xmlAttribute = this.myDoc.CreateAttribute("text");
										xmlAttribute.Value = "Center Value";
										node4.Attributes.Append(xmlAttribute);

										node4.InnerText = "?";
										node3.AppendChild(node4);
										// Five deviation positions, named dev0 to dev4, each shown
										// as a dot for a sample of an adjustment that did not
										// start.
										for (int position = 0; position < 5; ++position)
										{
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "dev" + position.ToString(),
																		  string.Empty);
											node4.InnerText = ".";
											node3.AppendChild(node4);
										}
										node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "deviation",
																	  string.Empty);
										xmlAttribute = this.myDoc.CreateAttribute("text");
										xmlAttribute.Value = "Deviation";
										node4.Attributes.Append(xmlAttribute);

										node4.InnerText = eccentricityAdjustmentResult.GetEccentricLoadDeviation(true);
										node3.AppendChild(node4);

										node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "result",
																	  string.Empty);
										xmlAttribute = this.myDoc.CreateAttribute("text");
										xmlAttribute.Value = "Test Result";
										node4.Attributes.Append(xmlAttribute);

										node4.InnerText = "------";
										node3.AppendChild(node4);
										node2.AppendChild(node3);
									}
									else
									{
										node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "centervalue",
																	  string.Empty);
										xmlAttribute = this.myDoc.CreateAttribute("text");
										xmlAttribute.Value = "Center Value";
										node4.Attributes.Append(xmlAttribute);

										// The started layout shows the centre value, five
										// deviations from GetDeviationForServiceReport, the
										// deviation, the specification and a result.
										node4.InnerText = eccentricityAdjustmentResult.CenterValue.ToString();
										node3.AppendChild(node4);
										for (int position = 0; position < 5; ++position)
										{
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "dev" + position.ToString(),
																		  string.Empty);
											node4.InnerText = eccentricityAdjustmentResult.GetDeviationForServiceReport(position);
											node3.AppendChild(node4);
										}
										node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "deviation",
																	  string.Empty);
										xmlAttribute = this.myDoc.CreateAttribute("text");
										xmlAttribute.Value = "Deviation";
										node4.Attributes.Append(xmlAttribute);

										node4.InnerText = eccentricityAdjustmentResult.GetEccentricLoadDeviation(true);
										node3.AppendChild(node4);
										node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "tolerance",
																	  string.Empty);
										xmlAttribute = this.myDoc.CreateAttribute("text");
										xmlAttribute.Value = "Specification";
										node4.Attributes.Append(xmlAttribute);

										node4.InnerText = eccentricityAdjustmentResult.GetSpecificationAsString(true);
										node3.AppendChild(node4);
										node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "result",
																	  string.Empty);
										xmlAttribute = this.myDoc.CreateAttribute("text");
										xmlAttribute.Value = "Adjustment Result";
										node4.Attributes.Append(xmlAttribute);

										// An aborted adjustment marks only its last sample as
										// "Aborted"; earlier samples keep their own pass or fail.
										if (eccentricityAdjustmentResult.AdjustmentAborted && sampleIndex == eccentricityAdjustmentResult.NumberOfSamples - 1)
											node4.InnerText = "Aborted";
										else
											node4.InnerText = eccentricityAdjustmentResult.CurrentSample.Passed ? LANG.LanguageHelper.GetCaption("ttPassed") : LANG.LanguageHelper.GetCaption("ttFailed");
										node3.AppendChild(node4);
										node2.AppendChild(node3);
									}
								}
								// This break leaves the whole case once all samples are written,
								// so the placeholder sample below appears only when
								// NumberOfSamples is zero or less.
								break;
							}

							// With no samples at all, one placeholder sample carrying the
							// specification is written instead.
							node3 = this.myDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "centervalue",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Center Value";
							node4.Attributes.Append(xmlAttribute);
							node4.InnerText = "?";
							node3.AppendChild(node4);
							for (int index = 0; index < 5; ++index)
							{
								node4 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "dev" + index.ToString(),
															  string.Empty);
								node4.InnerText = ".";
								node3.AppendChild(node4);
							}
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "deviation",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Deviation";
							node4.Attributes.Append(xmlAttribute);
							node4.InnerText = string.Empty;
							node3.AppendChild(node4);
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "tolerance",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Specification";
							node4.Attributes.Append(xmlAttribute);

							node4.InnerText = eccentricityAdjustmentResult.GetSpecificationAsString(true);
							node3.AppendChild(node4);
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "result",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Adjustment Result";
							node4.Attributes.Append(xmlAttribute);
							node4.InnerText = "------";
							node3.AppendChild(node4);
							node2.AppendChild(node3);
						}
					}
					else if (adjustmentResult.AdjustmentType == AdjustmentTypes.Temperature)
                    {
						xmlAttribute = this.myDoc.CreateAttribute("tempadjustment");
						xmlAttribute.Value = "yes";
						node2.Attributes.Append(xmlAttribute);

						// The lines that follow read this result directly, so a Temperature
						// adjustment must be a TemperatureAdjustmentResult.
						AD.TemperatureAdjustmentResult? temperatureAdjustmentResult = adjustmentResult as AD.TemperatureAdjustmentResult;
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "mode",
													  string.Empty);
						node3.InnerText = this.GetOperatingModeForServiceReport();
						node2.AppendChild(node3);

						//datum
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "date",
													  string.Empty);
						node3.InnerText = temperatureAdjustmentResult.StartTime.ToShortDateString();
						node2.AppendChild(node3);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "starttime",
													  string.Empty);
						node3.InnerText = temperatureAdjustmentResult.StartTime.ToLongTimeString();
						node2.AppendChild(node3);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "starttemp",
													  string.Empty);
						node3.InnerText = temperatureAdjustmentResult.StartTemperature != null ? temperatureAdjustmentResult.StartTemperature : "n/a";
						node2.AppendChild(node3);

						if (temperatureAdjustmentResult.StartLevelState == LevelState.NotLevelled ||
							temperatureAdjustmentResult.StartLevelState == LevelState.CorrectionExceeded)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "startlevelstate",
														  string.Empty);
							node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(temperatureAdjustmentResult.StartLevelState);
							node2.AppendChild(node3);
						}

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "endtime",
													  string.Empty);
						node3.InnerText = temperatureAdjustmentResult.EndTime.ToLongTimeString();
						node2.AppendChild(node3);

						//endtemperatur
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "endtemp",
													  string.Empty);
						node3.InnerText = temperatureAdjustmentResult.EndTemperature != null ? temperatureAdjustmentResult.EndTemperature : "n/a";
						node2.AppendChild(node3);

						if (temperatureAdjustmentResult.EndLevelState == LevelState.NotLevelled ||
							temperatureAdjustmentResult.EndLevelState == LevelState.CorrectionExceeded)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endlevelstate",
														  string.Empty);
							node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(temperatureAdjustmentResult.EndLevelState);
							node2.AppendChild(node3);
						}

						// Three result elements follow the times and temperatures, each with its
						// own code and fixed English caption.
						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "calibrefresresult",
													  string.Empty);
						// CalibrationWithRefResistorResult codes: -1 aborted, 0 fail, 1 pass,
						// anything else unknown.
						switch (temperatureAdjustmentResult.CalibrationWithRefResistorResult)
						{
							case -1:
								node4.InnerText = "Aborted";
								break;
							case 0:
								node4.InnerText = "Fail";
								break;
							case 1:
								node4.InnerText = "Pass";
								break;
							default:
								node4.InnerText = "Unknown";
								break;
						}
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Calibration with reference resistor";
						node4.Attributes.Append(xmlAttribute);
						node2.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "adjrefresresult",
													  string.Empty);
						// Both adjustment codes use 0 for aborted and 1 for success. This differs
						// from the calibration code above, where 0 means fail and -1 aborted.
						switch (temperatureAdjustmentResult.AdjustmentWithRefResistorResult)
						{
							case 0:
								node4.InnerText = "Aborted";
								break;
							case 1:
								node4.InnerText = "Success";
								break;
							default:
								node4.InnerText = "Unknown";
								break;
						}
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Adjustment with reference resistor";
						node4.Attributes.Append(xmlAttribute);
						node2.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "adjrefkitresult",
													  string.Empty);
						switch (temperatureAdjustmentResult.AdjustmentWithAdjKitResult)
						{
							case 0:
								node4.InnerText = "Aborted";
								break;
							case 1:
								node4.InnerText = "Success";
								break;
							default:
								node4.InnerText = "Unknown";
								break;
						}
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Adjustment with adjustment kit";
						node4.Attributes.Append(xmlAttribute);
						node2.AppendChild(node4);
					}
					else
					{
						// All other adjustment types share this layout: mode, date, start and end
						// times, temperatures, optional level states and one result element.
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "mode",
													  string.Empty);
						node3.InnerText = this.GetOperatingModeForServiceReport();
						node2.AppendChild(node3);

						//datum
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "date",
													  string.Empty);
						node3.InnerText = adjustmentResult.StartTime.ToShortDateString();
						node2.AppendChild(node3);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "starttime",
													  string.Empty);
						node3.InnerText = adjustmentResult.StartTime.ToLongTimeString();
						node2.AppendChild(node3);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "starttemp",
													  string.Empty);
						node3.InnerText = adjustmentResult.StartTemperature != null ? adjustmentResult.StartTemperature : "n/a";
						node2.AppendChild(node3);

						if (adjustmentResult.StartLevelState == LevelState.NotLevelled ||
						adjustmentResult.StartLevelState == LevelState.CorrectionExceeded)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "startlevelstate",
														  string.Empty);
							node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(adjustmentResult.StartLevelState);
							node2.AppendChild(node3);
						}

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "endtime",
													  string.Empty);
						node3.InnerText = adjustmentResult.EndTime.ToLongTimeString();
						node2.AppendChild(node3);


						//endtemperatur
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "endtemp",
													  string.Empty);
						node3.InnerText = adjustmentResult.EndTemperature != null ? adjustmentResult.EndTemperature : "n/a";
						node2.AppendChild(node3);

						if (adjustmentResult.EndLevelState == LevelState.NotLevelled ||
							adjustmentResult.EndLevelState == LevelState.CorrectionExceeded)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endlevelstate",
														  string.Empty);
							node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(adjustmentResult.EndLevelState);
							node2.AppendChild(node3);
						}

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "result",
													  string.Empty);
						// State -10 is a timeout, -11 an abort and 7 success. Every other value,
						// including other negatives, is shown as failed.
						switch (adjustmentResult.State)
						{
							case (int)AdjustmentStates.Timeout:
								node3.InnerText = "Timeout";
								break;
							case (int)AdjustmentStates.Cancelled:
								node3.InnerText = "Aborted";
								break;
							case (int)AdjustmentStates.Completed:
								node3.InnerText = "Successful";
								break;
							default:
								node3.InnerText = LANG.LanguageHelper.GetCaption("ttFailed");
								break;
						}
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Result";
						node3.Attributes.Append(xmlAttribute);
						node2.AppendChild(node3);
					}
					break;

				case ReportHeaderBlock.ComparatorMeasurementTest:
					// tmpcompnode is the comparator section that the test node built below is
					// attached to.
					XmlNode? tmpcompnode;
					// Once the first comparator item has created a section, every later comparator
					// item goes into the last section with that path. All comparator results
					// therefore share one section together with its device header.
					if (ComparatorCalibrationIsAdded)
					{
						// The node list covers every section at that path under the first report
						// node of that name, and its last element is taken.
						XmlNodeList? nodeList = this.myDoc.SelectNodes(sectionPath);
						tmpcompnode = nodeList[nodeList.Count - 1];
					}
					else
					{
						tmpcompnode = null;
					}
					if (tmpcompnode == null)
					{
						tmpcompnode = this.myDoc.CreateNode(XmlNodeType.Element,
						this.GetHeaderForHeaderBlock(block),
						string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "COMPARATOR MEASUREMENT TEST REPORT";
						tmpcompnode.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(tmpcompnode);
						// The device header is built from this first comparator item and its
						// label. When CreateDeviceHeaderForReport returns null, the section has no
						// header.
						XmlNode? devicenode = CreateDeviceHeaderForReport(item, textForLabel);
						if (devicenode != null) 
							tmpcompnode.AppendChild(devicenode);
						// Set only after the section and its device header exist, so the next
						// comparator item reuses them.
						ComparatorCalibrationIsAdded = true;
					}
					XmlNode? docnode = null;
					// Only these five IDs produce a node, and the append below needs one, so no
					// other ID may reach this block.
					switch (item.ID)
					{
						case DataID.RepeatabilityComWW:
							docnode = this.CreateReportWeighComRepeatability2(item, textForLabel);
							break;

						case DataID.RepeatabilityCombined:
							docnode = this.CreateReportRepeatabilityCombined(item, textForLabel);
							break;

						case DataID.EccentricityComWW:
							docnode = this.CreateReportComparatorEccentricity2(item, textForLabel);
							break;

						case DataID.SensitivityComWW:
							docnode = this.CreateReportSensitivity2(item, textForLabel);
							break;

						case DataID.LinearityDifferentialComWw:
							docnode = this.CreateReportLinearityDifferential2(item, textForLabel);
							break;
					}
					// The node built by the helper goes at the end of the comparator section,
					// after the device header and any earlier comparator results.
					tmpcompnode.AppendChild(docnode!);
					break;
					
				case ReportHeaderBlock.TestReports:
					// A new section is appended for every test item, so each test sits in its own
					// section in call order. The test element built below is attached at the end
					// of this case.
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
												  this.GetHeaderForHeaderBlock(block),
												  string.Empty);

					// The section is attached before its test is built, so it stays in the report
					// even when building the test throws.
					this.xmlCurrentReportNode.AppendChild(node1);
					switch(item.ID)
					{	
						case DataID.EccentricityStandard:	  //138
							// The eccentricity test element is marked with eccentricitytest and
							// carries textForLabel as its title.
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "test",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("eccentricitytest");
							xmlAttribute.Value = "yes";
							node2.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = textForLabel;
							node2.Attributes.Append(xmlAttribute);

							// The lines that follow read this result directly, so item.Data must
							// be an EccentricityTestResult.
							EccentricityTestResult? eccentricityTestResult = item.Data as LARS.Tests.EccentricityTestResult;
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mode",
														  string.Empty);
							node3.InnerText = this.GetOperatingModeForServiceReport();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "date",
														  string.Empty);
							// Date and start time come from StartDateTime; the end time below
							// shows only the time of EndDateTime.
							node3.InnerText = eccentricityTestResult.StartDateTime.ToShortDateString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttime",
														  string.Empty);
							node3.InnerText = eccentricityTestResult.StartDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttemp",
														  string.Empty);
							node3.InnerText = eccentricityTestResult.StartTemperature != null ? eccentricityTestResult.StartTemperature : "n/a";
							node2.AppendChild(node3);

							if (eccentricityTestResult.StartLevelState == LevelState.NotLevelled || eccentricityTestResult.StartLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "startlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(eccentricityTestResult.StartLevelState);
								node2.AppendChild(node3);
							}
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtime",
														  string.Empty);
							node3.InnerText = eccentricityTestResult.EndDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							//endtemperatur
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtemp",
														  string.Empty);
							node3.InnerText = eccentricityTestResult.EndTemperature != null ? eccentricityTestResult.EndTemperature : "n/a";
							node2.AppendChild(node3);

							if (eccentricityTestResult.EndLevelState == LevelState.NotLevelled || eccentricityTestResult.EndLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "endlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(eccentricityTestResult.EndLevelState);
								node2.AppendChild(node3);
							}
							if (eccentricityTestResult != null)
							{
								if (eccentricityTestResult.NumberOfSamples > 0)
								{
									// One sample element per sample, written after GoToSample
									// selects it.
									for (int index = 0; index < eccentricityTestResult.NumberOfSamples; ++index)
									{
										eccentricityTestResult.GoToSample(index);
										node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "sample",
																	  string.Empty);
										// Samples of a test that had not started get a blank
										// centre value, "." on positions 0 to 3 and "?" on
										// position 4. This differs from the placeholder layout of
										// the eccentricity adjustment.
										if (!eccentricityTestResult.Started)
										{
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "centervalue",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Center Value";
											node4.Attributes.Append(xmlAttribute);

											node4.InnerText = string.Empty;
											node3.AppendChild(node4);
											for (int position = 0; position < 5; ++position)
											{
												node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																			  "dev" + position.ToString(),
																			  string.Empty);
												if (position == 4)
												{
													node4.InnerText = "?";
												}
												else
												{
													node4.InnerText = ".";
												}
												node3.AppendChild(node4);
											}
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "deviation",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Deviation";
											node4.Attributes.Append(xmlAttribute);

											node4.InnerText = eccentricityTestResult.GetEccentricLoadDeviation(true);
											node3.AppendChild(node4);

											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "result",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Test Result";
											node4.Attributes.Append(xmlAttribute);

											node4.InnerText = "------";
											node3.AppendChild(node4);
											node2.AppendChild(node3);
										}
										else
										{
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "centervalue",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Center Value";
											node4.Attributes.Append(xmlAttribute);

											node4.InnerText = eccentricityTestResult.CenterValue.ToString();
											node3.AppendChild(node4);

											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "centervalue",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Center Value";
											node4.Attributes.Append(xmlAttribute);

											node4.InnerText = eccentricityTestResult.CenterValue.ToString();
											for (int position = 0; position < 5; ++position)
											{
												node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																			  "dev" + position.ToString(),
																			  string.Empty);
												// The five position cells show weights from
												// GetWeightForServiceReport, where the eccentricity
												// adjustment shows deviations.
												node4.InnerText = eccentricityTestResult.GetWeightForServiceReport(position);
												node3.AppendChild(node4);
											}
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "deviation",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Deviation";
											node4.Attributes.Append(xmlAttribute);

											node4.InnerText = eccentricityTestResult.GetEccentricLoadDeviation(true);
											node3.AppendChild(node4);
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "tolerance",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Specification";
											node4.Attributes.Append(xmlAttribute);

											node4.InnerText = eccentricityTestResult.GetSpecificationAsString(true);
											node3.AppendChild(node4);
											node4 = this.myDoc.CreateNode(XmlNodeType.Element,
																		  "result",
																		  string.Empty);
											xmlAttribute = this.myDoc.CreateAttribute("text");
											xmlAttribute.Value = "Test Result";
											node4.Attributes.Append(xmlAttribute);

											// An aborted test shows "Aborted" on every sample
											// rather than pass or fail.
											if (eccentricityTestResult.TestAborted)
												node4.InnerText = "Aborted";
											else
												node4.InnerText = eccentricityTestResult.Passed ? LANG.LanguageHelper.GetCaption("ttPassed") : LANG.LanguageHelper.GetCaption("ttFailed");
											node3.AppendChild(node4);
											node2.AppendChild(node3);
										}
									}
								}
							}
							break;

						case DataID.RepeatabilityStandard:	//139
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "test",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("repeatabilityteststandard");
							xmlAttribute.Value = "yes";
							node2.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = textForLabel;
							node2.Attributes.Append(xmlAttribute);
							// Column captions are stored in the attributes col1text to col5text.
							// The last four are localised, and the second and third each join two
							// captions with a space.
							xmlAttribute = this.myDoc.CreateAttribute("col1text");
							xmlAttribute.Value = "Nr.";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col2text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_WITHOUT") + " " +
													LARSII.Language.LanguageHelper.GetCaption("IDS_TESTWEIGHTS");
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col3text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_WITH") + " " +
													LARSII.Language.LanguageHelper.GetCaption("IDS_TESTWEIGHTS");
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col4text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_DEVIATION");
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col5text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_TIMESTAMP");
							node2.Attributes.Append(xmlAttribute);

							// The cast throws when item.Data is not a RepeatabilityTestResult.
							RepeatabilityTestResult standardRepeatabilityResult = (LARS.Tests.RepeatabilityTestResult)item.Data;
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mode",
														  string.Empty);
							node3.InnerText = this.GetOperatingModeForServiceReport();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "date",
														  string.Empty);
							node3.InnerText = standardRepeatabilityResult.StartDateTime.ToShortDateString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttime",
														  string.Empty);
							node3.InnerText = standardRepeatabilityResult.StartDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttemp",
														  string.Empty);
							node3.InnerText = standardRepeatabilityResult.StartTemperature != null ? standardRepeatabilityResult.StartTemperature : "n/a";
							node2.AppendChild(node3);

							if (standardRepeatabilityResult.StartLevelState == LevelState.NotLevelled || standardRepeatabilityResult.StartLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "startlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(standardRepeatabilityResult.StartLevelState);
								node2.AppendChild(node3);
							}
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtime",
														  string.Empty);
							node3.InnerText = standardRepeatabilityResult.EndDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtemp",
														  string.Empty);
							node3.InnerText = standardRepeatabilityResult.EndTemperature != null ? standardRepeatabilityResult.EndTemperature : "n/a";
							node2.AppendChild(node3);

							if (standardRepeatabilityResult.EndLevelState == LevelState.NotLevelled || standardRepeatabilityResult.EndLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "endlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(standardRepeatabilityResult.EndLevelState);
								node2.AppendChild(node3);
							}

							// Only samples before CurrentSampleIndex are listed. An invalid
							// reading leaves its cell blank, and the deviation is shown only when
							// both readings of the row are valid.
							for (int index = 0; index < standardRepeatabilityResult.CurrentSampleIndex; ++index)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "sample",
															  string.Empty);
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "index",
															  string.Empty);
								// Row numbers are 1-based: the sample at index 0 is shown as "1".
								node5.InnerText = (index + 1).ToString();
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "withouttestweight",
															  string.Empty);
								node5.InnerText = standardRepeatabilityResult.EmptyWeight[index].Valid ? standardRepeatabilityResult.EmptyWeight[index].ToString(false) : string.Empty;
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "withtestweight",
															  string.Empty);
								node5.InnerText = standardRepeatabilityResult.LoadWeight[index].Valid ? standardRepeatabilityResult.LoadWeight[index].ToString(false) : string.Empty;
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "deviation",
															  string.Empty);
								node5.InnerText = standardRepeatabilityResult.EmptyWeight[index].Valid && standardRepeatabilityResult.LoadWeight[index].Valid ? standardRepeatabilityResult.GetDifferenceAsString(index) : string.Empty;
								node3.AppendChild(node5);

								// A default DateTime means no time was recorded, so that row gets
								// no timestamp element.
								if (standardRepeatabilityResult.TimeStamps[index] != new DateTime())
								{
									node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "timestamp",
																  string.Empty);
									node5.InnerText = standardRepeatabilityResult.TimeStamps[index].ToLongTimeString();
									node3.AppendChild(node5);
								}
								node2.AppendChild(node3);
							}
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "numsample",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "n";
							node3.Attributes.Append(xmlAttribute);
							// A cancelled test reports CurrentSample as the count, any other
							// CurrentSample + 1. With CurrentSample 4 that gives "4" or "5".
							if (standardRepeatabilityResult.State == RepeatabilityTestState.Cancelled)
								node3.InnerText = standardRepeatabilityResult.CurrentSample.ToString();
							else
								node3.InnerText = (standardRepeatabilityResult.CurrentSample + 1).ToString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "min",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Min";
							node3.Attributes.Append(xmlAttribute);
							// Min, max and mean come from the result's formatting methods. Only
							// the standard deviation and the specification take the true flag.
							node3.InnerText = standardRepeatabilityResult.GetMinimumAsString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "max",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Max";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = standardRepeatabilityResult.GetMaximumAsString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mean",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Mean";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = standardRepeatabilityResult.GetMeanAsString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "stddev",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Std.Dev.";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = standardRepeatabilityResult.GetStdDeviationAsString(true);
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "tolerance",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Specification";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = standardRepeatabilityResult.GetSpecificationAsString(true);
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "testresult",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Test Result";
							node3.Attributes.Append(xmlAttribute);
							// An aborted test shows "Aborted"; otherwise Passed picks the
							// localised pass or fail caption.
							if (standardRepeatabilityResult.TestAborted)
								node3.InnerText = "Aborted";
							else
								node3.InnerText = standardRepeatabilityResult.Passed ? LANG.LanguageHelper.GetCaption("ttPassed") : LANG.LanguageHelper.GetCaption("ttFailed");
							node2.AppendChild(node3);
							break;

						// The low-load test has the same header, rows and statistics as the
						// standard test. Only tolerance and result differ, when the specification
						// is zero.
						case DataID.RepeatabilityLowLoad:	//140
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "test",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("repeatabilitytestlowload");
							xmlAttribute.Value = "yes";
							node2.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = textForLabel;
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col1text");
							xmlAttribute.Value = "Nr.";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col2text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_WITHOUT") + " " + LARSII.Language.LanguageHelper.GetCaption("IDS_TESTWEIGHTS");
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col3text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_WITH") + " " + LARSII.Language.LanguageHelper.GetCaption("IDS_TESTWEIGHTS");
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col4text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_DEVIATION");
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col5text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_TIMESTAMP");
							node2.Attributes.Append(xmlAttribute);

							// The cast throws when item.Data is not a RepeatabilityTestResult.
							RepeatabilityTestResult lowLoadRepeatabilityResult = (LARS.Tests.RepeatabilityTestResult)item.Data;
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mode",
														  string.Empty);
							node3.InnerText = this.GetOperatingModeForServiceReport();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "date",
														  string.Empty);
							node3.InnerText = lowLoadRepeatabilityResult.StartDateTime.ToShortDateString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttime",
														  string.Empty);
							node3.InnerText = lowLoadRepeatabilityResult.StartDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttemp",
														  string.Empty);
							node3.InnerText = lowLoadRepeatabilityResult.StartTemperature != null ? lowLoadRepeatabilityResult.StartTemperature : "n/a";
							node2.AppendChild(node3);

							if (lowLoadRepeatabilityResult.StartLevelState == LevelState.NotLevelled || lowLoadRepeatabilityResult.StartLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "startlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(lowLoadRepeatabilityResult.StartLevelState);
								node2.AppendChild(node3);
							}

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtime",
														  string.Empty);
							node3.InnerText = lowLoadRepeatabilityResult.EndDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtemp",
														  string.Empty);
							node3.InnerText = lowLoadRepeatabilityResult.EndTemperature != null ? lowLoadRepeatabilityResult.EndTemperature : "n/a";
							node2.AppendChild(node3);

							if (lowLoadRepeatabilityResult.EndLevelState == LevelState.NotLevelled || lowLoadRepeatabilityResult.EndLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "endlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(lowLoadRepeatabilityResult.EndLevelState);
								node2.AppendChild(node3);
							}

							// Same row rules as the standard test: only rows before
							// CurrentSampleIndex, blank cells for invalid readings, and a
							// timestamp only when one was recorded.
							for (int index = 0; index < lowLoadRepeatabilityResult.CurrentSampleIndex; ++index)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "sample",
															  string.Empty);
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "index",
															  string.Empty);
								node5.InnerText = (index + 1).ToString();
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "withouttestweight",
															  string.Empty);
								node5.InnerText = lowLoadRepeatabilityResult.EmptyWeight[index].Valid ? lowLoadRepeatabilityResult.EmptyWeight[index].ToString(false) : string.Empty;
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "withtestweight",
															  string.Empty);
								node5.InnerText = lowLoadRepeatabilityResult.LoadWeight[index].Valid ? lowLoadRepeatabilityResult.LoadWeight[index].ToString(false) : string.Empty;
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "deviation",
															  string.Empty);
								node5.InnerText = lowLoadRepeatabilityResult.EmptyWeight[index].Valid && lowLoadRepeatabilityResult.LoadWeight[index].Valid ? lowLoadRepeatabilityResult.GetDifferenceAsString(index) : string.Empty;
								node3.AppendChild(node5);

								if (lowLoadRepeatabilityResult.TimeStamps[index] != new DateTime())
								{
									node5 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "timestamp",
																  string.Empty);
									node5.InnerText = lowLoadRepeatabilityResult.TimeStamps[index].ToLongTimeString();
									node3.AppendChild(node5);
								}
								node2.AppendChild(node3);
							}
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "numsample",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "n";
							node3.Attributes.Append(xmlAttribute);
							// Same count rule as the standard test: CurrentSample when cancelled,
							// CurrentSample + 1 otherwise.
							if (lowLoadRepeatabilityResult.State == RepeatabilityTestState.Cancelled)
								node3.InnerText = lowLoadRepeatabilityResult.CurrentSample.ToString();
							else
								node3.InnerText = (lowLoadRepeatabilityResult.CurrentSample + 1).ToString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "min",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Min";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = lowLoadRepeatabilityResult.GetMinimumAsString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "max",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Max";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = lowLoadRepeatabilityResult.GetMaximumAsString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mean",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Mean";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = lowLoadRepeatabilityResult.GetMeanAsString();
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "stddev",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Std.Dev.";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = lowLoadRepeatabilityResult.GetStdDeviationAsString(true);
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "tolerance",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Specification";
							node3.Attributes.Append(xmlAttribute);
							// A specification of zero means none applies: tolerance and result
							// both show "---" and pass or fail is not judged. The unformatted
							// specification string must parse with DK.Utilities.NumberFormat, or
							// double.Parse throws.
							if (double.Parse(lowLoadRepeatabilityResult.GetSpecificationAsString(false), DK.Utilities.NumberFormat) == 0)
							{
								node3.InnerText = "---";
							}
							else
							{
								node3.InnerText = lowLoadRepeatabilityResult.GetSpecificationAsString(true);
							}
							node2.AppendChild(node3);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "testresult",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Test Result";
							node3.Attributes.Append(xmlAttribute);
							// The zero check comes before the abort check, so a test without a
							// specification shows "---" even when aborted.
							if (double.Parse(lowLoadRepeatabilityResult.GetSpecificationAsString(false), DK.Utilities.NumberFormat) == 0)
							{
								node3.InnerText = "---";
							}
							else if (lowLoadRepeatabilityResult.TestAborted)
							{
								node3.InnerText = "Aborted";
							}
							else
							{
								node3.InnerText = lowLoadRepeatabilityResult.Passed ? LANG.LanguageHelper.GetCaption("ttPassed") : LANG.LanguageHelper.GetCaption("ttFailed");
							}
							node2.AppendChild(node3);
							break;

						// The comparator repeatability test element is built by
						// CreateReportWeighComRepeatability and attached at the end of the case
						// like the others.
						case DataID.RepeatabilityComparator:
							node2 = this.CreateReportWeighComRepeatability(item, textForLabel);
							break;

						case DataID.RepeatabilityInternalsStd:	//160
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "test",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("internalrepeatabilitytest");
							xmlAttribute.Value = "yes";
							node2.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = textForLabel;
							node2.Attributes.Append(xmlAttribute);

							// The cast throws for other types. internalWeight holds each reading
							// picked in the sample loop below, and isReadingWithoutWeight starts
							// each test with a reading without weight.
							RepeatabilityInternalTestResult repeatabilityInternalTestResult = (LARS.Tests.RepeatabilityInternalTestResult)item.Data;
							PRIRONOR.DevicePackage.DataTypes.Weight internalWeight = null;
							isReadingWithoutWeight = true;

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mode",
														  string.Empty);
							node3.InnerText = this.GetOperatingModeForServiceReport();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "date",
														  string.Empty);
							node3.InnerText = repeatabilityInternalTestResult.StartDateTime.ToShortDateString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttime",
														  string.Empty);
							node3.InnerText = repeatabilityInternalTestResult.StartDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttemp",
														  string.Empty);
							node3.InnerText = repeatabilityInternalTestResult.StartTemperature != null ? repeatabilityInternalTestResult.StartTemperature : "n/a";
							node2.AppendChild(node3);

							if (repeatabilityInternalTestResult.StartLevelState == LevelState.NotLevelled || repeatabilityInternalTestResult.StartLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "startlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(repeatabilityInternalTestResult.StartLevelState);
								node2.AppendChild(node3);
							}
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtime",
														  string.Empty);
							node3.InnerText = repeatabilityInternalTestResult.EndDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtemp",
														  string.Empty);
							node3.InnerText = repeatabilityInternalTestResult.EndTemperature != null ? repeatabilityInternalTestResult.EndTemperature : "n/a";
							node2.AppendChild(node3);

							if (repeatabilityInternalTestResult.EndLevelState == LevelState.NotLevelled || repeatabilityInternalTestResult.EndLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "endlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(repeatabilityInternalTestResult.EndLevelState);
								node2.AppendChild(node3);
							}

							// Start delay is given in minutes and stabilisation time in seconds,
							// as the unit attributes state.
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "startdelay",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Start Delay";
							node3.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("unit");
							xmlAttribute.Value = "min";
							node3.Attributes.Append(xmlAttribute);
							// StartDelay is written through its ToString, in the minutes that the
							// unit attribute states.
							node3.InnerText = repeatabilityInternalTestResult.StartDelay.ToString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "numberofpreweighings",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "No. of preweighings";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = repeatabilityInternalTestResult.NumberOfPreweighings.ToString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "numberofweights",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Internal weights";
							node3.Attributes.Append(xmlAttribute);
							// IndexOfWeight 1 shows "1" when the balance has only one internal
							// weight and "Both" otherwise. Values 2 and 3 show weight "1" and "2".
							// Any other value leaves the element empty.
							switch (repeatabilityInternalTestResult.IndexOfWeight)
							{
								case 1:
									if (repeatabilityInternalTestResult.NumberOfInternalWeights == 1)
										node3.InnerText = "1";
									else
										node3.InnerText = "Both";
									break;

								case 2:
									node3.InnerText = "1";
									break;

								case 3:
									node3.InnerText = "2";
									break;
							}
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "numberofmeasurements",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "No. of measurements";
							node3.Attributes.Append(xmlAttribute);
							// Measurement and series counts are written as the result reports them
							// and are not checked against the number of samples.
							node3.InnerText = repeatabilityInternalTestResult.NumberOfMeasurements.ToString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "numberofseries",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "No. of series";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = repeatabilityInternalTestResult.NumberOfSeries.ToString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "stabilizationtime",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Stabilization time";
							node3.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("unit");
							xmlAttribute.Value = "sec";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = repeatabilityInternalTestResult.StabilizationTime.ToString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "customer",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Customer";
							node3.Attributes.Append(xmlAttribute);
							// Customer and remarks are written as the result holds them.
							node3.InnerText = repeatabilityInternalTestResult.Customer;
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "remarks",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Remarks";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = repeatabilityInternalTestResult.Remarks;
							node2.AppendChild(node3);

							// One series element per sample, each with its own column captions,
							// start date and time, readings and statistics.
							for (int index = 0; index < repeatabilityInternalTestResult.NumberOfSamples; ++index)
							{
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "series",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Series";
								node5.Attributes.Append(xmlAttribute);
								xmlAttribute = this.myDoc.CreateAttribute("index");
								// Series numbers are 1-based.
								xmlAttribute.Value = (index + 1).ToString();
								node5.Attributes.Append(xmlAttribute);
								node2.AppendChild(node5);
								xmlAttribute = this.myDoc.CreateAttribute("col1text");
								xmlAttribute.Value = "Nr.";
								node5.Attributes.Append(xmlAttribute);
								xmlAttribute = this.myDoc.CreateAttribute("col2text");
								xmlAttribute.Value = "Without Weight";
								node5.Attributes.Append(xmlAttribute);
								xmlAttribute = this.myDoc.CreateAttribute("col3text");
								xmlAttribute.Value = "With Weight";
								node5.Attributes.Append(xmlAttribute);
								xmlAttribute = this.myDoc.CreateAttribute("col4text");
								// Column four has two captions, col4text and col4text.1, one for
								// each kind of difference shown in the rows.
								xmlAttribute.Value = "1st Diff.";
								node5.Attributes.Append(xmlAttribute);
								xmlAttribute = this.myDoc.CreateAttribute("col4text.1");
								xmlAttribute.Value = "2nd Diff";
								node5.Attributes.Append(xmlAttribute);
								xmlAttribute = this.myDoc.CreateAttribute("col5text");
								xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_DIFFERENCE");
								node5.Attributes.Append(xmlAttribute);
								xmlAttribute = this.myDoc.CreateAttribute("col6text");
								xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_TIMESTAMP");
								node5.Attributes.Append(xmlAttribute);

								// GetSample returns the series data that the inner loop walks
								// value by value.
								RepeatabilityInternalTestResult.RepeatabilityInternalTestSample sample = repeatabilityInternalTestResult.GetSample(index);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "date",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Date";
								node6.Attributes.Append(xmlAttribute);
								// The series date and time come from that sample's own
								// StartDateTime, not from the test's start.
								node6.InnerText = sample.StartDateTime.ToShortDateString();
								node5.AppendChild(node6);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "time",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Time";
								node6.Attributes.Append(xmlAttribute);
								node6.InnerText = sample.StartDateTime.ToLongTimeString();
								node5.AppendChild(node6);

								// The counters restart for every series: differenceIndex walks
								// sample.Difference and averageDifferenceIndex walks sample.AverageDifference, so
								// each series begins at its own first entry.
								pairIndex = -1;
								averageDifferenceIndex = 0;
								int differenceIndex = 0;
								isReadingWithoutWeight = true;
								// WeightValues alternates readings without and with the internal
								// weight, starting without. isReadingWithoutWeight flips on every value, and valueIndex
								// / 2 gives the pair number. For valueIndex 0, 1, 2, 3 this reads
								// readingA(0), readingB(0), readingA(1), readingB(1).
								for (int valueIndex = 0; valueIndex < sample.WeightValues.Count; ++valueIndex)
								{
									node6 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "sample",
																  string.Empty);
									// Each reading row is numbered from 1 in its index attribute,
									// following valueIndex.
									xmlAttribute = this.myDoc.CreateAttribute("index");
									xmlAttribute.Value = (valueIndex + 1).ToString();
									node6.Attributes.Append(xmlAttribute);
									node5.AppendChild(node6);
									node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "timestamp",
																  string.Empty);
									// SampleTimestamps is indexed with the same counter as
									// WeightValues, so it needs at least as many entries.
									node3.InnerText = sample.SampleTimestamps[valueIndex].ToLongTimeString();
									node6.AppendChild(node3);
									if (isReadingWithoutWeight)
									{
										// Readings without weight come from even valueIndex
										// values, so valueIndex / 2 is the pair number; valueIndex
										// 4 reads pair 2.
										internalWeight = sample.GetReadingWithoutWeight(valueIndex / 2);
										node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "readingA",
																	  string.Empty);
										node3.InnerText = internalWeight.Valid ? internalWeight.ToString(false) : string.Empty;
										node6.AppendChild(node3);
									}
									else
									{
										// Readings with weight come from odd valueIndex values;
										// valueIndex 5 reads pair 2, the partner of valueIndex 4.
										internalWeight = sample.GetReadingWithWeight(valueIndex / 2);
										// When no reading with weight exists for this pair, the
										// row has no readingB element.
										if (internalWeight != null)
										{
											node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																		"readingB",
																		string.Empty);
											node3.InnerText = internalWeight.Valid ? internalWeight.ToString(false) : string.Empty;
											node6.AppendChild(node3);
										}
									}
									// A difference is attached to every row from the second on
									// while Difference still has entries. With five values and
									// four differences, rows 2 to 5 each get one.
									if (valueIndex > 0 && differenceIndex < sample.Difference.Count)
									{
										node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "difference",
																	  string.Empty);
										node3.InnerText = sample.GetDifferenceAsString(differenceIndex++);
										node6.AppendChild(node3);
									}
									// An average difference is attached to even valueIndex values from
									// 2 on, which are rows 3, 5, 7 and so on in the 1-based
									// numbering, while AverageDifference still has entries.
									if (valueIndex % 2 == 0 && valueIndex > 1 && averageDifferenceIndex < sample.AverageDifference.Count)
									{
										node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																	  "stddevs",
																	  string.Empty);
										node3.InnerText = sample.GetAverageDifferenceAsString(averageDifferenceIndex++);
										node6.AppendChild(node3);
									}
									// The series element is already a child of the test, so
									// appending it again only keeps it as the last child.
									node2.AppendChild(node5);
									// Flips the reading kind after each value, so rows alternate,
									// starting without weight.
									if (isReadingWithoutWeight)
									{
										isReadingWithoutWeight = false;
										++pairIndex;
									}
									else
										isReadingWithoutWeight = true;
								}
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "meanwithweight",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Mean (with weight)";
								node3.Attributes.Append(xmlAttribute);
								// The statistics of each series are looked up by the series index
								// and come from the result's formatting methods.
								node3.InnerText = repeatabilityInternalTestResult.GetMeanWithWeight(index);
								node5.AppendChild(node3);
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "stddevwithweight",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Std.Dev. (with weight)";
								node3.Attributes.Append(xmlAttribute);
								node3.InnerText = repeatabilityInternalTestResult.GetStdDeviationWithWeight(index);
								node5.AppendChild(node3);
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "meanwithoutweight",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Mean (without weight)";
								node3.Attributes.Append(xmlAttribute);
								node3.InnerText = repeatabilityInternalTestResult.GetMeanWithoutWeight(index);
								node5.AppendChild(node3);
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "stddevwithoutweight",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Std.Dev. (without weight)";
								node3.Attributes.Append(xmlAttribute);
								node3.InnerText = repeatabilityInternalTestResult.GetStdDeviationWithoutWeight(index);
								node5.AppendChild(node3);
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "meanofdifference",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Mean (difference)";
								node3.Attributes.Append(xmlAttribute);
								node3.InnerText = repeatabilityInternalTestResult.GetMeanOfDifference(index);
								node5.AppendChild(node3);
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "stddevofdifference",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Std.Dev. (difference)";
								node3.Attributes.Append(xmlAttribute);
								node3.InnerText = repeatabilityInternalTestResult.GetStdDeviationOfDifference(index);
								node5.AppendChild(node3);
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "enddate",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Date";
								node3.Attributes.Append(xmlAttribute);
								// End date and time belong to the whole test and are added to the
								// test element once for every series.
								node3.InnerText = ((LARS.Tests.TestResult)repeatabilityInternalTestResult).EndDateTime.ToShortDateString();
								node2.AppendChild(node3);
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "endtime",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Time";
								node3.Attributes.Append(xmlAttribute);
								node3.InnerText = ((LARS.Tests.TestResult)repeatabilityInternalTestResult).EndDateTime.ToLongTimeString();
								node2.AppendChild(node3);
							}
							break;

						case DataID.EccentricityComparator:
							node2 = this.CreateReportComparatorEccentricity(item, textForLabel);
							break;

						case DataID.LinearityDifferential:
							node2 = this.CreateReportLinearityDifferential(item, textForLabel);
							break;

						case DataID.LinearityAbsoluteStandard:
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "test",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("usp41linearityabsolutetest");
							xmlAttribute.Value = "yes";
							node2.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = textForLabel;
							node2.Attributes.Append(xmlAttribute);
							// Seven column captions in fixed English, matching the seven cells
							// written per row below.
							xmlAttribute = this.myDoc.CreateAttribute("col1text");
							xmlAttribute.Value = "Nr.";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col2text");
							xmlAttribute.Value = "Test Load";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col3text");
							xmlAttribute.Value = "CMV";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col4text");
							xmlAttribute.Value = "Reading";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col5text");
							xmlAttribute.Value = "Deviation";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col6text");
							xmlAttribute.Value = "Tolerance";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col7text");
							xmlAttribute.Value = "Passed";
							node2.Attributes.Append(xmlAttribute);

							// The cast throws when item.Data is not a
							// USP41LinearityAbsoluteTestResult.
							LARS.Tests.USP41LinearityAbsoluteTestResult absoluteTestResult = (LARS.Tests.USP41LinearityAbsoluteTestResult)item.Data;
							// One row per sample actually taken. A test load marked invalid leaves
							// its cell blank, while CMV and reading are always written.
							for (int index = 0; index < absoluteTestResult.ActualNumberOfsamples; ++index)
							{
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "sample",
															  string.Empty);
								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "index",
															  string.Empty);
								node6.InnerText = (index + 1).ToString();
								node5.AppendChild(node6);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "testload",
															  string.Empty);
								if (absoluteTestResult.TestLoad[index].Valid)
								{
									node6.InnerText = absoluteTestResult.TestLoad[index].ToString(false);
								}
								else
								{
									node6.InnerText = string.Empty;
								}
								node5.AppendChild(node6);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "cmv",
															  string.Empty);
								// CMV and reading are written without a validity check.
								node6.InnerText = absoluteTestResult.CMV[index].ToString(false);
								node5.AppendChild(node6);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "reading",
															  string.Empty);
								node6.InnerText = absoluteTestResult.Reading[index].ToString(false);
								node5.AppendChild(node6);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "deviation",
															  string.Empty);
								node6.InnerText = absoluteTestResult.GetDeviationAsString(index);
								node5.AppendChild(node6);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "tolerance",
															  string.Empty);
								// Every row shows the same specification string.
								node6.InnerText = absoluteTestResult.GetSpecificationAsString();
								node5.AppendChild(node6);

								node6 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "passed",
															  string.Empty);
								// GetPassedAsString has to return text bool.Parse accepts, "True"
								// or "False" in any case; anything else throws.
								bool passed = bool.Parse(absoluteTestResult.GetPassedAsString(index));
								if (passed)
								{
									// Pass and fail are shown as the Unicode check mark and cross
									// characters.
									node6.InnerText = "✔";
								}
								else
								{
									node6.InnerText = "✖";
								}
								node5.AppendChild(node6);
								node2.AppendChild(node5);
							}
							break;

						case DataID.Sensitivity:
							node2 = this.CreateReportSensitivity(item, textForLabel);
							break;

						case DataID.LinearityAbsoluteTest:
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "test",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("linearityabsolutetest");
							xmlAttribute.Value = "yes";
							node2.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = textForLabel;
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col1text");
							xmlAttribute.Value = "Nr.";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col2text");
							xmlAttribute.Value = "Ref. Weight";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col3text");
							xmlAttribute.Value = "Without Ref. Weight";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col4text");
							xmlAttribute.Value = "With Ref. Weight";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col5text");
							xmlAttribute.Value = "Deviation";
							node2.Attributes.Append(xmlAttribute);
							xmlAttribute = this.myDoc.CreateAttribute("col6text");
							xmlAttribute.Value = LARSII.Language.LanguageHelper.GetCaption("IDS_TIMESTAMP");
							node2.Attributes.Append(xmlAttribute);

							// The cast throws for other types. Later reads go through TestResult
							// and LevelSensorStateResult casts, so the result must be usable as
							// both.
							LinearityAbsoluteTestResult linearityAbsoluteTestResult = (LARS.Tests.LinearityAbsoluteTestResult)item.Data;
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mode",
														  string.Empty);
							node3.InnerText = this.GetOperatingModeForServiceReport();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "date",
														  string.Empty);
							node3.InnerText = ((LARS.Tests.TestResult)linearityAbsoluteTestResult).StartDateTime.ToShortDateString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttime",
														  string.Empty);
							node3.InnerText = ((LARS.Tests.TestResult)linearityAbsoluteTestResult).StartDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttemp",
														  string.Empty);
							node3.InnerText = ((LARS.Tests.TestResult)linearityAbsoluteTestResult).StartTemperature != null ? ((LARS.Tests.TestResult)linearityAbsoluteTestResult).StartTemperature : "n/a";
							node2.AppendChild(node3);

							if (((LARS.LevelSensorStateResult)linearityAbsoluteTestResult).StartLevelState == LevelState.NotLevelled || ((LARS.LevelSensorStateResult)linearityAbsoluteTestResult).StartLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "startlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(((LARS.LevelSensorStateResult)linearityAbsoluteTestResult).StartLevelState);
								node2.AppendChild(node3);
							}

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtime",
														  string.Empty);
							node3.InnerText = ((LARS.Tests.TestResult)linearityAbsoluteTestResult).EndDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "endtemp",
														  string.Empty);
							node3.InnerText = ((LARS.Tests.TestResult)linearityAbsoluteTestResult).EndTemperature != null ? ((LARS.Tests.TestResult)linearityAbsoluteTestResult).EndTemperature : "n/a";
							node2.AppendChild(node3);

							if (((LARS.LevelSensorStateResult)linearityAbsoluteTestResult).EndLevelState == LevelState.NotLevelled || ((LARS.LevelSensorStateResult)linearityAbsoluteTestResult).EndLevelState == LevelState.CorrectionExceeded)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "endlevelstate",
															  string.Empty);
								node3.InnerText = LARSII.Reports.ReportUtil.GetLevelStateTextForAdjTest(((LARS.LevelSensorStateResult)linearityAbsoluteTestResult).EndLevelState);
								node2.AppendChild(node3);
							}

							// One row per sample actually taken. Only the reference weight is
							// checked for validity; the two readings are written as they are.
							for (int index = 0; index < linearityAbsoluteTestResult.ActualNumberOfSamples; ++index)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "sample",
															  string.Empty);
								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "index",
															  string.Empty);
								node5.InnerText = (index + 1).ToString();
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "refweight",
															  string.Empty);
								node5.InnerText = linearityAbsoluteTestResult.ReferenceWeight[index].Valid ? linearityAbsoluteTestResult.ReferenceWeight[index].ToString(false) : string.Empty;
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "withoutrefweight",
															  string.Empty);
								node5.InnerText = linearityAbsoluteTestResult.WithoutRefWeight[index].ToString(false);
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "withrefweight",
															  string.Empty);
								node5.InnerText = linearityAbsoluteTestResult.WithRefWeight[index].ToString(false);
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "deviation",
															  string.Empty);
								node5.InnerText = linearityAbsoluteTestResult.GetDeviationAsString(index);
								node3.AppendChild(node5);

								node5 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "timestamp",
															  string.Empty);
								// The timestamp is written for every row, with no check for an
								// unrecorded time.
								node5.InnerText = linearityAbsoluteTestResult.TimeStamps[index].ToLongTimeString();
								node3.AppendChild(node5);
								node2.AppendChild(node3);
							}
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "mean",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Mean of Difference";
							node3.Attributes.Append(xmlAttribute);
							// Mean of difference and linearity deviation are always written.
							// Specification and result follow only when the tolerance is valid.
							node3.InnerText = linearityAbsoluteTestResult.GetMeanOfDifferenceAsString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "lindev",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = "Lin. Deviation";
							node3.Attributes.Append(xmlAttribute);
							node3.InnerText = linearityAbsoluteTestResult.GetLinearityDeviationAsString();
							node2.AppendChild(node3);

							// Specification and result are reported only when the test parameters
							// hold a valid tolerance.
							if (((LARS.Tests.TestResult)linearityAbsoluteTestResult).TestParameters.ToleranceIsValid)
							{
								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "tolerance",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Specification";
								node3.Attributes.Append(xmlAttribute);
								node3.InnerText = linearityAbsoluteTestResult.GetSpecificationAsString(true);
								node2.AppendChild(node3);

								node3 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "testresult",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("text");
								xmlAttribute.Value = "Test Result";
								node3.Attributes.Append(xmlAttribute);
								if (linearityAbsoluteTestResult.TestAborted)
								{
									node3.InnerText = "Aborted";
								}
								else
								{
									node3.InnerText = linearityAbsoluteTestResult.Passed ? LANG.LanguageHelper.GetCaption("ttPassed") : LANG.LanguageHelper.GetCaption("ttFailed");
								}
								node2.AppendChild(node3);
							}
							break;

						case DataID.TerminalTest:
							try
							{
								bool terminalTestFound = false;
								// Looks for a test element marked terminaltest in this section and
								// reuses the first one found; otherwise a new one is created with
								// the fixed caption "Terminal Test".
								XmlNodeList? nodes = ((XmlElement)node1).SelectNodes("test");
								foreach (XmlNode testNode in nodes)
								{
									if (testNode.Attributes["terminaltest"] != null)
									{
										terminalTestFound = true;
										node2 = testNode;
										break;
									}
								}
								if (!terminalTestFound)
								{
									node2 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "test",
																  string.Empty);
									xmlAttribute = this.myDoc.CreateAttribute("terminaltest");
									xmlAttribute.Value = "yes";
									node2.Attributes.Append(xmlAttribute);

									xmlAttribute = this.myDoc.CreateAttribute("text");
									xmlAttribute.Value = "Terminal Test";
									node2.Attributes.Append(xmlAttribute);
								}

                                // The row element is named after item.Data.ToString(), which must
                                // be a valid XML name. An existing element of that name only has
                                // its text replaced. Any exception in this block is swallowed.
                                XmlNodeList nl = node2.SelectNodes(item.Data.ToString());
								if (nl.Count > 0)
								{
									// Only the text of the first matching element changes; its
									// text attribute keeps the label from the call that created
									// it.
									nl[0].InnerText = textForValue;
								}
								else
								{
									node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																  item.Data.ToString(),
																  string.Empty);
									xmlAttribute = this.myDoc.CreateAttribute("text");
									xmlAttribute.Value = textForLabel;
									node3.Attributes.Append(xmlAttribute);
									node3.InnerText = textForValue;
									node2.AppendChild(node3);
								}
							}
							catch
							{
							}

							break;

						case DataID.DaVinciTerminalTest:
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "test",
														  string.Empty);
							xmlAttribute = this.myDoc.CreateAttribute("davinciterminaltest");
							xmlAttribute.Value = "yes";
							node2.Attributes.Append(xmlAttribute);

							xmlAttribute = this.myDoc.CreateAttribute("text");
							xmlAttribute.Value = textForLabel;
							node2.Attributes.Append(xmlAttribute);

							// The lines that follow read this result directly, so item.Data must
							// be a TerminalTestResult.
							TerminalTestResult? terminalTestResult = item.Data as LARS.Tests.TerminalTestResult;
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "date",
														  string.Empty);
							node3.InnerText = terminalTestResult.StartDateTime.ToShortDateString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "starttime",
														  string.Empty);
							node3.InnerText = terminalTestResult.StartDateTime.ToLongTimeString();
							node2.AppendChild(node3);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "testresult",
														  string.Empty);
							// The result text is textForValue as passed in, not taken from the
							// result object.
							node3.InnerText = textForValue;
							node2.AppendChild(node3);
							break;

						case DataID.Workflow:
							try
							{
								// item.Data holds the workflow name at index 0 and one
								// "text$status" string per step after it. A list with only the
								// name returns here; the section appended above then stays in the
								// report without a test element.
								List<string>? steps = (List<string>)item.Data;
								if (steps.Count == 1)
									return;
								// completed stays true unless some step is marked as not executed.
								bool completed = true;
								for (int index = 1; index < steps.Count; ++index)
								{
									// A single step marked "$(Not executed)" makes the whole
									// workflow count as cancelled.
									if (steps[index].Contains("$(Not executed)"))
									{
										completed = false;
										break;
									}
								}
								node2 = this.myDoc.CreateNode(XmlNodeType.Element,
															  "test",
															  string.Empty);
								xmlAttribute = this.myDoc.CreateAttribute("workflow");
								xmlAttribute.Value = "yes";
								node2.Attributes.Append(xmlAttribute);

								xmlAttribute = this.myDoc.CreateAttribute("text");
								// With workflow name "Tare" and no step marked "$(Not executed)",
								// the text reads: Workflow "Tare" completed.
								if (completed)
									xmlAttribute.Value = string.Format("Workflow \"{0}\" completed", steps[0]);
								else
									xmlAttribute.Value = string.Format("Workflow \"{0}\" cancelled", steps[0]);
								node2.Attributes.Append(xmlAttribute);

								for (int index = 1; index < steps.Count; ++index)
								{
									// One steps element per step, in list order, starting after
									// the name at index 0.
									node3 = this.myDoc.CreateNode(XmlNodeType.Element,
																  "steps",
																  string.Empty);
									xmlAttribute = this.myDoc.CreateAttribute("text");
									// Step text is split at '$', so "Tare$Done" gives text "Tare"
									// and value "Done". A step with no '$' throws, and the catch
									// swallows it, so the steps written up to that point are kept.
									string[] textAndStatus = steps[index].Split('$');
									xmlAttribute.Value = textAndStatus[0];
									node3.Attributes.Append(xmlAttribute);

									node3.InnerText = textAndStatus[1];
									node2.AppendChild(node3);
								}
							}
							catch
							{
							}
							break;

						// Other IDs build no test element in this case.
						default:
							break;
					}
					// For TerminalTest and Workflow the test element may be only partly filled
					// when an exception was caught above.
					node1.AppendChild(node2);
					break;

				case ReportHeaderBlock.NoAdjustmentInfo:
					// Found or created once, with the caption "Adjustments".
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Adjustments";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// The item element is replaced on each call. GetValue is split at CR and LF
					// with empty parts dropped, so "A\r\n\r\nB" gives two rows, "A" and "B".
					node2 = node1.SelectSingleNode(item.ID.ToString());
					if (node2 != null)
					{
						node1.RemoveChild(node2);
					}
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												  item.ID.ToString(),
												  string.Empty);
					node1.AppendChild(node2);
					string[] strArray1 = GetValue(item).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
					for (int index = 0; index < strArray1.Length; ++index)
					{
						// Each non-empty line becomes its own noadjustinfo element, in its
						// original order.
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "noadjustinfo",
													  string.Empty);
						node3.InnerText = strArray1[index];
						node2.AppendChild(node3);
					}
					break;

				case ReportHeaderBlock.CellDataFixedInfo:
					// Found or created once, with the caption "Cell Data".
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Cell Data";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					if (item.Status == DK.DataItemState.Missing)
					{
						// As in the cell parameters block, a Missing item replaces the section's
						// date and adds a time element.
						node2 = this.myDoc.SelectSingleNode(sectionPath + "/date");
						if (node2 != null)
						{
							node1.RemoveChild(node2);
							node2 = null;
						}
						if (node2 == null)
						{
							// For a Missing item, item.Data must be a boxed DateTime; unboxing any
							// other type throws.
							DateTime dateTime = (DateTime)item.Data;
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, "date", string.Empty);
							node2.InnerText = dateTime.ToShortDateString();
							node1.AppendChild(node2);

							dateTime = (DateTime)item.Data;
							node2 = this.myDoc.CreateNode(XmlNodeType.Element, "time", string.Empty);
							node2.InnerText = dateTime.ToLongTimeString();
							node1.AppendChild(node2);
						}
					}
					// An item is written only once; later calls with the same ID keep the first
					// value.
					node2 = node1.SelectSingleNode(item.ID.ToString());
					if (node2 != null)
						break;
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												  item.ID.ToString(),
												  string.Empty);
					node1.AppendChild(node2);
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "celldatafixed",
												  string.Empty);
					// The text comes from GetValue for this item.
					node3.InnerText = this.GetValue(item);
					node2.AppendChild(node3);
					break;

				case ReportHeaderBlock.CellDataManualInfo:
					// Found or created once, with the caption "Cell Data".
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Cell Data";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// As with fixed cell data, the first value written for an ID is kept.
					node2 = node1.SelectSingleNode(item.ID.ToString());
					if (node2 != null)
						break;
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												  item.ID.ToString(),
												  string.Empty);
					node1.AppendChild(node2);
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "celldatamanual",
												  string.Empty);
					// The text comes from GetValue, written only when the item is first seen.
					node3.InnerText = this.GetValue(item);
					node2.AppendChild(node3);
					break;

				case ReportHeaderBlock.Comment:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Comment";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// One item element per ID, found or created, collects all comments for that
					// ID.
					node2 = node1.SelectSingleNode(item.ID.ToString());
					if (node2 == null)
					{
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  item.ID.ToString(),
													  string.Empty);
						node1.AppendChild(node2);
					}
					// Each call appends another comment under the same item element; earlier
					// comments stay.
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "comment",
												  string.Empty);
					// The comment text comes from GetValue.
					node3.InnerText = this.GetValue(item);
					node2.AppendChild(node3);
					break;

				case ReportHeaderBlock.TotalDoorCycles:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// Clearing on every call means only the latest count is shown. The caption is
					// added back below, because clearing also drops it.
					if (node1.HasChildNodes)
						node1.RemoveAll();
					// item.Data holds the cycle count at index 0 and the start DateTime at index
					// 1.
					List<object>? doorCycles = item.Data as List<object>;
					// RemoveAll above also drops attributes, which is why the caption is appended
					// again after clearing.
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "Total Number of Door Cycles";
					node1.Attributes.Append(xmlAttribute);
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												  item.ID.ToString(),
												  string.Empty);
					node1.AppendChild(node2);

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "data",
												  string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "label",
												  string.Empty);
					node3.AppendChild(node4);
					node4.InnerText = "Cycles";

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "value",
												  string.Empty);
					node3.AppendChild(node4);
					// doorCycles must hold at least two entries; a null or shorter list throws
					// here.
					node4.InnerText = doorCycles[0].ToString();

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "data",
												  string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "label",
												  string.Empty);
					node3.AppendChild(node4);
					node4.InnerText = "Since";

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "value",
												  string.Empty);
					node3.AppendChild(node4);
					// Index 1 must be a boxed DateTime, shown as a long date in the current
					// culture.
					node4.InnerText = ((DateTime)doorCycles[1]).ToLongDateString();
					break;

				case ReportHeaderBlock.LampWorkingHours:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// Cleared on every call like the door cycles, with the caption added back
					// afterwards.
					if (node1.HasChildNodes)
						node1.RemoveAll();
					// The list must hold at least three entries: hours at 0, minutes-like second
					// part at 1 and the start date at 2.
					List<object>? workingHours = item.Data as List<object>;
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "Total Working Hours of Heater";
					node1.Attributes.Append(xmlAttribute);
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
												  item.ID.ToString(),
												  string.Empty);
					node1.AppendChild(node2);

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "data",
												  string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "label",
												  string.Empty);
					node3.AppendChild(node4);
					node4.InnerText = "Hours";

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "value",
												  string.Empty);
					node3.AppendChild(node4);
					// Index 0 and 1 are joined with ':', so 120 and 30 give "120:30". Index 2
					// holds the start DateTime.
					node4.InnerText = workingHours[0].ToString() + ":" + workingHours[1].ToString();

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "data",
												  string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "label",
												  string.Empty);
					node3.AppendChild(node4);
					node4.InnerText = "Since";

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "value",
												  string.Empty);
					node3.AppendChild(node4);
					// Index 2 must be a boxed DateTime, shown as a long date.
					node4.InnerText = ((DateTime)workingHours[2]).ToLongDateString();
					break;

				case ReportHeaderBlock.MAC_Address:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// Cleared on every call, so only the addresses of the latest call are listed.
					if (node1.HasChildNodes)
						node1.RemoveAll();
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "MAC Address";
					node1.Attributes.Append(xmlAttribute);
					// As yields null for any other type, and the foreach then throws.
					Dictionary<int, List<string>>? macAddresses = item.Data as Dictionary<int, List<string>>;
					foreach (KeyValuePair<int, List<string>> keyValuePair in macAddresses)
					{
						List<string>? valueAndLabel = keyValuePair.Value;
						// The element name joins the ID name and the dictionary key, so each key
						// gets its own element. Each list holds the value at index 0 and the label
						// at index 1.
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  item.ID.ToString() + keyValuePair.Key.ToString(),
													  string.Empty);
						node1.AppendChild(node2);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "label",
													  string.Empty);
						node3.AppendChild(node4);
						// The label is at index 1 and the value at index 0, so each list must hold
						// at least two entries.
						node4.InnerText = valueAndLabel[1];

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						node3.AppendChild(node4);
						node4.InnerText = valueAndLabel[0];
					}
					break;

				case ReportHeaderBlock.VulkanAdjustFlag:
					// The Adjustments section is created first if missing, so it comes before this
					// block's section.
					node1 = this.myDoc.SelectSingleNode(this.xmlRoot.Name + "/" + this.xmlCurrentReportNode.Name + "/" + this.GetHeaderForHeaderBlock(ReportHeaderBlock.Adjustments));
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(ReportHeaderBlock.Adjustments),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Adjustments";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// This block's own section is found or appended after that, without a caption.
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					node2 = node1.SelectSingleNode(item.ID.ToString());
					// With doNotOverwrite a further element with the same ID is added. Every call
					// appends one more data row.
					if (node2 == null || doNotOverwrite)
					{
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  item.ID.ToString(),
													  string.Empty);
						node1.AppendChild(node2);
					}
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "data",
												  string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "label",
												  string.Empty);
					// Label and value texts are written exactly as passed in.
					node4.InnerText = textForLabel;
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "value",
												  string.Empty);
					node4.InnerText = textForValue;
					node3.AppendChild(node4);
					break;

				case ReportHeaderBlock.Adjustments:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Adjustments";
						node1.Attributes.Append(xmlAttribute);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// Without doNotOverwrite the first element for this ID is reused; with it, a
					// new element is added.
					node2 = node1.SelectSingleNode(item.ID.ToString());
					if (node2 == null || doNotOverwrite)
					{
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  item.ID.ToString(),
													  string.Empty);
						node1.AppendChild(node2);
					}

					// With doNotOverwrite the item element is new and has no data rows, so the
					// search below finds nothing and a new row is always added.
					XmlNodeList xmlNodeList = node2.SelectNodes("data");
					XmlNode? xmlNode_toDelete_value = null;
					XmlNode? xmlNode_toDelete_pair = null;
					// A row whose label equals textForLabel gets its value replaced, first match
					// only. The search relies on the label being the first child of each data
					// element.
					foreach (XmlNode dataNode in xmlNodeList)
					{
						// Each data element must have a first child; an empty data element makes
						// this line throw.
						XmlNode firstChild = dataNode.FirstChild;
						if (firstChild.Name == "label" && firstChild.InnerText == textForLabel)
						{
							xmlNode_toDelete_pair = dataNode;
							xmlNode_toDelete_value = firstChild.NextSibling;
							break;
						}
					}

					if (xmlNode_toDelete_value != null)
					{
						// ReplaceChild puts a new value element in place of the old one, so the
						// row keeps its label and any date and endtime elements.
						node4 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
						node4.InnerText = textForValue;
						xmlNode_toDelete_pair.ReplaceChild(node4, xmlNode_toDelete_value);
						break;
					}
					// No row matched the label, so a new data row with label and value is appended
					// under the item.
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "data",
												  string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "label",
												  string.Empty);
					node4.InnerText = textForLabel;
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "value",
												  string.Empty);
					node4.InnerText = textForValue;
					node3.AppendChild(node4);
					// Date and end time are stamped only on a new row of a Missing item; replaced
					// rows keep theirs.
					if (item.Status != DK.DataItemState.Missing)
						break;
					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "date",
												  string.Empty);
					node4.InnerText = DateTime.Now.ToShortDateString();
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
												  "endtime",
												  string.Empty);
					node4.InnerText = DateTime.Now.ToLongTimeString();
					node3.AppendChild(node4);
					break;

				case ReportHeaderBlock.ApplicationActivationCounters:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// Cleared on every call and captioned again, so only the latest counters
					// appear.
					if (node1.HasChildNodes)
						node1.RemoveAll();
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "Application Activation Counters";
					node1.Attributes.Append(xmlAttribute);
					// As yields null for any other type, and the foreach then throws.
					Dictionary<int, int>? activationCounters = item.Data as Dictionary<int, int>;
					foreach (KeyValuePair<int, int> keyValuePair in activationCounters)
					{
						// The element name joins the ID name and the dictionary key, as in the MAC
						// address block.
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  item.ID.ToString() + keyValuePair.Key.ToString(),
													  string.Empty);
						node1.AppendChild(node2);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "label",
													  string.Empty);
						node3.AppendChild(node4);
						// The label comes from GetApplicationName for the key, and the value is
						// the activation count.
						node4.InnerText = this.GetApplicationName(keyValuePair.Key);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						node3.AppendChild(node4);
						node4.InnerText = keyValuePair.Value.ToString();
					}
					break;

				case ReportHeaderBlock.WeighingMode:
				case ReportHeaderBlock.EnvironmentSetting:
					// The first call for the section builds it with the caption "Weighing
					// Parameters" and this item's row before attaching it.
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Weighing Parameters";
						node1.Attributes.Append(xmlAttribute);
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  item.ID.ToString(),
													  string.Empty);
						node1.AppendChild(node2);
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);
						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "label",
													  string.Empty);
						node4.InnerText = textForLabel;
						node3.AppendChild(node4);
						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						node4.InnerText = textForValue;
						node3.AppendChild(node4);
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					else
					{
						// An existing item has its first data element updated in place, so the
						// latest label and value replace the earlier ones.
						node2 = this.myDoc.SelectSingleNode(sectionPath + "/" + item.ID.ToString());
						if (node2 == null)
						{
							// A missing item gets a new element with one data row. It is appended
							// twice; the second append only keeps it last.
							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
														  item.ID.ToString(),
														  string.Empty);
							node1.AppendChild(node2);
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "data",
														  string.Empty);
							node2.AppendChild(node3);
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "label",
														  string.Empty);
							node4.InnerText = textForLabel;
							node3.AppendChild(node4);
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
														  "value",
														  string.Empty);
							node4.InnerText = textForValue;
							node3.AppendChild(node4);
							node1.AppendChild(node2);
						}
						else if (node2.ChildNodes.Count > 0 && node2.ChildNodes[0].Name == "data")
						{
							// Only the first data element of the item is updated.
							foreach (XmlNode childNode in (XmlNode)node2.ChildNodes[0])
							{
								if (childNode.Name == "label")
									childNode.InnerText = textForLabel;
								else if (childNode.Name == "value")
									childNode.InnerText = textForValue;
							}
						}
					}
					// Whether new or updated, the section is moved before the Adjustments section,
					// or before the no-adjustment section when Adjustments is missing. Without
					// either it stays where it was appended.
					node3 = this.xmlCurrentReportNode.SelectSingleNode(this.GetCurrentPathForSpecificBlock(ReportHeaderBlock.Adjustments));
					if (node3 != null)
					{
						this.xmlCurrentReportNode.InsertBefore(node1, node3);
						break;
					}
					node3 = this.xmlCurrentReportNode.SelectSingleNode(this.GetCurrentPathForSpecificBlock(ReportHeaderBlock.NoAdjustmentInfo));
					if (node3 == null)
						break;
					this.xmlCurrentReportNode.InsertBefore(node1, node3);
					break;

				case ReportHeaderBlock.ESD:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					// The ESD section is built only on the first call. Later calls keep the first
					// values and only reposition the section below.
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Electrostatic Detection Information";
						node1.Attributes.Append(xmlAttribute);

						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													   "ESDMode", string.Empty);
						node1.AppendChild(node2);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "label",
													  string.Empty);
						node4.InnerText = "ESD Mode";
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						// As yields null for any other type, and the reads below then throw.
						string[]? strings = item.Data as string[];
						// item.Data must be a string array of at least three entries: mode index,
						// software ID and software version. Index "1" shows Standard, any other
						// value Robust.
						node4.InnerText = strings[0] == "1" ? "Standard" : "Robust";
						node3.AppendChild(node4);

						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "ESDModeIndex",
													  string.Empty);
						node1.AppendChild(node2);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "label",
													  string.Empty);
						node4.InnerText = "ESD Mode Index";
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						// The raw mode index is stored beside its text.
						node4.InnerText = strings[0];
						node3.AppendChild(node4);

						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "SWIDNum",
													  string.Empty);
						node1.AppendChild(node2);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "label",
													  string.Empty);
						node4.InnerText = "SW Identification Number";
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						node4.InnerText = strings[1];
						node3.AppendChild(node4);

						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "ESDSWVersion",
													  string.Empty);
						node1.AppendChild(node2);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "data",
													  string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "label",
													  string.Empty);
						node4.InnerText = "ESD SW Version";
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
													  "value",
													  string.Empty);
						node4.InnerText = strings[2];
						node3.AppendChild(node4);
						// Appended at the end, then moved by the lookups below.
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					// Each call moves the ESD section before Adjustments, or before the activation
					// counters when Adjustments is missing.
					node3 = this.xmlCurrentReportNode.SelectSingleNode(this.GetCurrentPathForSpecificBlock(ReportHeaderBlock.Adjustments));
					if (node3 != null)
					{
						this.xmlCurrentReportNode.InsertBefore(node1, node3);
						break;
					}
					node3 = this.xmlCurrentReportNode.SelectSingleNode(this.GetCurrentPathForSpecificBlock(ReportHeaderBlock.ApplicationActivationCounters));
					if (node3 == null)
						break;
					this.xmlCurrentReportNode.InsertBefore(node1, node3);
					break;

				case ReportHeaderBlock.GalileoType:
					// Looked up relative to the report node by element name and removed, then
					// rebuilt and appended at the end, so each call moves this section last with
					// fresh content.
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
						this.GetHeaderForHeaderBlock(block),
						string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "Instrument Info";
					node1.Attributes.Append(xmlAttribute);

					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
						"Type", string.Empty);
					node1.AppendChild(node2);

					// As yields null for any other type, and the reads below then throw.
					instrumentInfo = item.Data as PRIRONOR.Lance.Platform.Services.InstrumentInfo;

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
						"data",
						string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"label",
						string.Empty);
					node4.InnerText = "Instrument Family";
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
					"value",
					string.Empty);
					string instrumentFamily = string.Empty;
					// Family names are normalised case-insensitively: any containing "UVVIS" shows
					// "UV/VIS", any containing "TITRATION" shows "Titration", others as given.
					// item.Data must be an InstrumentInfo.
					if (instrumentInfo.instrumentFamily.ToUpper().Contains("UVVIS"))
					{
						instrumentFamily = "UV/VIS";
					}
					else if (instrumentInfo.instrumentFamily.ToUpper().Contains("TITRATION"))
					{
						instrumentFamily = "Titration";
					}
					else
					{
						instrumentFamily = instrumentInfo.instrumentFamily;
					}

					// Format "{0}" writes the family text unchanged; type and interface below are
					// formatted the same way, so non-string values use their ToString.
					node4.InnerText = string.Format("{0}", instrumentFamily);
					node3.AppendChild(node4);
					//=========================================================================
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
						"data",
						string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"label",
						string.Empty);
					node4.InnerText = "Instrument Type";
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"value",
						string.Empty);
					// The instrument type is written as reported, without normalisation.
					node4.InnerText = string.Format("{0}", instrumentInfo.instrumentType);
					node3.AppendChild(node4);

					//============================================================================
					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
						"data",
						string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"label",
						string.Empty);
					node4.InnerText = "Instrument Interface";
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"value",
						string.Empty);
					node4.InnerText = string.Format("{0}", instrumentInfo.instrumentInterface);
					node3.AppendChild(node4);
					this.xmlCurrentReportNode.AppendChild(node1);
					break;

				case ReportHeaderBlock.GalileoModules:
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
						this.GetHeaderForHeaderBlock(block),
						string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "Modules";
					node1.Attributes.Append(xmlAttribute);

					instrumentInfo = item.Data as PRIRONOR.Lance.Platform.Services.InstrumentInfo;

					// Same family normalisation as the Galileo type block, used here to choose
					// module names.
					string? instrumentFamily2 = string.Empty;
					if (instrumentInfo.instrumentFamily.ToUpper().Contains("UVVIS"))
					{
						instrumentFamily2 = "UV/VIS";
					}
					else if (instrumentInfo.instrumentFamily.ToUpper().Contains("TITRATION"))
					{
						instrumentFamily2 = "Titration";
					}
					else
					{
						instrumentFamily2 = instrumentInfo.instrumentFamily;
					}



					// Each module gets a Modules element with three rows: serial number, software
					// version and hardware version.
					foreach (PRIRONOR.Lance.Platform.Services.ModuleInfo info in instrumentInfo.modules)
					{
						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
							"Modules",
							string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						// For UV/VIS the module name depends on the interface. "V1" takes the name
						// from GetModuleName, while "V2" prefers the reported name and falls back
						// when it is an empty string. If both appear V2 wins, as it is set last;
						// with neither the caption stays empty.
						if (instrumentFamily2 == "UV/VIS")
						{
							if (instrumentInfo.instrumentInterface.Contains("V1"))
							{
								xmlAttribute.Value = GetModuleName(instrumentFamily2, info.moduleId);
							}
							if (instrumentInfo.instrumentInterface.Contains("V2"))
							{
								if (info.moduleName == string.Empty)
								{
									xmlAttribute.Value = GetModuleName(instrumentFamily2, info.moduleId);
								}
								else
								{
									xmlAttribute.Value = info.moduleName;
								}
							}
						}
						else
						{
							// Other families use the reported module name unless it is null or
							// empty.
							if (string.IsNullOrEmpty(info.moduleName))
							{
								xmlAttribute.Value = GetModuleName(instrumentFamily2, info.moduleId);
							}
							else
							{
								xmlAttribute.Value = info.moduleName;
							}
						}
						node2.Attributes.Append(xmlAttribute);

						node1.AppendChild(node2);

						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
							"data",
							string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"label",
							string.Empty);
						node4.InnerText = "Serial Number";
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"value",
						string.Empty);
						// Serial number and versions are formatted with "{0}", so non-string
						// values use their ToString.
						node4.InnerText = string.Format("{0}", info.moduleSerialNumber);
						node3.AppendChild(node4);

						//=========================================================================
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
							"data",
							string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"label",
							string.Empty);
						node4.InnerText = "Version SW";
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"value",
							string.Empty);
						node4.InnerText = string.Format("{0}", info.moduleVersionSW);
						node3.AppendChild(node4);

						//============================================================================
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
							"data",
							string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"label",
							string.Empty);
						node4.InnerText = "Version HW";
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"value",
							string.Empty);
						node4.InnerText = string.Format("{0}", info.moduleVersionHW);
						node3.AppendChild(node4);
					}
					this.xmlCurrentReportNode.AppendChild(node1);
					break;

				case ReportHeaderBlock.GalileoTechnician:
					// Same remove-and-rebuild as the other Galileo sections; the caption is empty.
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
						this.GetHeaderForHeaderBlock(block),
						string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "";
					node1.Attributes.Append(xmlAttribute);

					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
						"GalileoTechnician", string.Empty);
					node1.AppendChild(node2);

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
						"data",
						string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"label",
						string.Empty);
					node4.InnerText = "Service Technician";
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
					"value",
					string.Empty);
					// item.Data must not be null, since ToString is called on it.
					node4.InnerText = item.Data.ToString();
					node3.AppendChild(node4);

					this.xmlCurrentReportNode.AppendChild(node1);
					break;

				case ReportHeaderBlock.GalileoListOfReports:
					// Removed and rebuilt at the end on each call, with an empty caption.
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
						this.GetHeaderForHeaderBlock(block),
						string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "";
					node1.Attributes.Append(xmlAttribute);

					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
						"GalileoListOfReports", string.Empty);
					node1.AppendChild(node2);

					// The cast throws when item.Data is not a string array; an empty array gives a
					// section without rows.
					string[] reports = (string[])item.Data;

					bool recordLabel = true;
					foreach(string i in reports)
					{
						node3 = this.myDoc.CreateNode(XmlNodeType.Element,
						"data",
						string.Empty);
						node2.AppendChild(node3);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"label",
							string.Empty);
						// Only the first report row carries the "List Of Reports" label; later
						// rows get an empty label.
						if (recordLabel)
                        {
							node4.InnerText = "List Of Reports";
							recordLabel = false;
						}
						node3.AppendChild(node4);

						node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"value",
						string.Empty);
						// Each report name is written as given.
						node4.InnerText = i;
						node3.AppendChild(node4);
					}


					this.xmlCurrentReportNode.AppendChild(node1);
					break;
				case ReportHeaderBlock.GalileoReports:
					// Removed and rebuilt at the end on each call, with an empty caption.
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
						this.GetHeaderForHeaderBlock(block),
						string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "";
					node1.Attributes.Append(xmlAttribute);

					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
						"GalileoReports", string.Empty);
					node1.AppendChild(node2);

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
						"data",
						string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"label",
						string.Empty);
					node4.InnerText = "Reports saved";
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
					"value",
					string.Empty);
					// item.Data must be a bool.
					node4.InnerText = (bool)item.Data? "Yes": "No" ;
					node3.AppendChild(node4);

					this.xmlCurrentReportNode.AppendChild(node1);
					break;

				case ReportHeaderBlock.SoftwareVersionList:
					// Null data returns before the removal, so an existing section stays as it
					// was.
					if (item.Data == null)
						break;
					// The old section is removed even when the device check below fails, so such
					// devices end up with no section.
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					// Only devices for which DeviceRespondToXP0314 is true get this section.
					if (DeviceRespondToXP0314(PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Platform) == true)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
							this.GetHeaderForHeaderBlock(block),
							string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Platform Information";
						node1.Attributes.Append(xmlAttribute);

						node2 = this.myDoc.CreateNode(XmlNodeType.Element,
							"SoftwareVersionList", string.Empty);
						node1.AppendChild(node2);

						// The cast throws when item.Data is not a List<string>.
						List<string> newInfoList = (List<string>)item.Data;
						foreach (string line in newInfoList)
						{
							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
								"data",
								string.Empty);
							node2.AppendChild(node3);

							string[] infoSplitter = line.Split(';');
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
								"label",
								string.Empty);
							// Rows have an empty label; all the text sits in the value.
							node4.InnerText = "";
							node3.AppendChild(node4);

							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"value",
							string.Empty);
							// Each line is "a;b" and is shown as both parts in double quotes
							// separated by a space, so "Main;1.2" becomes "Main" "1.2". A line
							// without ';' throws.
							node4.InnerText = "\"" + infoSplitter[0] + "\"" + " " + "\"" + infoSplitter[1] + "\"";
							node3.AppendChild(node4);
						}
						this.xmlCurrentReportNode.AppendChild(node1);
					}
					break;

				case ReportHeaderBlock.HardwareIdentificationNumber:
					// Null data leaves any existing section untouched.
					if (item.Data != null)
					{
						node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
                        if (node1 != null)
                        {
                            this.xmlCurrentReportNode.RemoveChild(node1);
                        }
                        // The section is rebuilt only for devices for which DeviceRespondToXP0314
                        // is true; for others the old section stays removed.
                        if (DeviceRespondToXP0314(PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Platform) == true)
                        {
                            node1 = this.myDoc.CreateNode(XmlNodeType.Element,
                            this.GetHeaderForHeaderBlock(block),
                            string.Empty);

                            node2 = this.myDoc.CreateNode(XmlNodeType.Element,
                                "HardwareIdentificationNumber", string.Empty);
                            node1.AppendChild(node2);

                            node3 = this.myDoc.CreateNode(XmlNodeType.Element,
                                "data",
                                string.Empty);
                            node2.AppendChild(node3);
                            node4 = this.myDoc.CreateNode(XmlNodeType.Element,
                                "label",
                                string.Empty);
                            // The label is fixed as "Main Board ID"; the value is item.Data
                            // through ToString.
                            node4.InnerText = "Main Board ID";
                            node3.AppendChild(node4);

                            node4 = this.myDoc.CreateNode(XmlNodeType.Element,
                            "value",
                            string.Empty);
                            node4.InnerText = item.Data.ToString();
                            node3.AppendChild(node4);
                            this.xmlCurrentReportNode.AppendChild(node1);

                            // After the hardware ID section is appended, an existing TechVersion
                            // section is moved directly after it, so the two keep that order.
                            node3 = this.xmlCurrentReportNode.SelectSingleNode(this.GetCurrentPathForSpecificBlock(ReportHeaderBlock.TechVersion));
                            if (node3 != null)
                            {
                                this.xmlCurrentReportNode.InsertAfter(node3, node1);
                            }
                        }
                    }
					break;

				case ReportHeaderBlock.TechVersion:
					// Null data leaves any existing section untouched.
					if (item.Data != null)
					{
						node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
						if (node1 != null)
						{
							this.xmlCurrentReportNode.RemoveChild(node1);
						}
						// XBPe and XF2 devices also get this section, besides those for which
						// DeviceRespondToXP0314 is true.
						if (DeviceRespondToXP0314(PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice.Platform) == true ||
							DeviceManager.Instance.CurrentDevice.Platform == Platforms.XBPe || 
							DeviceManager.Instance.CurrentDevice.Platform == Platforms.XF2)
                        {
							node1 = this.myDoc.CreateNode(XmlNodeType.Element,
							this.GetHeaderForHeaderBlock(block),
							string.Empty);

							node2 = this.myDoc.CreateNode(XmlNodeType.Element,
								"TechVersion", string.Empty);
							node1.AppendChild(node2);

							node3 = this.myDoc.CreateNode(XmlNodeType.Element,
								"data",
								string.Empty);
							node2.AppendChild(node3);
							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
								"label",
								string.Empty);

							// XF2 devices label the value "Family Cluster ID", all others "Cluster
							// ID".
							node4.InnerText = (DeviceManager.Instance.GetDevicePlatform() == Platforms.XF2) ? "Family Cluster ID" : "Cluster ID";
							node3.AppendChild(node4);

							node4 = this.myDoc.CreateNode(XmlNodeType.Element,
							"value",
							string.Empty);
							node4.InnerText = item.Data.ToString();
							node3.AppendChild(node4);
							// Appended at the end of the report node, which may place it after the
							// hardware identification section.
							this.xmlCurrentReportNode.AppendChild(node1);
						}
					}
					break;



				case ReportHeaderBlock.InclinoState:
					// Removed and rebuilt at the end on each call, with no caption attribute.
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
							this.GetHeaderForHeaderBlock(block),
							string.Empty);

					// The item element is named after the DataID member.
					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
						item.ID.ToString(), string.Empty);
					node1.AppendChild(node2);

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
					"data",
					string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"label",
						string.Empty);
					node4.InnerText = textForLabel;
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
					"value",
					string.Empty);
					node4.InnerText = textForValue;
					node3.AppendChild(node4);

					this.xmlCurrentReportNode.AppendChild(node1);
					break;

				case ReportHeaderBlock.ServiceProviderAddress:
					node1 = this.myDoc.SelectSingleNode(sectionPath);
					// A new section is not attached until its first row is added below.
					if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
													  this.GetHeaderForHeaderBlock(block),
													  string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = "Service Provider";
						node1.Attributes.Append(xmlAttribute);
					}

                    // Address rows are appended one per call until eight exist. From then on a
                    // call updates the row whose label matches, and a label with no match changes
                    // nothing. Values are always wrapped in double quotes.
                    if (node1.ChildNodes.Count == 8)
                    {
                        foreach (XmlNode xn in node1.ChildNodes)
                        {
                            // Each row's first child is the label and its second the value.
                            if (xn.ChildNodes[0].InnerText == textForLabel)
                            {
                                xn.ChildNodes[1].InnerText = "\"" + (item.Data).ToString() + "\"";
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Row count below eight: a new row is added with the label and the quoted
                        // value.
                        node3 = this.myDoc.CreateNode(XmlNodeType.Element,
                                                      "data",
                                                      string.Empty);
                        node1.AppendChild(node3);

                        node4 = this.myDoc.CreateNode(XmlNodeType.Element,
                                                      "label",
                                                      string.Empty);
                        node4.InnerText = textForLabel;
                        node3.AppendChild(node4);

                        node4 = this.myDoc.CreateNode(XmlNodeType.Element,
                                                      "value",
                                                      string.Empty);
                        node4.InnerText = "\"" + (item.Data).ToString() + "\"";
                        node3.AppendChild(node4);
                        // Appending the section again when it is already attached moves it to the
                        // end of the report node.
                        this.xmlCurrentReportNode.AppendChild(node1);
                    }
                    break;

				case ReportHeaderBlock.ProductRevision:
					// Removed and rebuilt at the end on each call, with an empty caption.
					node1 = this.xmlCurrentReportNode.SelectSingleNode(this.GetHeaderForHeaderBlock(block));
					if (node1 != null)
					{
						this.xmlCurrentReportNode.RemoveChild(node1);
					}
					node1 = this.myDoc.CreateNode(XmlNodeType.Element,
						this.GetHeaderForHeaderBlock(block),
						string.Empty);
					xmlAttribute = this.myDoc.CreateAttribute("text");
					xmlAttribute.Value = "";
					node1.Attributes.Append(xmlAttribute);

					node2 = this.myDoc.CreateNode(XmlNodeType.Element,
						"ProductRevision", string.Empty);
					node1.AppendChild(node2);

					node3 = this.myDoc.CreateNode(XmlNodeType.Element,
						"data",
						string.Empty);
					node2.AppendChild(node3);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
						"label",
						string.Empty);
					node4.InnerText = textForLabel;
					node3.AppendChild(node4);

					node4 = this.myDoc.CreateNode(XmlNodeType.Element,
					"value",
					string.Empty);
					// item.Data must not be null, since ToString is called on it.
					node4.InnerText = item.Data.ToString();
					node3.AppendChild(node4);

					this.xmlCurrentReportNode.AppendChild(node1);
					break;

				case ReportHeaderBlock.MinimumWeight:
					// The cast throws for any other type, and a list shorter than three entries
					// throws on the status check.
					List<DK.ResponseItem> itemData = (DK.ResponseItems)item.Data;
					// item.Data is the ResponseItems list. Nothing is written unless its third
					// entry holds a result value.
					if (itemData[2].Status != DK.DataItemState.ResultValue)
					{
						break;
					}

					node1 = this.myDoc.SelectSingleNode(sectionPath);

                    // MinWeighData is built from the same response list and supplies method
                    // number, index, name, decimals and weight.
                    MinWeighData data = new MinWeighData((DK.ResponseItems)item.Data);

					// The platform data is read from the current device's data block. When it
					// holds a result value its Data must not be null.
					DK.DataItem platformData = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DK.DataID.PlatformData);
					string methodHeader = string.Empty;
					// When the platform data reads "MP.004", only method 1 is reported, and for
					// the minimum tare weight only index 1.
					if (platformData.Status == DK.DataItemState.ResultValue && platformData.Data.ToString() == "MP.004")
					{
						if (data.MethodNumber != 1)
						{
							break;
						}

						if (item.ID == DataID.MinimumTareWeight && data.Index != 1)
						{
							break;
						}
					}

                    // The header caption depends on the prefix of the first response. "XM1075"
                    // uses the tolerance profile caption, while "XM1004" and "XM1005" use the
                    // method caption. Any other prefix leaves the header empty, and such rows all
                    // share the empty header.
                    if (itemData[0].Item.StartsWith("XM1075"))
                    {
                        methodHeader = string.Format(LANG.LanguageHelper.GetCaption("IDS_MINIMUMWEIGHT_TOLERANCEPROFILENUMBER"),
                            data.MethodNumber);
                    }
                    else if (itemData[0].Item.StartsWith("XM1004") || itemData[0].Item.StartsWith("XM1005"))
                    {
                        methodHeader = string.Format(LANG.LanguageHelper.GetCaption("IDS_MINIMUMWEIGHT_METHODNUMBER"),
                            data.MethodNumber);
                    }

                    // A new section gets the localised minimum weight caption but is not attached
                    // until the end of this case.
                    if (node1 == null)
					{
						node1 = this.myDoc.CreateNode(XmlNodeType.Element,
														this.GetHeaderForHeaderBlock(block),
														string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("text");
						xmlAttribute.Value = LANG.LanguageHelper.GetCaption("IDS_MINIMUMWEIGHT_HEADER");
						node1.Attributes.Append(xmlAttribute);
					}

					// Rows are matched by the MethodHeader attribute on their label, so every
					// child of this section must have a label carrying that attribute.
					foreach (XmlNode child in node1.ChildNodes)
					{
						if (child.SelectSingleNode("label").Attributes["MethodHeader"].Value == methodHeader)
						{
							node2 = child;
							break;
						}
					}

					// node2 is still null here unless the loop found a row, since this case
					// assigns it nowhere before.
					if (node2 == null)
					{
						// A new row is a data element whose label holds the method name and the
						// MethodHeader attribute used for matching.
						node2 = myDoc.CreateNode(XmlNodeType.Element, "data", string.Empty);
						node3 = myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
						node3.InnerText = data.MethodName;
						xmlAttribute = myDoc.CreateAttribute("MethodHeader");
						xmlAttribute.Value = methodHeader;
						node3.Attributes.Append(xmlAttribute);
						// A method name consisting of two double quotes is replaced by the "no
						// minimum weighing active" caption.
						if (node3.InnerText == "\"\"")
						{
							node3.InnerText = LANG.LanguageHelper.GetCaption("IDS_MINIMUMWEIGHT_NOMINWEIGHACTIVE");
						}
						node2.AppendChild(node3);
					}

					// Only these three IDs add a value; other IDs only create or move the row.
					if (item.ID == DataID.MinimumTareWeight ||
						 item.ID == DataID.MinimumSampleGroupWeight ||
						 item.ID == DataID.MinimumReferenceWeight)
					{
						// The value carries a TareHeader attribute, formatted from the localised
						// caption with data.Index.
						node3 = this.myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
						xmlAttribute = this.myDoc.CreateAttribute("TareHeader");
						xmlAttribute.Value = string.Format(LANG.LanguageHelper.GetCaption("IDS_MINIMUMWEIGHT_TARENUMBER"),
							data.Index);
						node3.Attributes.Append(xmlAttribute);
						// Weight with the method's number of decimals and its unit, separated by
						// two spaces. With 2 decimals, 1.5 and unit "g" this gives "1.50  g".
						node3.InnerText = string.Format(string.Concat("{0:F", data.NumberOfDecimals, "}  {1}"),
							data.SmallestNetWeight, data.SmallestNetWeightUnit.Text);
						// Rows showing the inactive caption receive no weight values.
						if (node2.FirstChild.InnerText != LANG.LanguageHelper.GetCaption("IDS_MINIMUMWEIGHT_NOMINWEIGHACTIVE"))
						{
							node2.AppendChild(node3);
						}
					}

					// Row and section are appended on every call; for nodes already in place this
					// only moves them to the end.
					node1.AppendChild(node2);
					this.xmlCurrentReportNode.AppendChild(node1);

					break;
			}
		}
		#endregion
	}
	#endregion
}
