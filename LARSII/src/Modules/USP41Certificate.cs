/*
 * Builds USP 41 minimum-weight report files from balance settings and test results, shows the
 * controls for certificate data, and registers the resulting files with the DSM service.
 * CreateMinWeighTextFile writes a tab-separated UTF-8 data file at the path from
 * GetMinWeighDataPath. In the same pass it builds an XML document in the shared theXmlDoc field,
 * saves it under the service report folder and keeps its path in xmlFileName. Balance settings go
 * through WriteSettings in the element order read from an embedded XSD, and each test goes through
 * WriteTestData in either text or XML mode. GenerateCertificate uploads that saved XML, so
 * CreateMinWeighTextFile has to run first, while the certificate button writes and uploads a
 * separate certificate XML through UspCertificate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;

using LARSII.Language;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.DSMTools;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Usp41Certificate;

using PRIRONOR.DevicePackage.Kernel;

namespace LARSII.Modules
{
    public class USP41Certificate : DevExpress.XtraEditors.XtraUserControl 
    {
        // private
        private USP41MinWeighSettings settings;
        /// <summary>
        /// Set only by the online constructor, and it makes CertificateButton_Click refresh
        /// settings from onlineTestResult. It is separate from IsOnLineMode, which only affects the
        /// terminal and bridge branch of the data file.
        /// </summary>
        private bool online;
        /// <summary>
        /// Kept only by the online constructor, so it stays null when the offline constructor is
        /// used.
        /// </summary>
        private USP41MinWeighOnlineTestResult onlineTestResult;
        private USP41TestDataCollection testDataCollection;
        /// <summary>
        /// Two-letter code written as STLG and as the Language element. It starts as EN and is
        /// replaced by LanguageSelectionChanged.
        /// </summary>
        private string language;
        /// <summary>
        /// Stays 0 until WeightItemsChanged parses it from a radio button name. It is written as
        /// STWS and NoOfWeightItems.
        /// </summary>
        private int numberOfWeightItems;
        /// <summary>
        /// Document shared by InsertToXML, WriteTestData and WriteSetting. CreateMinWeighTextFile
        /// replaces it with a fresh instance on each run, so no nodes carry over from an earlier
        /// report.
        /// </summary>
        private XmlDocument theXmlDoc;
        /// <summary>
        /// Empty until CreateMinWeighTextFile saves the XML. CreateWithDSM uploads whatever path is
        /// stored here.
        /// </summary>
        private string xmlFileName = string.Empty;
        private UspCertificate uspCertificate;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlCertificate;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCertificate;
        private DevExpress.XtraEditors.LabelControl tcInfo;
        protected DevExpress.XtraEditors.DateEdit dateEditExpiryDate;
        protected DevExpress.XtraEditors.DateEdit dateEditTestDate;
        protected DevExpress.XtraEditors.LabelControl mTSExpiryDateUSP41;
        protected DevExpress.XtraEditors.LabelControl mTSTestDateUSP41;
        private DevExpress.XtraEditors.MemoEdit mTSRemarksEntry;
        protected DevExpress.XtraEditors.LabelControl mTSRemarks;

        /// <summary>
        /// Written by hand at the very start of the data file, because UTF8Encoding.GetBytes
        /// returns only the encoded text and never the preamble.
        /// </summary>
        private static readonly byte[] utf8BOM = { 0xEF, 0xBB, 0xBF };
        /// <summary>
        /// Display names indexed by settings.BalanceFamily. The same index picks the entry in
        /// familySet, so both arrays must keep the same order, with 14 entries each.
        /// </summary>
        private static readonly string[] balanceFamily = { "AX SW-Vers >= 2.0", "AT/MT/UMT", "AJ/PJ", "AB/PB", "AE",
                    "AM/PM", "AB-S/PB-S", "AG/PG-S", "PR/SR", "MP/MS/ML", "XS/XP Analytical", "XS/XP Precision",
                    "MS-TS/ML-T/ME-T", "Any type" };

        /// <summary>
        /// For each family index, lists the balance settings that WriteSettings may emit. The order
        /// inside each array does not set the output order, because WriteSettings walks the XSD
        /// element names and writes a setting only when its enum name matches one of them.
        /// </summary>
        private static readonly object[] familySet =
        {
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingMode, BalanceSettings.Environment, BalanceSettings.ValueRelease,
                                BalanceSettings.AutoZero, BalanceSettings.InnerDraftShield, BalanceSettings.ReadabilityD},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingProcess, BalanceSettings.VibrationAdapter, BalanceSettings.ASD,
                                BalanceSettings.AutoZero, BalanceSettings.InnerDraftShield, BalanceSettings.FineReadability},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.IntegrationTime, BalanceSettings.ASD},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.VibrationAdapter},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.IntegrationTime, BalanceSettings.ASD, BalanceSettings.Range},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingProcess, BalanceSettings.VibrationAdapter, BalanceSettings.ASD,
                                BalanceSettings.AutoZero, BalanceSettings.ReadabilityD, BalanceSettings.DeltaDisplayDD},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingProcess, BalanceSettings.AutoZero},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingProcess, BalanceSettings.VibrationAdapter,
                                BalanceSettings.Repeatability, BalanceSettings.AutoZero, BalanceSettings.InnerDraftShield, BalanceSettings.Range},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingProcess, BalanceSettings.VibrationAdapter,
                                BalanceSettings.Repeatability, BalanceSettings.AutoZero},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.Environment, BalanceSettings.AutoZero},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingMode, BalanceSettings.Environment, BalanceSettings.ValueRelease,
                            BalanceSettings.AutoZero, BalanceSettings.InnerDraftShield, BalanceSettings.ShelfDraftShield, BalanceSettings.Doorway,
                            BalanceSettings.ScalesPan, BalanceSettings.ReadabilityD},
            new BalanceSettings[] {BalanceSettings.BalanceUnit, BalanceSettings.WeighingMode, BalanceSettings.Environment, BalanceSettings.ValueRelease,
                            BalanceSettings.AutoZero, BalanceSettings.ReadabilityD},
            new BalanceSettings[] {BalanceSettings.WeighingMode, BalanceSettings.Environment, BalanceSettings.AutoZero},
            new BalanceSettings[] {BalanceSettings.BalanceUnit}
        };

        /// <summary>
        /// Code tables indexed directly by the stored setting values. WriteSetting puts VA in front
        /// of some of them in the text file, so each table's order must match the values the
        /// settings store.
        /// </summary>
        private static readonly string[] weighingModes = { "UV", "DO", "SO", "CW", "DYN" };
        private static readonly string[] environments = { "VSTAB", "STAB", "STD", "USTAB", "VUSTAB" };
        private static readonly string[] valueReleases = { "VF", "FA", "RF", "RA", "VR" };
        private static readonly string[] weighingProcessCodes = { "BI", "MED", "SML", "OF", "NOAP" };
        private static readonly string[] readabilityFine = { "VANAV", "1dF", "2dF", "5dF", "10dF" };
        /// <summary>
        /// Range codes. For the AG/PG-S family WriteSetting adds 4 to a non-zero index, so that
        /// family's values 1 and 2 land on the last two entries.
        /// </summary>
        private static readonly string[] range = { "VANAV", "30", "40", "160", "200", "VANOR", "VAFI" };
        private static readonly string[] readabilityD = { "0.1", "0.2", "0.5", "1", "2", "5", "10" };
        /// <summary>
        /// Indexed after WriteSetting remaps the value. Family index 8 adds 4, then a result of 8
        /// becomes 7 and a result of 7 becomes 2.
        /// </summary>
        private static readonly string[] repeatability = { "GO", "BET", "BEST", "NOR", "STD", "GO", "EXC", "OF" };
        /// <summary>
        /// Indexed by settings.TestType for the STTT lines in the header and in the failed-test
        /// sections.
        /// </summary>
        private static readonly string[] testTypes = { "USP01", "USP010", "MINWEIGH" };

        /// <summary>
        /// Only read when deciding whether an XS/XP Precision balance writes terminal and bridge
        /// identifiers.
        /// </summary>
        public bool IsOnLineMode { get; set; }      // Whether the system is on-line mode?

        /// <summary>
        /// Offline constructor: settings come straight from the caller and online stays false.
        /// InitializeComponent must run before Initialize, because Initialize binds the date
        /// editors that InitializeComponent creates.
        /// </summary>
        public USP41Certificate(USP41MinWeighSettings settings, USP41TestDataCollection testDataCollection, UspCertificate uspCertificate)
        {
            this.uspCertificate = uspCertificate;
            this.settings = settings;
            this.testDataCollection = testDataCollection;
            this.language = "EN";
            theXmlDoc = new XmlDocument();

            InitializeComponent();
            Initialize();
        }


        /// <summary>
        /// Online constructor: settings are taken from the test result's MinWeighSettings. online
        /// is set, so the certificate button reads them again at click time and picks up anything
        /// that changed after construction.
        /// </summary>
        public USP41Certificate(USP41MinWeighOnlineTestResult testResult, USP41TestDataCollection testDataCollection, UspCertificate uspCertificate)
        {
            this.uspCertificate = uspCertificate;
            this.onlineTestResult = testResult;
            this.settings = testResult.MinWeighSettings;

            this.online = true;
            this.testDataCollection = testDataCollection;
            this.language = "EN";
            theXmlDoc = new XmlDocument();

            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Exposes the scrollable panel that holds every control, so a host can place it as a page.
        /// </summary>
        public XtraScrollableControl TareCertificatePage
        {
            get
            {
                return xtraScrollableControlCertificate;
            }
        }

        /// <summary>
        /// Returns the value last chosen through WeightItemsChanged, which is 0 until a choice is
        /// made.
        /// </summary>
        public int NumberOfWeightItems
        {
            get
            {
                return numberOfWeightItems;
            }
        }
        /// <summary>
        /// Binds both date editors to settings, so the dates picked here are the ones
        /// CreateMinWeighTextFile writes as STDI and STDE. The minimums are computed once, at
        /// construction: a test date may go back ten days, and an expiry date may not be earlier
        /// than that moment.
        /// </summary>
        private void Initialize()
        {
            this.dateEditTestDate.DataBindings.Add("EditValue", this.settings, "ValidityTestDate");
            this.dateEditExpiryDate.DataBindings.Add("EditValue", this.settings, "ValidityExpiryDate");

            dateEditTestDate.Properties.MinValue = DateTime.Now.AddDays(-10);
            dateEditExpiryDate.Properties.MinValue = DateTime.Now;
        }

        

        /// <summary>
        /// Get the full path and file name of the data file to be passed to LPBM for generating QSM report
        /// </summary>
        /// <returns></returns>
        public string GetMinWeighDataPath()
        {
            // Get the path for storing data to be passed to LPBM.exe
            string dataFilepath = DSMInfo.STMPath;
            // A separator is appended only when STMPath lacks one. This way the folder names added
            // next never end up with a doubled or missing separator. For example, a root of D:\STM
            // gives D:\STM\Lars II\MinWeigh\MinWeighData.txt.
            if (!dataFilepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                dataFilepath += Path.DirectorySeparatorChar;
            }

            dataFilepath += Path.Combine("Lars II", "MinWeigh");
            // The folder is created here, so both CreateMinWeighTextFile and LaunchLPBM can count
            // on it existing as soon as they have the path.
            if (!Directory.Exists(dataFilepath))
            {
                // Create folder if not exist
                Directory.CreateDirectory(dataFilepath);
            }

            dataFilepath += Path.DirectorySeparatorChar + "MinWeighData.txt";

            return dataFilepath;
        }



        /// <summary>
        /// Insert the tag-value pair to the XML document
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="root"></param>
        private void InsertToXML(string name, string value, XmlNode root)
        {
            // Each element is created with no namespace and appended at the end of root, so the
            // order of calls fixes the element order in the saved XML. WriteSettings depends on
            // this to follow the XSD sequence. Setting InnerText escapes any markup characters in
            // value.
            XmlNode node = theXmlDoc.CreateNode(XmlNodeType.Element, name, string.Empty);
            node.InnerText = value;
            root.AppendChild(node);
        }

        /// <summary>
        /// Create a UTF-8 text file and an XML file that contain all the data necessary for the MinWeigh report
        /// It applys rounding where appropriate
        /// </summary>
        public void CreateMinWeighTextFile()
        {
            // Get the full path and file name of the data file to be passed to LPBM for generating QSM report
            string dataFilepath = GetMinWeighDataPath();

            // The old file is removed first, because FileMode.OpenOrCreate does not truncate.
            // Without the delete, a shorter report would leave the tail of the previous one in the
            // file.
            if (File.Exists(dataFilepath))
            {
                File.Delete(dataFilepath);
            }

            // Create the xml document
            theXmlDoc = new XmlDocument();

            // The root element carries the xsi namespace declaration and a
            // noNamespaceSchemaLocation of MinWeigh.xsd, which readers use to find the schema next
            // to the file.
            XmlNode rootNode = theXmlDoc.CreateNode(XmlNodeType.Element, "minweighdata", string.Empty);

            XmlAttribute attributes1 = theXmlDoc.CreateAttribute("xmlns", "xsi", "http://www.w3.org/2000/xmlns/");
            attributes1.Value = "http://www.w3.org/2001/XMLSchema-instance";
            rootNode.Attributes.Append(attributes1);

            XmlAttribute attributes2 = theXmlDoc.CreateAttribute("xsi", "noNamespaceSchemaLocation",
                "http://www.w3.org/2001/XMLSchema-instance");
            attributes2.Value = "MinWeigh.xsd";
            rootNode.Attributes.Append(attributes2);
            theXmlDoc.AppendChild(rootNode);

            // The timestamp is written in UTC in XML Schema dateTime form, so it does not depend
            // on the user's culture.
            InsertToXML("date", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Utc), rootNode);
            InsertToXML("application", LanguageHelper.LarsII, rootNode);
            InsertToXML("version", "1.1.0.5", rootNode);

            using (FileStream fileStream = new FileStream(dataFilepath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
            {
                // Passing true asks for a preamble, but GetBytes never includes one. The byte
                // order mark comes only from the explicit utf8BOM write on the next line.
                UTF8Encoding uTF8Encoding = new UTF8Encoding(true);
                fileStream.Write(utf8BOM, 0, utf8BOM.Length);

                // Header lines are tab-separated key/value pairs ending in CRLF, for example
                // STBATY, a tab and the balance type. BalanceFamily indexes balanceFamily, and
                // GetFamilyCode turns that display name into the family code.
                string balanceFamilyString = "STFAM\t" + USP41MinWeighSettings.GetFamilyCode(balanceFamily[settings.BalanceFamily]) + "\r\n";
                balanceFamilyString += "STBATY\t" + settings.Balance + "\r\n";

                XmlNode settingsNode = theXmlDoc.CreateNode(XmlNodeType.Element, "settings", string.Empty);
                rootNode.AppendChild(settingsNode);

                InsertToXML("BalanceFamily", balanceFamily[settings.BalanceFamily], settingsNode);
                InsertToXML("BalanceType", settings.Balance, settingsNode);
                InsertToXML("Manufacturer", settings.Manufacturer, settingsNode);

                // MinWeigh has to factor for terminal/cindicators that may connect to balances
                if (settings.BalanceFamily == (int)USP41BalanceFamily.XS_XP_Analytical || (settings.BalanceFamily == (int)USP41BalanceFamily.XS_XP_Precision && IsOnLineMode))
                {
                    balanceFamilyString += "STTRTY\t" + settings.TerminalType + "\r\n";
                    balanceFamilyString += "STTRSN\t" + settings.TerminalSerial + "\r\n";
                    balanceFamilyString += "STBRTY\t" + settings.BridgeType + "\r\n";
                    balanceFamilyString += "STBRSN\t" + settings.BridgeSerial + "\r\n";

                    InsertToXML("TerminalType", settings.TerminalType, settingsNode);
                    InsertToXML("TermSerialNo", settings.TerminalSerial, settingsNode);
                    InsertToXML("BridgeType", settings.BridgeType, settingsNode);
                    InsertToXML("BridgeSerialNo", settings.BridgeSerial, settingsNode);
                    InsertToXML("BalanceSerialNo", settings.BridgeSerial, settingsNode);
                }
                else
                {
                    balanceFamilyString += "STBASN\t" + settings.Serial + "\r\n";
                    InsertToXML("BalanceSerialNo", settings.Serial, settingsNode);
                }

                // GetBytes and GetByteCount get the same string, so the count always matches the
                // length of the buffer.
                fileStream.Write(uTF8Encoding.GetBytes(balanceFamilyString), 0, uTF8Encoding.GetByteCount(balanceFamilyString));

                // Second header block: capacity, readability, language, number of weight items and
                // software version. Each value is also written as an element under settings.
                string description = "STMC\t" + settings.MaximumCapacity + "\r\n";
                description += "STRB\t" + settings.ReadabilityUnit + "\r\n";
                description += "STLG\t" + language + "\r\n";
                description += "STWS\t" + numberOfWeightItems + "\r\n";
                description += "STSV\t" + Application.ProductVersion + "\r\n";

                InsertToXML("MaximumCapacity", settings.MaximumCapacity, settingsNode);
                InsertToXML("Readability", settings.ReadabilityUnit, settingsNode);
                InsertToXML("Language", language, settingsNode);
                InsertToXML("NoOfWeightItems", numberOfWeightItems.ToString(), settingsNode);
                InsertToXML("SoftwareVersion", Application.ProductVersion, settingsNode);

                // Application.CurrentCulture is switched to the saved culture only while the two
                // short dates are formatted, then set back. The date format therefore follows that
                // saved culture, and the rest of the application keeps its current one.
                System.Globalization.CultureInfo savedCI = Application.CurrentCulture;
                Application.CurrentCulture = PRIRONOR.Lars.Core.LarsApplication.SavedCultureInfo;

                description += "STDI\t" + settings.ValidityTestDate.ToShortDateString() + "\r\n";
                description += "STDE\t" + settings.ValidityExpiryDate.ToShortDateString() + "\r\n";

                Application.CurrentCulture = savedCI;

                // XML dates use the fixed yyyy-MM-dd pattern, unlike the culture-dependent text
                // lines above. An AsFoundAsLeft of 0 means As Found, and any other value means As
                // Left.
                InsertToXML("AsFoundAsLeft", settings.AsFoundAsLeft == 0 ? "As Found" : "As Left", settingsNode);
                InsertToXML("ValidityTestDate", settings.ValidityTestDate.ToString("yyyy-MM-dd"), settingsNode);
                InsertToXML("ValidityExpiryDate", settings.ValidityExpiryDate.ToString("yyyy-MM-dd"), settingsNode);

                fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));

                // Passing no XML root puts WriteSettings in text mode with an empty prefix, so the
                // lines read STUT, STWM and so on.
                WriteSettings(fileStream, settings, string.Empty, null);

                // STRE uses RelativeErrorDP decimals, so DP 2 and an error of 0.1 give 0.10. STSD
                // writes ExpansionFactor plus one, so a stored 1 is written as 2. A blank line
                // closes the header.
                description = "STMN\t" + settings.MethodName + "\r\n";
                description += "STNT\t" + settings.Notes + "\r\n";
                description += "STTT\t" + testTypes[settings.TestType] + "\r\n";
                description += string.Format("STRE\t{0:F" + settings.RelativeErrorDP.ToString() + "}\r\n", settings.RelativeError); ;
                description += "STSD\t" + (settings.ExpansionFactor + 1) + "\r\n\r\n";

                fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));

                // Write sections in order, passed first
                WritePassedFailedTest(fileStream, USP41TestStatus.Passed);
                // Failed tests follow the passed ones. Within each status, WritePassedFailedTest
                // groups the tests by tare group. Aborted tests appear in neither text section.
                WritePassedFailedTest(fileStream, USP41TestStatus.Failed);

                // Now write out as separate sections - that's needed by the random method
                WriteAllTests(fileStream);

                // WriteAllTests runs in XML mode, so it writes nothing to this stream and only
                // fills the tests element of theXmlDoc. The stream is closed before the XML is
                // serialized.
                fileStream.Close();


                // The document is first serialized into a string, with indentation and an explicit
                // UTF-8 declaration written as a processing instruction. The declaration matches
                // the UTF-8 StreamWriter that writes the string to disk below.
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
                xmlWriterSettings.Indent = true;
                XmlWriter xmlWriter = XmlWriter.Create(sb, xmlWriterSettings);
                xmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"");
                theXmlDoc.Save(xmlWriter);
                xmlWriter.WriteEndDocument();
                xmlWriter.Close();

                // The XML name is kept in xmlFileName for CreateWithDSM.
                xmlFileName = Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", "MinWeigh");
                Directory.CreateDirectory(xmlFileName);
                // The name comes from GetSuggestedFileName, so it holds the serial, balance type,
                // date and time to the second. The folder above is created if it is missing.
                xmlFileName += Path.DirectorySeparatorChar + GetSuggestedFileName() + ".xml";

                // A StreamWriter with Encoding.UTF8 writes a byte order mark ahead of the
                // serialized XML.
                StreamWriter theStreamWriter = new StreamWriter(xmlFileName, false, System.Text.Encoding.UTF8);
                theStreamWriter.Write(sb.ToString());
                theStreamWriter.Close();
            }

        }

        /// <summary>
        /// Writes one test in one of two ways. In text mode (xmlMode false) it writes prefixed
        /// lines into fileStream. In XML mode it adds a Test element under minweighdata/tests in
        /// theXmlDoc and writes nothing to the stream. count numbers the failed tests within their
        /// tare group and only affects the text prefix.
        /// </summary>
        private void WriteTestData(FileStream fileStream, USP41TestData testData, int count, bool xmlMode)
        {
            UTF8Encoding uTF8Encoding = new UTF8Encoding(true);

            string description = string.Empty;
            string testStatusString = string.Empty;
            // Tare groups are zero-based in the data but one-based in the text keys. The XML
            // TareGroup element keeps the zero-based value.
            int tareGroup = (int)testData.TareGroup + 1;

            XmlNode rootNode = null;
            XmlNode testNode = null;

            if (!xmlMode)
            {
                if (testData.TestStatus == USP41TestStatus.Passed)
                {
                    testStatusString = "PA";
                }
                else if (testData.TestStatus == USP41TestStatus.Failed)
                {
                    // The text prefix is TA, then a two-digit tare group, then a status tag: PA
                    // for a passed test, or FD plus a two-digit count for a failed one. For
                    // example, tare group 1 (written 02) and the third failure give TA02FD03. Any
                    // other status leaves the tag empty.
                    testStatusString = string.Format("FD{0:D2}", count);
                }

                description = string.Format("TA{0:D2}{1}TN\t{2}\r\n", tareGroup, testStatusString, testData.TestNumber);
                fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));
            }

            if (xmlMode)
            {
                // The tests container is created by the first XML-mode call and reused after that,
                // so every test lands under one element in call order.
                rootNode = theXmlDoc.SelectSingleNode("minweighdata/tests");
                if (rootNode == null)
                {
                    rootNode = theXmlDoc.CreateNode(XmlNodeType.Element, "tests", string.Empty);
                    XmlNode root = theXmlDoc.SelectSingleNode("minweighdata");
                    root.AppendChild(rootNode);
                }

                testNode = theXmlDoc.CreateNode(XmlNodeType.Element, "Test", string.Empty);
                rootNode.AppendChild(testNode);
                InsertToXML("TestNumber", testData.TestNumber.ToString(), testNode);
            }


            if (!xmlMode)
            {
                // Settings
                if (testData.TestStatus == USP41TestStatus.Failed)
                {
                    // Only failed tests repeat their own settings and method lines, each with the
                    // test prefix, for example TA02FD03STUT. Passed tests write only their
                    // results.
                    WriteSettings(fileStream, testData.Settings, string.Format("TA{0:D2}{1}", tareGroup, testStatusString), null);
                    fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));

                    description = string.Format("TA{0:D2}{1}STMN\t{2}\r\n", tareGroup, testStatusString, testData.Settings.MethodName);
                    description += string.Format("TA{0:D2}{1}STNT\t{2}\r\n", tareGroup, testStatusString, testData.Settings.Notes);
                    description += string.Format("TA{0:D2}{1}STTT\t{2}\r\n", tareGroup, testStatusString, testTypes[testData.Settings.TestType]);
                    description += string.Format("TA{0:D2}{1}STRE\t{2:F" + testData.Settings.RelativeErrorDP.ToString() + "}\r\n", tareGroup, testStatusString, testData.Settings.RelativeError);
                    description += string.Format("TA{0:D2}{1}STSD\t{2}\r\n", tareGroup, testStatusString, testData.Settings.ExpansionFactor + 1);
                    fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));
                }

                // Tare and minimum weight use the decimal places that settings gives for the tare
                // group. The sample lines below use the test's own DecimalPlaces.
                description = string.Format("TA{0:D2}{1}TA" + "\t{2:F" + testData.Settings.GetTareDecimalPlaces(testData.TareGroup) + "}\r\n", tareGroup, testStatusString, testData.Tare);
                description += string.Format("TA{0:D2}{1}MW" + "\t{2:F" + testData.Settings.GetMinWeightDecimalPlaces(testData.TareGroup) + "}\r\n", tareGroup, testStatusString, testData.MinWeight);
                fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));
            }
            else
            {
                InsertToXML("TestPassed", testData.TestStatus == USP41TestStatus.Passed ? "Yes" : "No", testNode);
                InsertToXML("TareGroup", ((int)testData.TareGroup).ToString(), testNode);

                // Method
                XmlNode methodNode = theXmlDoc.CreateNode(XmlNodeType.Element, "method", string.Empty);
                testNode.AppendChild(methodNode);
                InsertToXML("MethodName", testData.Settings.MethodName, methodNode);
                // TestPerformed maps the two USP rounding test types to USP 01 and USP 0.10. Any
                // other test type becomes MW.
                InsertToXML("TestPerformed", testData.Settings.TestType == (int)USP41TestType.USPZeroPointOneRounded ? "USP 01" : (testData.Settings.TestType == (int)USP41TestType.USPZeroPointOneZeroRounded ? "USP 0.10" : "MW"), methodNode);
                InsertToXML("RelError", string.Format("{0:F" + testData.Settings.RelativeErrorDP.ToString() + "}", testData.Settings.RelativeError), methodNode);
                InsertToXML("ExpansionFactor", (testData.Settings.ExpansionFactor + 1).ToString(), methodNode);
                InsertToXML("Notes", testData.Settings.Notes, methodNode);
            }

            if (xmlMode)
            {
                // Settings are written into a BalanceConfiguration child of this Test element, in
                // XSD order. That child exists only if at least one setting was written, so Notes
                // is added to it only in that case.
                WriteSettings(fileStream, testData.Settings, string.Empty, testNode);

                XmlNode balanceNode = testNode.SelectSingleNode("BalanceConfiguration");
                if (balanceNode != null)
                {
                    InsertToXML("Notes", testData.Settings.Notes, balanceNode);
                }

                description = string.Format("{0:F" + testData.DecimalPlaces + "}", testData.Tare);
                InsertToXML("TareWeight", description, testNode);
                description = string.Format("{0:F" + testData.DecimalPlaces + "}", testData.MinWeight);
                InsertToXML("MinWeight", description, testNode);

                // An aborted test also records how many samples were collected before it stopped,
                // taken from the length of the measurement list.
                InsertToXML("TestAborted", testData.TestStatus == USP41TestStatus.Aborted ? "Yes" : "No", testNode);

                if (testData.TestStatus == USP41TestStatus.Aborted)
                {
                    InsertToXML("NumSamplesBeforeAbort", testData.MeasurementData.Count.ToString(), testNode);
                }
            }

            // The sample index starts at 1 and is written as two digits in the text keys. For
            // example, the first sample of TA02PA gives TA02PATA01, TA02PAMW01 and TA02PADF01.
            int i = 1;

            // Measurement data
            foreach (USP41MeasurementData measurementData in testData.MeasurementData)
            {
                if (!xmlMode)
                {
                    description = string.Format("TA{0:D2}{1}TA" + i.ToString("D2") + "\t{2:F" + testData.DecimalPlaces + "}\r\n",
                        tareGroup, testStatusString, measurementData.Tare);
                    description += string.Format("TA{0:D2}{1}MW" + i.ToString("D2") + "\t{2:F" + testData.DecimalPlaces + "}\r\n",
                        tareGroup, testStatusString, measurementData.Load);
                    description += string.Format("TA{0:D2}{1}DF" + i.ToString("D2") + "\t{2:F" + testData.DecimalPlaces + "}\r\n",
                        tareGroup, testStatusString, measurementData.Difference);
                    fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));
                }

                if (xmlMode)
                {
                    // The measurements container is created the first time this test has a sample,
                    // so a test with no samples has no measurements element.
                    XmlNode measurementRoot = testNode.SelectSingleNode("measurements");
                    if (measurementRoot == null)
                    {
                        measurementRoot = theXmlDoc.CreateNode(XmlNodeType.Element, "measurements", string.Empty);
                        testNode.AppendChild(measurementRoot);
                    }


                    XmlNode sampleNode = theXmlDoc.CreateNode(XmlNodeType.Element, "sample", string.Empty);
                    measurementRoot.AppendChild(sampleNode);
                    InsertToXML("Index", i.ToString(), sampleNode);
                    InsertToXML("Tare", string.Format("{0:F" + testData.DecimalPlaces + "}", measurementData.Tare), sampleNode);
                    InsertToXML("Load", string.Format("{0:F" + testData.DecimalPlaces + "}", measurementData.Load), sampleNode);
                    InsertToXML("Difference", string.Format("{0:F" + testData.DecimalPlaces + "}", measurementData.Difference), sampleNode);
                }

                i++;
            }

            // The statistics below come from this object. Before they are read it receives the
            // balance value through SetPoint4dOfBalance, the minimum weight as reference, the
            // expansion factor plus one, the test type and the list of samples.
            USP41TareStatistics tareStatistics = new USP41TareStatistics();

            // measurement data
            tareStatistics.SetPoint4dOfBalance(testData.Settings.Point41d);
            tareStatistics.ReferenceWeight = testData.MinWeight;
            tareStatistics.ExpansionFactor = testData.Settings.ExpansionFactor + 1;
            tareStatistics.TestType = testData.Settings.TestType;

            // Add measurements
            tareStatistics.ListOfMeasurements = testData.MeasurementData;

            if (!xmlMode)
            {
                // Now show statistics
                description = string.Format("TA{0:D2}{1}MI\t{2:F" + testData.DecimalPlaces + "}\r\n", tareGroup, testStatusString, tareStatistics.Min);
                // Min and max use the test's DecimalPlaces. Mean and standard deviation use one
                // more place, and relative error uses RelativeErrorDP plus 3, so DP 2 prints it
                // with 5 decimals.
                description += string.Format("TA{0:D2}{1}MX\t{2:F" + testData.DecimalPlaces + "}\r\n", tareGroup, testStatusString, tareStatistics.Max);
                description += string.Format("TA{0:D2}{1}ME\t{2:F" + (testData.DecimalPlaces + 1) + "}\r\n", tareGroup, testStatusString, tareStatistics.Mean);
                description += string.Format("TA{0:D2}{1}SD\t{2:F" + (testData.DecimalPlaces + 1) + "}\r\n", tareGroup, testStatusString, tareStatistics.StandardDeviation);
                description += string.Format("TA{0:D2}{1}RE\t{2:F" + (testData.Settings.RelativeErrorDP + 3) + "}\r\n", tareGroup, testStatusString, tareStatistics.RelativeError);

                // USP Accuracy has to be divided by 100!!
                description += string.Format("TA{0:D2}{1}US\t{2:F5}\r\n", tareGroup, testStatusString, tareStatistics.RelativeError / 100.0);

                // The US line above is RelativeError divided by 100 with 5 decimals, so 0.12
                // becomes 0.00120. RER is the rounded USP accuracy with RelativeErrorDP decimals.
                // MWC is the calculated minimum weight for the configured relative error.
                description += string.Format("TA{0:D2}{1}RER\t{2:F" + testData.Settings.RelativeErrorDP + "}\r\n", tareGroup, testStatusString, tareStatistics.GetUSPAccuracyRounded());
                description += string.Format("TA{0:D2}{1}MWC\t{2:F" + testData.DecimalPlaces + "}\r\n", tareGroup, testStatusString,
                    tareStatistics.GetCalcMinWeight(testData.Settings.RelativeError));
                // TS is VATPD for a passed test and VATFD otherwise. Observation, action taken and
                // remarks follow as free text with no formatting.
                description += string.Format("TA{0:D2}{1}TS\tVAT{2}\r\n", tareGroup, testStatusString, (testData.TestStatus == USP41TestStatus.Passed ? "PD" : "FD"));
                description += string.Format("TA{0:D2}{1}FD\t{2}\r\n", tareGroup, testStatusString, testData.Observation);
                description += string.Format("TA{0:D2}{1}AT\t{2}\r\n", tareGroup, testStatusString, testData.ActionTaken);
                description += string.Format("TA{0:D2}{1}RM\t{2}\r\n", tareGroup, testStatusString, testData.Remarks);
                fileStream.Write(uTF8Encoding.GetBytes(description), 0, uTF8Encoding.GetByteCount(description));
            }

            if (xmlMode)
            {
                // The XML statistics follow the same decimal rules as the text lines. USPAccuracy,
                // however, comes from GetUSPFactor rather than from dividing by 100.
                InsertToXML("Minimum", string.Format("{0:F" + testData.DecimalPlaces + "}", tareStatistics.Min), testNode);
                InsertToXML("Maximum", string.Format("{0:F" + testData.DecimalPlaces + "}", tareStatistics.Max), testNode);
                InsertToXML("Mean", string.Format("{0:F" + (testData.DecimalPlaces + 1) + "}", tareStatistics.Mean), testNode);
                InsertToXML("StandardDeviation", string.Format("{0:F" + (testData.DecimalPlaces + 1) + "}", tareStatistics.StandardDeviation), testNode);
                InsertToXML("RelativeError", string.Format("{0:F" + (testData.Settings.RelativeErrorDP + 3) + "}", tareStatistics.RelativeError), testNode);

                InsertToXML("USPAccuracy", string.Format("{0:F5}", tareStatistics.GetUSPFactor()), testNode);
                InsertToXML("CalculatedMinWeight", string.Format("{0:F" + testData.DecimalPlaces + "}", tareStatistics.GetCalcMinWeight(testData.Settings.RelativeError)), testNode);
                InsertToXML("TestStatus", testData.TestStatus == USP41TestStatus.Passed ? "Yes" : "No", testNode);
                // DeviationLessThan4d and RoundingErrorPoint4d are read from the statistics object
                // after its inputs were set above.
                InsertToXML("DeviationLessThan4d", tareStatistics.DeviationLessThan4D ? "Yes" : "No", testNode);
                InsertToXML("RoundingErrorPoint4d", tareStatistics.Point4dOfBalance.FloatingPointToString(), testNode);
                InsertToXML("Observation", testData.Observation, testNode);
                InsertToXML("ActionTaken", testData.ActionTaken, testNode);
                InsertToXML("Remarks", testData.Remarks, testNode);
            }

        }

        /// <summary>
        /// Writes the tests of one status in text mode, taking tare groups 0, 1 and 2 in turn.
        /// Tests in any other tare group are not written here.
        /// </summary>
        private void WritePassedFailedTest(FileStream fileStream, USP41TestStatus testStatus)
        {
            // Now do the same for passed and failed tests
            int i, j, counter;

            for (i = 0; i < 3; i++)
            {
                // counter restarts for each tare group, so failed tests are numbered FD01, FD02
                // and so on within each group. Passed tests ignore the counter.
                counter = 1;

                // Latest test goes first, hence the reverse loop
                for (j = testDataCollection.Count - 1; j >= 0; j--)
                {
                    if (testDataCollection.ListOfTestData[j].TestStatus == testStatus && (int)testDataCollection.ListOfTestData[j].TareGroup == i)
                    {
                        WriteTestData(fileStream, testDataCollection.ListOfTestData[j], counter++, false);
                    }
                }
            }

        }

        /// <summary>
        /// Adds every test to the XML tests element in collection order, whatever its status. The
        /// running number has no effect in XML mode.
        /// </summary>
        private void WriteAllTests(FileStream fileStream)
        {
            int j = 0;
            for (int i = 0; i < testDataCollection.Count; i++)
            {
                WriteTestData(fileStream, testDataCollection.ListOfTestData[i], j++, true);
            }
        }

        /// <summary>
        /// Writes one balance setting. In text mode (root null) the line is the prefix, ST, a key,
        /// a tab and a value, for example STAZ, a tab, then VAON. In XML mode the value goes into a
        /// BalanceConfiguration element under root, created on first use, and the text line is
        /// built but not written.
        /// </summary>
        private void WriteSetting(FileStream fileStream, USP41MinWeighSettings settings, string prefixString, BalanceSettings balanceSetting, XmlNode root)
        {
            string descriptionString = prefixString + "ST";
            int i = 0;
            string tempString = string.Empty;

            bool xmlMode = (root != null);


            XmlNode balanceNode;
            if (xmlMode)
            {
                balanceNode = root.SelectSingleNode("BalanceConfiguration");
                if (balanceNode == null)
                {
                    balanceNode = theXmlDoc.CreateNode(XmlNodeType.Element, "BalanceConfiguration", string.Empty);
                    root.AppendChild(balanceNode);
                }
                // Use the balance configuration node from now on
                root = balanceNode;
            }

            switch (balanceSetting)
            {
                case BalanceSettings.BalanceUnit:
                    // Unit is written through its ToString in both outputs.
                    descriptionString += "UT\t" + settings.Unit.ToString();
                    if (xmlMode) InsertToXML("BalanceUnit", settings.Unit.ToString(), root);
                    break;

                case BalanceSettings.WeighingMode:
                    // The code table and the XML names are indexed by the same WeighingMode value,
                    // so 1 gives VADO and Dosing. There is no range check in this case.
                    descriptionString += "WM\tVA" + weighingModes[settings.WeighingMode];
                    if (xmlMode)
                    {
                        string[] values = { "Universal", "Dosing", "Sensor", "Check", "Dynamic", "N/A" };
                        InsertToXML("WeighingMode", values[settings.WeighingMode], root);
                    }
                    break;

                case BalanceSettings.Environment:
                    // The offset is always 0 here, so Environment indexes both tables directly,
                    // and 2 gives VASTD and Standard. The XML entry is skipped if the value is
                    // outside its table.
                    i = 0;
                    descriptionString += "EV\tVA" + environments[settings.Environment + i];

                    // Xml output
                    if (xmlMode)
                    {
                        string[] values = { "VeryStable", "Stable", "Standard", "Unstable", "VeryUnstable", "N/A" };
                        if ((settings.Environment + i) >= 0 && (settings.Environment + i) < values.Length)
                        {
                            InsertToXML("Environment", values[settings.Environment + i], root);
                        }
                    }
                    break;

                case BalanceSettings.ValueRelease:
                    // ValueRelease 3 gives VARA in the text file and Reliable in the XML. The XML
                    // entry is skipped if the value is outside its table.
                    descriptionString += ("VR\tVA" + valueReleases[settings.ValueRelease]);

                    if (xmlMode)
                    {
                        string[] values = { "VeryFast", "Fast", "Reliable+Fast", "Reliable", "VeryReliable", "N/A" };

                        if (settings.ValueRelease >= 0 && settings.ValueRelease < values.Length)
                        {
                            InsertToXML("ValueRelease", values[settings.ValueRelease], root);
                        }
                    }
                    break;

                case BalanceSettings.AutoZero:
                    // 0 means off, 1 means on, and any other value means not applied, in both
                    // outputs.
                    descriptionString += "AZ\tVA";
                    if (settings.AutoZero == 0)
                        descriptionString += "OF";
                    else if (settings.AutoZero == 1)
                        descriptionString += "ON";
                    else
                        descriptionString += "NOAP";

                    if (xmlMode)
                    {
                        InsertToXML("AutoZero", settings.AutoZero == 0 ? "Off" : (settings.AutoZero == 1 ? "On" : "NotApplied"), root);
                    }

                    break;

                case BalanceSettings.InnerDraftShield:
                    // Any non-zero value counts as a fitted inner draft shield.
                    descriptionString += "DS\tVA";
                    if (settings.InnerDraftShield == 0)
                        descriptionString += "NO";
                    else
                        descriptionString += "YS";

                    if (xmlMode)
                    {
                        InsertToXML("InnerDraftShield", settings.InnerDraftShield == 0 ? "No" : "Yes", root);
                    }
                    break;

                case BalanceSettings.ShelfDraftShield:
                    {
                        descriptionString += "SS\t";
                        if (settings.ShelfDraftShield == 0)
                            descriptionString += "VANO";
                        else
                            descriptionString += ((22.0f - (float)settings.ShelfDraftShield) * 0.5);

                        tempString = string.Empty;

                        if (xmlMode)
                        {
                            string[] values = { "No", "10.5", "10.0", "9.5", "9.0", "8.5", "8.0", "7.5", "7.0", "6.5", "6.0", "5.5", "5.0", "4.5", "4.0", 
                                  "3.5", "3.0", "2.5", "2.0", "1.5", "1.0", "0.5", "0.0"};
                            InsertToXML("ShelfDraftShield", values[settings.ShelfDraftShield], root);
                        }
                    }
                    break;

                case BalanceSettings.Readability:
                    // Readability always writes a fixed 1d, whatever the settings hold.
                    descriptionString += "RD\t1d";

                    if (xmlMode)
                    {
                        InsertToXML("Readability", "1d", root);
                    }
                    break;

                case BalanceSettings.Notes:

                    // Notes has only an XML form. In text mode the line holds just the prefix and
                    // ST.
                    if (xmlMode)
                    {
                        InsertToXML("Notes", settings.Notes, root);
                    }
                    break;

                case BalanceSettings.WeighingProcess:
                    // For the AB-S/PB-S family the Off value moves one place along both tables, to
                    // the next code and name. The XML range check still uses the unshifted value.
                    if (settings.BalanceFamily == (int)USP41BalanceFamily.ABdashS_PBdashS && settings.WeighingProcess == (int)USP41WeighingProcess.Off)
                    {
                        i = 1;
                    }
                    else
                    {
                        i = 0;
                    }
                    descriptionString += "PA\tVA" + weighingProcessCodes[settings.WeighingProcess + i];

                    if (xmlMode)
                    {
                        string[] values = { "Big", "Medium", "Small", "Off", "NotApplied" };

                        if (settings.WeighingProcess >= 0 && settings.WeighingProcess < values.Length)
                        {
                            InsertToXML("WeighingProcess", values[settings.WeighingProcess + i], root);
                        }
                    }
                    break;

                case BalanceSettings.VibrationAdapter:
                    // The vibration adapter shares the weighing-process code table. Its XML names
                    // cover only values 0 to 2, so 1 gives VAMED and Medium.
                    descriptionString += "VA\tVA" + weighingProcessCodes[settings.VibrationAdapter];

                    if (xmlMode)
                    {
                        string[] values = { "Big", "Medium", "Small" };

                        if (settings.VibrationAdapter >= 0 && settings.VibrationAdapter < values.Length)
                        {
                            InsertToXML("VibrationAdapter", values[settings.VibrationAdapter], root);
                        }
                    }
                    break;

                case BalanceSettings.ASD:
                    // If the selected was off, then set it to on by default, because off is not anymore supported
                    i = settings.ASD;
                    // For AJ/PJ and AM/PM the stored value is raised by one, so a stored 0 prints
                    // 1 instead of VAOF. For other families, 0 prints VAOF and any other value
                    // prints the number itself. The XML always receives the number.
                    if (settings.BalanceFamily == (int)USP41BalanceFamily.AJ_PJ || settings.BalanceFamily == (int)USP41BalanceFamily.AM_PM)
                    {
                        i++;
                    }
                    descriptionString += "AD\t";
                    if (i == 0)
                        descriptionString += "VAOF";
                    else
                        descriptionString += i;

                    if (xmlMode)
                    {
                        tempString = i.ToString();
                        InsertToXML("ASD", tempString, root);
                    }
                    break;

                case BalanceSettings.FineReadability:
                    // The text key is RAF. Table index 0 writes VANAV in the text file and
                    // NotAvailable in the XML.
                    descriptionString += "RAF\t" + readabilityFine[settings.ReadabilityFine];

                    if (xmlMode)
                    {
                        string[] values = { "NotAvailable", "1dF", "2dF", "5dF", "10dF" };

                        if (settings.ReadabilityFine >= 0 && settings.ReadabilityFine < values.Length)
                        {
                            InsertToXML("FineReadability", values[settings.ReadabilityFine], root);
                        }
                    }
                    break;

                case BalanceSettings.IntegrationTime:
                    // Both outputs write the stored integration time plus one, so 0 becomes 1.
                    descriptionString += "IT\t" + (settings.IntegrationTime + 1);

                    if (xmlMode)
                    {
                        InsertToXML("IntegrationTime", (settings.IntegrationTime + 1).ToString(), root);
                    }
                    break;

                case BalanceSettings.Range:
                    // A Range of 0 never gets the offset, so it stays VANAV in every family. The
                    // XML replaces the three VA codes with words and keeps numeric entries such as
                    // 30 unchanged.
                    i = 0;
                    if (settings.Range > 0)
                    {
                        if (settings.BalanceFamily == (int)USP41BalanceFamily.AG_PGdashS)
                            i = 4;
                        else
                            i = 0;
                    }
                    descriptionString += "RG\t" + range[settings.Range + i];

                    if (xmlMode)
                    {
                        tempString = range[settings.Range + i];
                        switch (tempString)
                        {
                            case "VANAV": tempString = "Not available"; break;
                            case "VANOR": tempString = "Normal"; break;
                            case "VAFI": tempString = "Fine"; break;
                        }

                        InsertToXML("Range", tempString, root);
                    }
                    break;

                case BalanceSettings.ReadabilityD:
                    // AX, XS/XP Analytical and XS/XP Precision get a fixed RD line of 1d. All
                    // other families get a RAD line from readabilityD, so index 3 gives 1.
                    if (settings.BalanceFamily == (int)USP41BalanceFamily.AX_SWVersionTwoPointZeroHigher || settings.BalanceFamily == (int)USP41BalanceFamily.XS_XP_Analytical ||
                        settings.BalanceFamily == (int)USP41BalanceFamily.XS_XP_Precision)
                    {
                        descriptionString += "RD\t1d";

                        if (xmlMode)
                        {
                            InsertToXML("ReadabilityD", "1d", root);
                        }
                    }
                    else
                    {
                        descriptionString += "RAD\t" + readabilityD[settings.ReadabilityD];
                        if (xmlMode)
                        {
                            InsertToXML("ReadabilityD", readabilityD[settings.ReadabilityD], root);
                        }
                    }
                    break;

                case BalanceSettings.DeltaDisplayDD:
                    descriptionString += "DD\tVA";

                    // Here 0 means on, the reverse of AutoZero; any other value means off.
                    if (settings.DeltaDisplayDD == 0)
                        descriptionString += "ON";
                    else
                        descriptionString += "OF";
                    if (xmlMode)
                    {
                        InsertToXML("DeltaDisplayDD", settings.DeltaDisplayDD == 0 ? "On" : "Off", root);
                    }
                    break;
                case BalanceSettings.Doorway:
                    descriptionString += "DW\t";

                    // Values 0 to 3 become 25% steps, so 2 gives 75%. Anything above 3 writes
                    // VANAV in the text file, and a value of 4 writes NotApplicable in the XML.
                    if (settings.DoorWay > 3)
                        descriptionString += "VANAV";
                    else
                        descriptionString += ((settings.DoorWay + 1) * 25) + "%";

                    if (xmlMode)
                    {
                        string[] values = { "25%", "50%", "75%", "100%", "NotApplicable" };

                        if (settings.DoorWay >= 0 && settings.DoorWay < values.Length)
                        {
                            InsertToXML("Doorway", values[settings.DoorWay], root);
                        }
                    }
                    break;

                case BalanceSettings.ScalesPan:
                    // 0 means the grid pan, and any other value the solid pan.
                    descriptionString += "SP\tVA" + (settings.ScalesPan == 0 ? "GP" : "SP");

                    if (xmlMode)
                    {
                        string[] values = { "GridPan", "SolidPan" };

                        if (settings.ScalesPan >= 0 && settings.ScalesPan < values.Length)
                        {
                            InsertToXML("ScalesPan", values[settings.ScalesPan], root);
                        }

                    }
                    break;

                case BalanceSettings.Repeatability:
                    if (settings.BalanceFamily == 8) // XS/XP Analytical
                    {
                        i = 4;
                    }

                    // For family index 8, a stored 3 becomes 7, is remapped to 2, and writes
                    // VABEST and Best. A stored 4 becomes 8, is remapped to 7, and writes VAOF and
                    // Off. For other families the stored value is used as is, unless it equals 7
                    // or 8.
                    int repeatabilityIndex = settings.Repeatability + i;

                    // MT-9848: Repeatability "Excellent" Xml Data has to be "OF" as well like in the DSM code.
                    // See the DSM code for setting the Repeatability
                    //      ServiceVisitReportUtilities.SetParameterTextForPrn
                    // and
                    //   ServiceVisitReportUtilities.SetRepeatbilityValues
                    if (repeatabilityIndex == 8)
                    {
                        repeatabilityIndex = 7;
                    }
                    else if (repeatabilityIndex == 7)
                    {
                        repeatabilityIndex = 2;
                    }

                    descriptionString += "RA\tVA" + repeatability[repeatabilityIndex];

                    if (xmlMode)
                    {
                        string[] values = { "Good", "Better", "Best", "Normal", "Standard", "Good", "Excellent", "Off" };
                        tempString = values[repeatabilityIndex];

                        InsertToXML("Repeatability", tempString, root);
                    }

                    break;

            }
            // Every text line ends in CRLF, matching the rest of the data file.
            descriptionString += "\r\n";

            if (!xmlMode)
            {
                UTF8Encoding uTF8Encoding = new UTF8Encoding(true);
                fileStream.Write(uTF8Encoding.GetBytes(descriptionString), 0, uTF8Encoding.GetByteCount(descriptionString));
            }
        }


        /// <summary>
        /// Reads the embedded MinWeigh.xsd and returns, in schema order, the names of the elements
        /// declared under minweighdata/tests/Test/BalanceConfiguration. If opening the resource
        /// throws, the message is logged and null is returned. The resource is read again on every
        /// call.
        /// </summary>
        private List<string> LoadXMLSchemaDefinition()
        {
            Stream stream = null;

            string resourceString;
            try
            {
                resourceString = "LARSII.Resources.MinWeigh.xsd";

                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                stream = thisExe.GetManifestResourceStream(resourceString);
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance.LogError(ex.Message);
                return null;
            }

            List<string> xmlSerializeMembers = new List<string>();

            XmlDocument doc = new XmlDocument();
            doc.Load(stream);

            XmlNamespaceManager namespaceMgr = new XmlNamespaceManager(doc.NameTable);
            namespaceMgr.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");

            // Each step goes down one level through complexType/sequence, so this chain must match
            // the schema's nesting exactly.
            XmlNode root = doc.SelectSingleNode("xs:schema", namespaceMgr);
            root = root.SelectSingleNode("xs:element[@name='minweighdata']", namespaceMgr);
            root = root.SelectSingleNode("xs:complexType/xs:sequence/xs:element[@name='tests']", namespaceMgr);
            root = root.SelectSingleNode("xs:complexType/xs:sequence/xs:element[@name='Test']", namespaceMgr);
            root = root.SelectSingleNode("xs:complexType/xs:sequence/xs:element[@name='BalanceConfiguration']", namespaceMgr);

            XmlNodeList nodeList = root.SelectNodes("xs:complexType/xs:sequence/xs:element", namespaceMgr);
            foreach (XmlNode node in nodeList)
            {
                xmlSerializeMembers.Add(node.Attributes["name"].Value);
            }

            return xmlSerializeMembers;
        }

        /// <summary>
        /// Writes each setting of the balance's family in the order the XSD lists the
        /// BalanceConfiguration elements. A setting is written only when its enum name equals one
        /// of those element names, so settings that the schema does not list are left out of both
        /// outputs. The same member order is used in text and XML mode.
        /// </summary>
        private void WriteSettings(FileStream fileStream, USP41MinWeighSettings settings, string prefixSring, XmlNode root)
        {
            // Each familySet entry shown is a BalanceSettings array, so this check passes for any
            // family index within the array.
            if (familySet[settings.BalanceFamily].GetType().Equals(typeof(BalanceSettings[])))
            {

                List<string> xmlSerializeMembers = LoadXMLSchemaDefinition();

                BalanceSettings[] balanceSetting = (BalanceSettings[])(familySet[settings.BalanceFamily]);

                // process the data units based on the XmlSchema order
                foreach (string member in xmlSerializeMembers)
                {
                    foreach (BalanceSettings item in balanceSetting)
                    {
                        if (item.ToString() == member)
                        {
                            WriteSetting(fileStream, settings, prefixSring, item, root);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Launch the LARS_Integration.exe file for creation of MinWeigh report; return false if LPBM file not found
        /// </summary>
        /// <returns></returns>
        public bool LaunchLPBM()
        {
            // Starts LARS_Integration.exe with the data file path and its CRC32. The program is
            // found through the registry Path value under HKEY_LOCAL_MACHINE. If it is missing,
            // the user can pick it with a file dialog or cancel. The method returns whether a
            // program path was found, and errors from Process.Start are not caught here.
            bool lpbmFound = false;

            // Get the full path and file name of the data file to be passed to LPBM for generating QSM report
            string dataFilepath = GetMinWeighDataPath();

            // Calculate the exact checksum
            uint checksum = 0;
            string filechecksum = string.Empty;

            // The checksum is formatted as eight uppercase hex digits, so 255 gives 000000FF. If
            // CalculateFileCRC32 returns anything but 0, the checksum argument is left empty.
            if (CRC32.CalculateFileCRC32(dataFilepath, ref checksum) == 0)
            {
                filechecksum = checksum.ToString("X8");
            }

            // Get the installation path for LPBM
            string lpbmPath = (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\SYNEREX ALNOLOR\\LPBM", "Path", null);
            if (lpbmPath != null)
            {
                lpbmPath += "\\LARS_Integration.exe";

                // Check whether the LPBM file exists
                if (File.Exists(lpbmPath))
                {
                    lpbmFound = true;
                }
            }

            if (!lpbmFound)
            {
                // LPBM not installed, display a warning message
                if (XtraMessageBox.Show(this,
                    LanguageHelper.GetCaption("ID_MSG_LPBMNOTFOUND"),
                    LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    OpenFileDialog fileDialog = new OpenFileDialog();
                    fileDialog.InitialDirectory = Application.StartupPath;
                    fileDialog.Title = "Locate - LPBM (LARS_Integration.exe)";
                    fileDialog.Filter = "LPBM (LARS_Integration.exe)|*.exe|All files (*.*)|*.*||";
                    fileDialog.RestoreDirectory = true;

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        lpbmPath = fileDialog.FileName;
                        lpbmFound = true;
                    }
                }
            }

            if (lpbmFound)
            {
                // Launch the report form
                Process certificateForm = new Process();
                certificateForm.StartInfo.FileName = lpbmPath;
                // The working directory is everything before the last backslash in the program
                // path.
                certificateForm.StartInfo.WorkingDirectory = lpbmPath.Substring(0, lpbmPath.LastIndexOf("\\"));

                // Specify the arguments
                certificateForm.StartInfo.Arguments = "\"" + dataFilepath + "\" " + filechecksum;

                // The arguments put the data path in quotes, because it contains the space in Lars
                // II, followed by the checksum.
                certificateForm.Start();
            }

            return lpbmFound;
        }

        /// <summary>
        /// Register the MinWeigh XML file with DSM
        /// </summary>
        private bool CreateWithDSM()
        {
            // The serial is taken from the balance serial, then the bridge serial, then the
            // terminal serial, and stays empty if none is set.
            string serial = string.Empty;
            if (!string.IsNullOrEmpty(settings.Serial))
            {
                serial = settings.Serial;
            }
            else if (!string.IsNullOrEmpty(settings.BridgeSerial))
            {
                serial = settings.BridgeSerial;
            }
            else if (!string.IsNullOrEmpty(settings.TerminalSerial))
            {
                serial = settings.TerminalSerial;
            }

            try
            {
                // Uploads the file named in xmlFileName, so CreateMinWeighTextFile must have run
                // before this. MinWeigh tests are filed as LARSMW and every other test type as
                // LARSUSP. Any exception is shown to the user, logged with its stack trace and
                // turned into a false result.
                bool result = DsmService.Instance.ArmClient.AddServiceFile(serial,
                    settings.Device.CustomerId,
                    DsmService.Instance.ArmClient.GetServiceDocumentType(settings.TestType == (int)USP41TestType.MinWeigh ?
                    "LARSMW" : "LARSUSP"),
                    xmlFileName, PRIRONOR.Lars.Core.ArmService.ServiceTools.LARS, settings.Balance);

                return result;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, LanguageHelper.LarsII,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                ErrorLogger.Instance.LogError(ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return false;
        }

        public void SetSettings(USP41MinWeighSettings settings)
        {
        }

        public void SetTestDataCollection(USP41TestDataCollection testDataCollection)
        {
        }

        /// <summary>
        /// Generate certificate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CertificateButton_Click(object sender, EventArgs e)
        {
            // Settings are read again from the online result at click time, so changes made to
            // that result after construction are included.
            if (online)
            {
                this.settings = this.onlineTestResult.MinWeighSettings;
            }

            string serial = string.Empty;

            if (!string.IsNullOrEmpty(settings.Serial))
            {
                serial = settings.Serial;
            }

            else if (!string.IsNullOrEmpty(settings.BridgeSerial))
            {
                serial = settings.BridgeSerial;
            }
            else if (!string.IsNullOrEmpty(settings.TerminalSerial))
            {
                serial = settings.TerminalSerial;
            }

            // Remarks and both dates are copied from the editors into the certificate. The
            // Specified flags are set alongside, so the two dates count as present.
            uspCertificate.Remarks = this.mTSRemarksEntry.Text;
            uspCertificate.CalibrationDate = this.dateEditTestDate.DateTime;
            uspCertificate.CalibrationDateSpecified = true;
            uspCertificate.NextCalibrationDate = this.dateEditExpiryDate.DateTime;
            uspCertificate.NextCalibrationDateSpecified = true;

            // The certificate file goes into the same ServiceReport\MinWeigh folder as the
            // MinWeigh XML and uses the same GetSuggestedFileName scheme.
            String certificateDataFilepath = Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", "MinWeigh");
            Directory.CreateDirectory(certificateDataFilepath);
            certificateDataFilepath += Path.DirectorySeparatorChar + GetSuggestedFileName() + ".xml";

            // Write out the certificate data
            uspCertificate.CreateXmlFile(certificateDataFilepath);

            try
            {
                // The file is registered as USPL. On failure the error is logged, the message
                // shows the local file path, and the method returns before the reset, leaving the
                // button enabled for another try.
                DsmService.Instance.ArmClient.AddServiceFile(serial,
                    settings.Device.CustomerId,
                    DsmService.Instance.ArmClient.GetServiceDocumentType("USPL"),
                    certificateDataFilepath, PRIRONOR.Lars.Core.ArmService.ServiceTools.LARS, settings.Balance);
            }
            catch (Exception theException)
            {
                ErrorLogger.Instance.LogError(theException.Message + Environment.NewLine + theException.StackTrace);

                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_FAILEDTOREGCERTTODSM") +
                    "\n" + LanguageHelper.GetCaption("ID_MSG_CHECKTECHRIGHTSUSP41") + "\n\n" + 
                    LanguageHelper.GetCaption("ID_MSG_CERTIFICATEGENERATEDIN") +
                    "\n'" + certificateDataFilepath + "'",
                    LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_CERTSENTTODSM"),
                LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // After a successful upload the certificate data is cleared and the button disabled.
            // settings is also marked so that Start keeps the button disabled, and
            // CertificateOfflineClosed then reports an Ok close.
            uspCertificate.Reset();
            this.simpleButtonCertificate.Enabled = false;
            settings.USP41CertificateCreated = true;

            this.CertificateOfflineClosed(this, new ModuleClosedEventArgs(ModuleCloseMethod.Ok));
        }


        /// <summary>
        /// Raised from the certificate button handler only after the certificate was registered.
        /// </summary>
        public event ModuleClosedNotification CertificateOfflineClosed;

        /// <summary>
        /// With useArm true, the MinWeigh XML is registered through CreateWithDSM and a message
        /// confirms success. If an exception occurred, CreateWithDSM has already shown it; a false
        /// result with no exception shows nothing.
        /// </summary>
        public void GenerateCertificate()
        {
            bool useArm = true;

            if (useArm)
            {
                if (CreateWithDSM())
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_CERTSENTTODSM"),
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                LaunchLPBM();
            }
        }

        /// <summary>
        /// Takes the language from the last two characters of the checked radio button's name, so a
        /// name ending in DE gives DE. GetType().Equals matches only an exact RadioButton, and the
        /// unchecked event of the old button is ignored, so only the newly selected one counts.
        /// </summary>
        void LanguageSelectionChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Equals(typeof(RadioButton)))
            {
                RadioButton radioButton = (RadioButton)sender;

                if (radioButton.Checked)
                {
                    language = radioButton.Name.Substring(radioButton.Name.Length - 2);
                }
            }
        }

        /// <summary>
        /// Parses the last character of the checked radio button's name, so the names must end in a
        /// digit, and a name ending in 5 gives 5. A non-digit makes int.Parse throw
        /// FormatException.
        /// </summary>
        void WeightItemsChanged(object sender, EventArgs e)
        {
            if (sender.GetType().Equals(typeof(RadioButton)))
            {
                RadioButton radioButton = (RadioButton)sender;

                if (radioButton.Checked)
                {
                    numberOfWeightItems = int.Parse(radioButton.Name.Substring(radioButton.Name.Length - 1));
                }
            }
        }

        /// <summary>
        /// Offline settings always enable the button. Online settings enable it only when
        /// TestAreComplete reports that every required test passed.
        /// </summary>
        void TestDataCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // If the balance is in online mode, then make sure all tests were complete
            this.simpleButtonCertificate.Enabled = this.settings.OnlineMode ? TestAreComplete() : true;
        }


        /// <summary>
        /// Builds USPL, then the first non-empty serial (balance, bridge, terminal), an underscore,
        /// the balance type, an underscore, the date as two-digit day, two-digit month and
        /// four-digit year, an underscore, and the time as two-digit hour, minute and second, so
        /// 14:07:09 becomes 140709. The result is passed through Utilities.ConvertToSafeFileName.
        /// </summary>
        private string GetSuggestedFileName()
        {
            string suggestedFileName = "USPL";

            if (!string.IsNullOrEmpty(settings.Serial))
            {
                suggestedFileName += settings.Serial;
            }
            else if (!string.IsNullOrEmpty(settings.BridgeSerial))
            {
                suggestedFileName += settings.BridgeSerial;
            }
            else if (!string.IsNullOrEmpty(settings.TerminalSerial))
            {
                suggestedFileName += settings.TerminalSerial;
            }

            suggestedFileName += "_" + settings.Balance;

            suggestedFileName += "_" + System.DateTime.Now.Day.ToString("D2") +
                System.DateTime.Now.Month.ToString("D2") +
                System.DateTime.Now.Year.ToString();

            suggestedFileName += "_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2");

            return Utilities.ConvertToSafeFileName(suggestedFileName);
        }

        /// <summary>
        /// The repeatability tests that must pass depend on NumberOfTares: index 0 when it is 0,
        /// indexes 0 and 1 when it is 1, and indexes 0 to 2 when it is 2. For any other value, no
        /// repeatability entry is checked. After that, eccentricity must pass when enabled, and
        /// linearity must pass when enabled, or sensitivity when it is not.
        /// </summary>
        private bool TestAreComplete()
        {
            bool testCompleted = true;
            int numberOfTares = settings.NumberOfTares;

            if (numberOfTares == 0)
            {
                if (settings.RepeatabilityTestStatus[0] != USP41AccuracyTestStatus.Passed) testCompleted = false;
            }
            else if (numberOfTares == 1)
            {
                if (settings.RepeatabilityTestStatus[0] != USP41AccuracyTestStatus.Passed ||
                    settings.RepeatabilityTestStatus[1] != USP41AccuracyTestStatus.Passed) testCompleted = false;
            }
            else if (numberOfTares == 2)
            {
                if (settings.RepeatabilityTestStatus[0] != USP41AccuracyTestStatus.Passed ||
                    settings.RepeatabilityTestStatus[1] != USP41AccuracyTestStatus.Passed ||
                    settings.RepeatabilityTestStatus[2] != USP41AccuracyTestStatus.Passed) testCompleted = false;
            }

            if (testCompleted)
            {
                if ((settings.DoEccentricity && settings.EccentricityTestStatus != USP41AccuracyTestStatus.Passed) ||
                    (settings.DoLinearity && settings.LinearityTestStatus != USP41AccuracyTestStatus.Passed) ||
                    (!settings.DoLinearity && settings.SensitivityTestStatus != USP41AccuracyTestStatus.Passed))
                {
                    testCompleted = false;
                }
            }

            if (!testCompleted)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The button starts disabled and stays that way once a certificate was created for these
        /// settings. Otherwise it is enabled when the certificate holds at least one as-found or
        /// as-left repeatability test. A null Repeatability or a null array counts as no tests.
        /// </summary>
        public void Start()
        {
            this.simpleButtonCertificate.Enabled = false;

            if (settings.USP41CertificateCreated) return;

            if (uspCertificate.Repeatability != null)
            {
                if (uspCertificate.Repeatability.RepeatabilityAsFoundTests != null)
                {
                    if (uspCertificate.Repeatability.RepeatabilityAsFoundTests.Length > 0)
                    {
                        simpleButtonCertificate.Enabled = true;
                    }
                }

                if (uspCertificate.Repeatability.RepeatabilityAsLeftTests != null)
                {
                    if (uspCertificate.Repeatability.RepeatabilityAsLeftTests.Length > 0)
                    {
                        simpleButtonCertificate.Enabled = true;
                    }
                }
            }
        }

        public void End()
        {
        }

        /// <summary>
        /// Disposes the designer components when disposing is true. The base class then disposes
        /// the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a scrollable panel, docked to fill, holds the button, a status label,
        /// two date editors with labels and a remarks memo limited to 1000 characters. Only the
        /// button's Click event is wired here, to CertificateButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraScrollableControlCertificate = new DevExpress.XtraEditors.XtraScrollableControl();
            this.mTSRemarksEntry = new DevExpress.XtraEditors.MemoEdit();
            this.mTSRemarks = new DevExpress.XtraEditors.LabelControl();
            this.dateEditExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.dateEditTestDate = new DevExpress.XtraEditors.DateEdit();
            this.mTSExpiryDateUSP41 = new DevExpress.XtraEditors.LabelControl();
            this.mTSTestDateUSP41 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCertificate = new DevExpress.XtraEditors.SimpleButton();
            this.tcInfo = new DevExpress.XtraEditors.LabelControl();
            this.xtraScrollableControlCertificate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTSRemarksEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTestDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTestDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraScrollableControlCertificate
            // 
            this.xtraScrollableControlCertificate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControlCertificate.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControlCertificate.AutoScrollMinSize = new System.Drawing.Size(309, 316);
            this.xtraScrollableControlCertificate.Controls.Add(this.mTSRemarksEntry);
            this.xtraScrollableControlCertificate.Controls.Add(this.mTSRemarks);
            this.xtraScrollableControlCertificate.Controls.Add(this.dateEditExpiryDate);
            this.xtraScrollableControlCertificate.Controls.Add(this.dateEditTestDate);
            this.xtraScrollableControlCertificate.Controls.Add(this.mTSExpiryDateUSP41);
            this.xtraScrollableControlCertificate.Controls.Add(this.mTSTestDateUSP41);
            this.xtraScrollableControlCertificate.Controls.Add(this.simpleButtonCertificate);
            this.xtraScrollableControlCertificate.Controls.Add(this.tcInfo);
            this.xtraScrollableControlCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControlCertificate.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControlCertificate.Name = "xtraScrollableControlCertificate";
            this.xtraScrollableControlCertificate.Size = new System.Drawing.Size(364, 334);
            this.xtraScrollableControlCertificate.TabIndex = 1;
            // 
            // mTSRemarksEntry
            // 
            this.mTSRemarksEntry.Location = new System.Drawing.Point(19, 210);
            this.mTSRemarksEntry.Name = "mTSRemarksEntry";
            this.mTSRemarksEntry.Properties.MaxLength = 1000;
            this.mTSRemarksEntry.Size = new System.Drawing.Size(262, 126);
            this.mTSRemarksEntry.TabIndex = 24;
            // 
            // mTSRemarks
            // 
            this.mTSRemarks.Location = new System.Drawing.Point(19, 190);
            this.mTSRemarks.Name = "mTSRemarks";
            this.mTSRemarks.Size = new System.Drawing.Size(41, 13);
            this.mTSRemarks.TabIndex = 23;
            this.mTSRemarks.Text = "Remarks";
            // 
            // dateEditExpiryDate
            // 
            this.dateEditExpiryDate.EditValue = null;
            this.dateEditExpiryDate.Location = new System.Drawing.Point(175, 115);
            this.dateEditExpiryDate.Name = "dateEditExpiryDate";
            this.dateEditExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditExpiryDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditExpiryDate.Size = new System.Drawing.Size(100, 20);
            this.dateEditExpiryDate.TabIndex = 22;
            // 
            // dateEditTestDate
            // 
            this.dateEditTestDate.EditValue = null;
            this.dateEditTestDate.Location = new System.Drawing.Point(175, 88);
            this.dateEditTestDate.Name = "dateEditTestDate";
            this.dateEditTestDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTestDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditTestDate.Size = new System.Drawing.Size(100, 20);
            this.dateEditTestDate.TabIndex = 21;
            // 
            // mTSExpiryDateUSP41
            // 
            this.mTSExpiryDateUSP41.Location = new System.Drawing.Point(13, 118);
            this.mTSExpiryDateUSP41.Name = "mTSExpiryDateUSP41";
            this.mTSExpiryDateUSP41.Size = new System.Drawing.Size(109, 13);
            this.mTSExpiryDateUSP41.TabIndex = 20;
            this.mTSExpiryDateUSP41.Text = "Next Assessment Date";
            // 
            // mTSTestDateUSP41
            // 
            this.mTSTestDateUSP41.Location = new System.Drawing.Point(13, 91);
            this.mTSTestDateUSP41.Name = "mTSTestDateUSP41";
            this.mTSTestDateUSP41.Size = new System.Drawing.Size(83, 13);
            this.mTSTestDateUSP41.TabIndex = 19;
            this.mTSTestDateUSP41.Text = "Assessment Date";
            // 
            // simpleButtonCertificate
            // 
            this.simpleButtonCertificate.Location = new System.Drawing.Point(13, 15);
            this.simpleButtonCertificate.Name = "simpleButtonCertificate";
            this.simpleButtonCertificate.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonCertificate.TabIndex = 1;
            this.simpleButtonCertificate.Text = "Certificate";
            this.simpleButtonCertificate.Click += new System.EventHandler(this.CertificateButton_Click);
            // 
            // tcInfo
            // 
            this.tcInfo.Appearance.ForeColor = System.Drawing.Color.Green;
            this.tcInfo.Appearance.Options.UseForeColor = true;
            this.tcInfo.Location = new System.Drawing.Point(13, 44);
            this.tcInfo.Name = "tcInfo";
            this.tcInfo.Size = new System.Drawing.Size(88, 13);
            this.tcInfo.TabIndex = 0;
            this.tcInfo.Text = "Create certificate.";
            // 
            // USP41Certificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControlCertificate);
            this.Name = "USP41Certificate";
            this.Size = new System.Drawing.Size(364, 334);
            this.xtraScrollableControlCertificate.ResumeLayout(false);
            this.xtraScrollableControlCertificate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTSRemarksEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTestDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTestDate.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
