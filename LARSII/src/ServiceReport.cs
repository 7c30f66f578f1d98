/*
 * Builds a service report as one XML document held by a lazily created singleton. A mainreport
 * root holds numbered servicereport children. Each child opens with a version node and a filedate
 * node, and further report content goes under whichever report node is current. The constructor
 * loads the localized captions once and orders them into the static headers table:
 * GetIndexForBlockNumber maps a device data block to a position in that table, and GetHeaderText
 * reads the caption back. The document can be saved as UTF-8 XML and uploaded, reopened from a
 * file, or turned into HTML through the embedded ServiceReport.xslt and shown in the attached web
 * browser.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Resources;
using LARSII.Language;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.DSMTools;
using System.Reflection;
using PRIRONOR.ModernTimes;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.UtilitiesService;

namespace LARSII
{
    public partial class ServiceReport
    {
        #region SingletonImplementation
        /// <summary>
        /// Created at most once by Instance. The constructor is private, so every caller shares
        /// this one document and its state.
        /// </summary>
        private static ServiceReport instance;
        /// <summary>
        /// Lock object used only for the creation step in Instance.
        /// </summary>
        private static object syncLock = new object();

        private ServiceReport()
        {
            // The document and the XSLT are set up before the captions are read.
            // InitializeDocument reads none of the caption fields, so this order is safe to keep.
            InitializeDocument();

            // Each caption comes from LanguageHelper by its resource key. The fields hold the text
            // of the language that is active when the singleton is first created.
            cellData = LanguageHelper.GetCaption("IDS_CELLDATA");
            loadPrescaler = LanguageHelper.GetCaption("IDS_ADJLOADPRESCALER");
            tempPrescaler = LanguageHelper.GetCaption("IDS_ADJTEMPPRESCALER");
            fineAdjustment = LanguageHelper.GetCaption("IDS_ADJFINE");
            temperatureCompensationAdjustment = LanguageHelper.GetCaption("IDS_ADJTCSTATIC");
            additionalAdj1 = LanguageHelper.GetCaption("IDS_ADJADDITIONAL1");
            additionalAdj2 = LanguageHelper.GetCaption("IDS_ADJADDITIONAL2");
            fineLin = LanguageHelper.GetCaption("IDS_ADJFINELIN");
            standardCal = LanguageHelper.GetCaption("IDS_ADJSTANDARDCAL");
            cal = LanguageHelper.GetCaption("IDS_ADJCAL");
            prodCal = LanguageHelper.GetCaption("IDS_ADJPRODCAL");
            tkCompensation = LanguageHelper.GetCaption("IDS_TKCOMPON");
            linearization = LanguageHelper.GetCaption("IDS_LINON");
            fieldCalibration = LanguageHelper.GetCaption("IDS_FIELDCALON");
            temperatureCalibration = LanguageHelper.GetCaption("IDS_TEMPCALDATE");
            tempLin1 = LanguageHelper.GetCaption("IDS_TEMPLIN1");
            tempLin2 = LanguageHelper.GetCaption("IDS_TEMPLIN2");
            loadDriftComp = LanguageHelper.GetCaption("IDS_LOADDRIFTCOMP");
            fivePointLin = LanguageHelper.GetCaption("IDS_5POINTLIN");
            userCalibration = LanguageHelper.GetCaption("IDS_USERCAL");
            userLinearization = LanguageHelper.GetCaption("IDS_USERLIN");
            linearizationCorrectionForInternalLoad = LanguageHelper.GetCaption("IDS_LINCORRFORINTLOAD");
            prescalerandoffsetadjustment = LanguageHelper.GetCaption("IDS_PRESCALEROFFSETADJ");
            factorylinearization = LanguageHelper.GetCaption("IDS_FACTORYLIN");
            factorystandardcalibration = LanguageHelper.GetCaption("IDS_FACTORYSTDCAL");
            factorycalibration = LanguageHelper.GetCaption("IDS_FACTORYCAL");
            factoryzeroadjustment = LanguageHelper.GetCaption("IDS_FACTORYZEROADJ");
            customerlinearizationandcalibration = LanguageHelper.GetCaption("IDS_CUSTLINANDCAL");
            customerstandardcalibration = LanguageHelper.GetCaption("IDS_CUSTSTDCAL");
            customercalibration = LanguageHelper.GetCaption("IDS_CUSTCAL");
            customerzeroadjustment = LanguageHelper.GetCaption("IDS_CUSTZEROADJ");
            scaleproductionlinearization = LanguageHelper.GetCaption("IDS_SCALEPRODLIN");
            scaleproductioncalibration = LanguageHelper.GetCaption("IDS_SCALEPRODCAL");
            scaleproductionzeroadjustment = LanguageHelper.GetCaption("IDS_SCALEPRODZEROADJ");
            scaleplacementcalibration = LanguageHelper.GetCaption("IDS_SCALEPLACEMENTCAL");
            scaleplacementgeocalibration = LanguageHelper.GetCaption("IDS_SCALEPLACEMENTGEOCAL");
            scaleproductionhysteresis = LanguageHelper.GetCaption("IDS_SCALEPRODHYST");
            stabilityDetection = LanguageHelper.GetCaption("IDS_STABILITYDETECTION");
            mainFilterLin1 = LanguageHelper.GetCaption("IDS_MAINFILTERLIN1");
            powerOnDriftLin1 = LanguageHelper.GetCaption("IDS_POWERONDRIFTLIN1");
            voltageReferenceTemperature = LanguageHelper.GetCaption("IDS_VOLTAGEREFERENCETEMPERATURE");
            mainFilterLin2 = LanguageHelper.GetCaption("IDS_MAINFILTERLIN2");
            powerOnDriftLin2 = LanguageHelper.GetCaption("IDS_POWERONDRIFTLIN2");
            tempLin3 = LanguageHelper.GetCaption("IDS_TEMPLIN3");
            mainFilterLin3 = LanguageHelper.GetCaption("IDS_MAINFILTERLIN3");
            powerOnDriftLin3 = LanguageHelper.GetCaption("IDS_POWERONDRIFTLIN3");
            filter = LanguageHelper.GetCaption("IDS_FILTER");
            adaptiveDisplayHysteresis = LanguageHelper.GetCaption("IDS_ADAPTIVEDISPLAYHYSTERESIS");
            dynamicTempComp = LanguageHelper.GetCaption("IDS_DYNTEMPCOMP");
            threePointLin = LanguageHelper.GetCaption("IDS_3POINTLIN");
            creepComp = LanguageHelper.GetCaption("IDS_CREEPCOMP");
            tempHystComp = LanguageHelper.GetCaption("IDS_TEMPHYSTCOMP");
            rateFilter = LanguageHelper.GetCaption("IDS_RATEFILTER");
            adOffsetCorrection = LanguageHelper.GetCaption("IDS_ADOFFSETCORR");
            userStdCal = LanguageHelper.GetCaption("IDS_USERSTDCAL");
            overShootComp = LanguageHelper.GetCaption("IDS_OVERSHOOTCOMP");
            buoancy2 = LanguageHelper.GetCaption("IDS_BUOANCY2");
            loadHystComp = LanguageHelper.GetCaption("IDS_LOADHYSTCOMP");
            powerUpDriftComp = LanguageHelper.GetCaption("IDS_PWR_UP_DRIFT_COMP");

            // These four status captions are kept for report values. Of them, only notUsed is also
            // placed in headers.
            ok = LanguageHelper.GetCaption("IDS_ADJOK");
            notOk = LanguageHelper.GetCaption("IDS_ADJNOTOK");
            notAvailableString = LanguageHelper.GetCaption("IDS_ADJNOTAVAILABLE");
            notUsed = LanguageHelper.GetCaption("IDS_NOT_USED");

            // An entry's position in this array is its header index. GetIndexForBlockNumber
            // returns these positions, so inserting or reordering an entry shifts every mapping
            // after it. The array has 60 entries, indexes 0 to 59: for example, index 17 is
            // fivePointLin, 33 is cellData and 59, the last, is adaptiveDisplayHysteresis.
            headers = new string[]{loadPrescaler, tempPrescaler, fineAdjustment, temperatureCompensationAdjustment, additionalAdj1, additionalAdj2, fineLin, standardCal,
                cal,prodCal, tkCompensation, linearization, fieldCalibration, temperatureCalibration, tempLin1, tempLin2, loadDriftComp, fivePointLin, userCalibration, userLinearization, linearizationCorrectionForInternalLoad
            ,dynamicTempComp, threePointLin, creepComp, tempHystComp, rateFilter, adOffsetCorrection, userStdCal, overShootComp, buoancy2, loadHystComp, powerUpDriftComp, notUsed, cellData, prescalerandoffsetadjustment, factorylinearization, factorystandardcalibration, factorycalibration, factoryzeroadjustment, customerlinearizationandcalibration, customerstandardcalibration, customercalibration, customerzeroadjustment, scaleproductionlinearization, scaleproductioncalibration, scaleproductionzeroadjustment, scaleplacementcalibration, scaleplacementgeocalibration, scaleproductionhysteresis, stabilityDetection, mainFilterLin1, powerOnDriftLin1, voltageReferenceTemperature, mainFilterLin2, powerOnDriftLin2, tempLin3, mainFilterLin3, powerOnDriftLin3, filter, adaptiveDisplayHysteresis 
            };
        }

        public static ServiceReport Instance
        {
            get
            {
                // Support multithreaded applications through
                // 'Double checked locking pattern' which (once
                // the instance exists) avoids locking each
                // time the method is invoked
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        // Checked again under the lock because another thread may have created the
                        // instance while this one was waiting for it.
                        if (instance == null)
                        {
                            instance = new ServiceReport();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Path that Save writes to. InitializeDocument sets it to null, so it must be set, by a
        /// caller or by OpenServiceReportFile, before Save runs.
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// Cleared by Save(bool) after the file is written and uploaded, and by
        /// OpenServiceReportFile after a file is loaded.
        /// </summary>
        public bool Modified
        {
            get;
            set;
        }

        /// <summary>
        /// Browser that OutputToWindow renders into. While it is null, OutputToWindow does nothing.
        /// </summary>
        public WebBrowser WebBrowser
        { get; set; }

        public bool ComparatorCalibrationIsAdded
        {
            get;
            set;
        }

        public LARSII.Modules.CCSettings CCSettings
        {
            get;
            set;
        }

        private string cellData, loadPrescaler, tempPrescaler, fineAdjustment, temperatureCompensationAdjustment, additionalAdj1, additionalAdj2, fineLin, standardCal, cal,
                prodCal, ok, notOk, notAvailableString, tkCompensation, linearization, fieldCalibration, temperatureCalibration, tempLin1, tempLin2, loadDriftComp, fivePointLin, userCalibration, userLinearization, linearizationCorrectionForInternalLoad, prescalerandoffsetadjustment, 
                factorylinearization, factorystandardcalibration, factorycalibration, factoryzeroadjustment, customerlinearizationandcalibration, customerstandardcalibration, customercalibration, customerzeroadjustment, scaleproductionlinearization, scaleproductioncalibration, scaleproductionzeroadjustment, scaleplacementcalibration, scaleplacementgeocalibration, scaleproductionhysteresis, stabilityDetection, mainFilterLin1, powerOnDriftLin1, voltageReferenceTemperature, mainFilterLin2, powerOnDriftLin2, tempLin3, mainFilterLin3, powerOnDriftLin3, filter, adaptiveDisplayHysteresis
            , dynamicTempComp, threePointLin, creepComp, tempHystComp, rateFilter, adOffsetCorrection, userStdCal, overShootComp, buoancy2, loadHystComp, powerUpDriftComp, notUsed;

        /// <summary>
        /// Name kept by SuggestedFileName as a fallback for when no name could be built from a
        /// device.
        /// </summary>
        private string LastSuggestedFilename
        {
            get;
            set;
        }

        /// <summary>
        /// Builds a name of the form serial_model_date_time.xml. Without a classic device, the
        /// prefix comes from ModernTimes or Galileo. With a classic device, it comes from the first
        /// of four memory areas that reads OK.
        /// </summary>
        public string SuggestedFileName
        {
            get
            {
                string filename = string.Empty, newFilename = string.Empty;

                //Check if Classic device are connected
                if (DeviceManager.Instance.CurrentDevice == null)
                {
                    // ModernTimes supplies the serial number and instrument name. This branch does
                    // not return, so the name is completed by the shared date and time steps
                    // further down.
                    if (ModernTimesTest.Instance.Connected)
                    {
                        filename += ModernTimesTest.Instance.GetSerialNumber();
                        filename += "_";
                        filename += ModernTimesTest.Instance.GetInstrumentName();
                    }
                    else if (PRIRONOR.Lars.Core.Tests.Galileo.Instance.Connected )
                    {
                        filename += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.modules[0].moduleSerialNumber;
                        filename += "_";
                        filename += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.instrumentFamily;
                        filename += "_";
                        filename += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.instrumentType;
                    }
                    else if (xmlCurrentReportNode.ChildNodes.Count > 1 && xmlCurrentReportNode.ChildNodes[1].Name == ReportHeaderBlock.GalileoType.ToString())
                    {
                        filename += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.modules[0].moduleSerialNumber;
                        filename += "_";
                        filename += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.instrumentFamily;
                        filename += "_";
                        filename += PRIRONOR.Lars.Core.Tests.Galileo.Instance.InstrumentInfo.instrumentType;
                    }
                    else
                    {
                        // No prefix is built in this branch, so filename is empty here and the
                        // last suggested name is reused. Only the time is appended on this path,
                        // not the date.
                        if (filename == string.Empty)
                        {
                            filename = LastSuggestedFilename;
                        }
                        else
                        {
                            LastSuggestedFilename = filename;
                        }

                        filename = filename + "_" + DateTime.Now.ToString("HHmm");
                        filename = Utilities.ConvertToSafeFileName(filename);

                        // The extension test is case-insensitive, so a name that already ends in
                        // .XML or .xml gets no second suffix.
                        if (!filename.ToUpper().EndsWith(".XML"))
                        {
                            filename += ".xml";
                        }

                        return filename;
                    }
                }

                //Initialize filename with data retrieved from unit
                try
                {
                    // With no classic device connected, currentDevice is null and the first read
                    // below throws. The empty catch then keeps the ModernTimes or Galileo prefix
                    // built above, and only the date and time are added.
                    Device currentDevice = DeviceManager.Instance.CurrentDevice;
                    DataItem dataItem;

                    //Retrieve serial number from first area
                    dataItem = dataItem = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.SensorSerialNumberArea1);

                    // Areas 2, 3 and 4 are tried in turn, each only while the previous read is not
                    // OK. The serial number is taken from the first area that reads OK; if none
                    // does, filename stays as it was.
                    if (dataItem.Status != DataItemState.OK)
                        dataItem = currentDevice.GetDataFromDataBlock(DataID.SensorSerialNumberArea2);

                    if (dataItem.Status != DataItemState.OK)
                        dataItem = currentDevice.GetDataFromDataBlock(DataID.SensorSerialNumberArea3);

                    if (dataItem.Status != DataItemState.OK)
                        dataItem = currentDevice.GetDataFromDataBlock(DataID.SensorSerialNumberArea4);

                    if (dataItem.Status == DataItemState.OK)
                        filename = (string)dataItem.Data;


                    //Retrieve model number from first area
                    dataItem = currentDevice.GetDataFromDataBlock(DataID.ModelNumberArea1);

                    // The model number uses the same area fallback and is appended after an
                    // underscore. A device that yields only a model number therefore gets a name
                    // starting with an underscore, such as _model.
                    if (dataItem.Status != DataItemState.OK)
                        dataItem = currentDevice.GetDataFromDataBlock(DataID.ModelNumberArea2);

                    if (dataItem.Status != DataItemState.OK)
                        dataItem = currentDevice.GetDataFromDataBlock(DataID.ModelNumberArea3);

                    if (dataItem.Status != DataItemState.OK)
                        dataItem = currentDevice.GetDataFromDataBlock(DataID.ModelNumberArea4);

                    if (dataItem.Status == DataItemState.OK)
                        filename = filename + "_" + (string)dataItem.Data;
                }
                catch
                { }

                //Append date
                filename = filename + "_" + DateTime.Now.Day.ToString("D2") + DateTime.Now.Month.ToString("D2") + DateTime.Now.Year.ToString();


                //Append time
                if (filename == string.Empty)
                {
                    filename = LastSuggestedFilename;
                }
                else
                {
                    // The date part is day and month padded to two digits, then the four-digit
                    // year; day 5 and month 3 give 0503 followed by the year. This makes filename
                    // non-empty, so this branch stores it as the fallback name.
                    LastSuggestedFilename = filename;
                }

                // The time is 24-hour hours and minutes, so two requests in the same minute
                // produce the same suggestion.
                filename = filename + "_" + DateTime.Now.ToString("HHmm");
                newFilename = Utilities.ConvertToSafeFileName(filename);

                if (!newFilename.ToUpper().EndsWith(".XML"))
                {
                    newFilename += ".xml";
                }

                return newFilename;
            }
        }

        /// <summary>
        /// Returns the caption at a header index in the headers table. The index must lie between 0
        /// and 59, and -1 from GetIndexForBlockNumber has no entry. The constructor fills headers,
        /// so Instance must have been created before this static method is called.
        /// </summary>
        public static string GetHeaderText(int index)
        {            
            // For a connected device whose sensor software revision starts with BF., index 17 gets
            // a fixed English caption instead of the translated one. Any other device, or no
            // device, falls through to the table.
            if (index == 17)//Production Linearization
            {
                Device device = DeviceManager.Instance.CurrentDevice;

                if (device != null)
                {
                    String completeRevision = device.GetDataFromDataBlock(DataID.SensorSoftwareRevisionLevel).Data.ToString();

                    if (completeRevision.StartsWith("BF."))
                    {
                        return "Production Linearization";
                    }
                }
            }
            return headers[index];
        }

        /// <summary>
        /// Filled once by the constructor. It is static so that GetHeaderText can be static.
        /// </summary>
        private static string[] headers;
        /// <summary>
        /// Reader over the embedded XSLT, kept after the transform has been loaded from it.
        /// </summary>
        private XmlReader xmlReader;
        private XmlDocument myDoc;
        /// <summary>
        /// Number of the last servicereport node. CreateNewReportNode pre-increments it, and
        /// OpenServiceReportFile sets it to the number of the root's children.
        /// </summary>
        private short reportCounter;
        /// <summary>
        /// Node that new report content goes under. It is the root until the first report node
        /// exists, and after that the newest report node.
        /// </summary>
        private XmlNode xmlCurrentReportNode;
        /// <summary>
        /// The mainreport element of myDoc.
        /// </summary>
        private XmlNode xmlRoot;
        /// <summary>
        /// Compiled once and reused by OutputToWindow for every render.
        /// </summary>
        private XslCompiledTransform myXslTrans;
        private HeadersInReport myHeaders;

        // Returns the number of the header used in the serviceReport for each setting 
        private int GetIndexForBlockNumber(int blockNumber)
        {

            // Uses one of two tables. Devices whose sensor revision starts with WP., WF., WC. or
            // DV. use the first table, and all others use the second. For example, block 9 gives
            // 41 (the customercalibration caption) on a WP. device but 18 (userCalibration)
            // elsewhere. Blocks in neither table give -1.
            Device device = DeviceManager.Instance.CurrentDevice;

            if (device != null)
            {
                String completeRevision = device.GetDataFromDataBlock(DataID.SensorSoftwareRevisionLevel).Data.ToString();

                if (completeRevision.StartsWith("WP.") || completeRevision.StartsWith("WF.") || completeRevision.StartsWith("WC.") || completeRevision.StartsWith("DV."))
                {
                    // Several blocks share an index here: 7 and 8 both give 35, and 38 and 55 both
                    // give 16, so their entries fall under one header. The caption shown is always
                    // the one at the returned index in headers.
                    switch (blockNumber)
                    {
                        case 9: return 41;
                        case 1: case 31: return 34; //Factory Standard Linearization
                        case 39: return 31;
                        case 16: return 36;         //Factory Zero Adjust
                        case 40: return 15;
                        case 34: return 39;         //Calibration
                        case 37: return 40;         //Customer Calibration
                        case 38: return 16;
                        case 7: case 8: return 35;  // Scale Production Calibration or Calibration
                        case 13: return 49;         // Scale Placement Calibration 
                        case 22: return 50;         // Scale Placement Geo Calibration 
                        case 28: return 51;         //Scale Production Hysteresis
                        case 29: return 52;         // Scale Production Zero Adjust
                        case 48: return 54; //Power up drift compensation
                        case 20: return 14; //Dynamic adjustment 
                        case 76: return 48; //Operational calibration
                        case 77: return 43; //User Standard Calibration
                        case 78: return 44; //Comparator level 1
                        case 79: return 47; //Comparator data
                        case 80: return 46; //Comparator certificate
                        case 55: return 16;  //User Zero Adjust
                        case 35: return 3;  //Sensor Prescaler and offset adjustment
                        case 42: return 53; //Filter Data
                        case 60: return 55; //Rate Filter
                        case 62: return 56; //AD offset correction
                        case 68: return 57; //Stability detection 
                        case 71: return 58; //Adaptive display hysteresis
                        case 97: return 59;
                        default: return -1;
                    }

                }
            }

            // The general table also reuses indexes: 4, 15, 32 and 35 all give 3, and 21 and 41
            // both give 0.
            switch (blockNumber)
            {
                case 1: return 33;
                case 4: return 3;
                case 5: return 21;
                case 6: return 22;
                case 7: return 17;
                case 8: return 9;
                case 9: return 18;
                case 10: return 16;
                case 11: return 20;
                case 14: return 19;
                case 15: return 3;
                case 16: return 7;
                case 17: return 16;
                case 18: return 23;
                case 19: return 24;
                case 20: return 14;
                case 21: return 0;
                case 23: return 9;
                case 24: return 25;
                case 31: return 26;
                case 32: return 3;
                case 33: return 31;
                case 34: return 19;
                case 35: return 3;
                case 36: return 16;
                case 37: return 27;
                case 38: return 16;
                case 39: return 31;
                case 40: return 15;
                case 41: return 0;
                case 43: return 9;
                case 51: return 28;
                case 54: return 29;
                case 55: return 16;
                case 57: return 32;
                case 69: return 30;
                default: return -1;
            }
            
        }

        private void InitializeDocument()
        {
            // Resets the counter, the current node and the file name, so a fresh document starts
            // numbering again at servicereport1.
            reportCounter = 0;
            xmlCurrentReportNode = null;
            FileName = null;

            myDoc = new XmlDocument();

            //Retrive the transformation file from embedded resources

            if (myXslTrans == null)
            {
                // The stylesheet is loaded only while no transform exists, so a repeated call
                // keeps the compiled transform and the reader it came from.
                if (xmlReader == null)
                {
                        // A resource name that is not found yields a null stream, and
                        // XmlReader.Create then throws. That aborts the constructor, so Instance
                        // throws too.
                        xmlReader = XmlReader.Create(GetResourceStream("ServiceReport.xslt"));
                }
                myXslTrans = new XslCompiledTransform();
                myXslTrans.Load(xmlReader);
            }

            //Create root node
            XmlNode rootNode = myDoc.CreateNode(XmlNodeType.Element, "mainreport", string.Empty);

            // The root carries the same title, application, date and version attributes that each
            // report node gets.
            XmlAttribute a = myDoc.CreateAttribute("title");
            a.Value = "Service Report";
            rootNode.Attributes.Append(a);

            a = myDoc.CreateAttribute("application");
            a.Value = LARSII.Language.LanguageHelper.LarsII;
            rootNode.Attributes.Append(a);

            DateTime date = DateTime.Now;

            a = myDoc.CreateAttribute("date");
            // ToLongDateString follows the current culture, so this text differs between machines
            // with different regional settings.
            a.Value = date.ToLongDateString();
            rootNode.Attributes.Append(a);

            a = myDoc.CreateAttribute("version");
            a.Value = GetVersionForServiceReport();
            rootNode.Attributes.Append(a);

            if (DeviceManager.Instance.CurrentDevice != null)
            {
                // mode is added only while a device is connected. It keeps its default empty value
                // when the platform reads UNKNOWN.
                a = myDoc.CreateAttribute("mode");

                if (DeviceManager.Instance.CurrentDevice.Platform.ToString().ToUpper() != "UNKNOWN")
                {
                    a.Value = "[Connected in: ]";
                }
                rootNode.Attributes.Append(a);
            }

            myDoc.AppendChild(rootNode);

            // Selecting by the root's own name returns the element just appended, because it is
            // the document element.
            xmlRoot = myDoc.SelectSingleNode(rootNode.Name);

            xmlCurrentReportNode = xmlRoot;
        }

        private void CreateNewReportNode()
        {
            // "servicereport" + this.reportCounter.ToString() - And append as child to myDoc
            XmlNode reportNode;

            // The pre-increment numbers reports from 1: after two reports, the next element is
            // servicereport3.
            reportNode = myDoc.CreateNode(XmlNodeType.Element, "servicereport" + (++reportCounter).ToString(), string.Empty);

            XmlAttribute a = myDoc.CreateAttribute("title");
            a.Value = "Service Report";
            reportNode.Attributes.Append(a);

            a = myDoc.CreateAttribute("application");
            a.Value = LARSII.Language.LanguageHelper.LarsII;
            reportNode.Attributes.Append(a);

            DateTime date = DateTime.Now;

            a = myDoc.CreateAttribute("date");
            a.Value = date.ToLongDateString();
            reportNode.Attributes.Append(a);


            a = myDoc.CreateAttribute("version");
            a.Value = GetVersionForServiceReport();
            reportNode.Attributes.Append(a);

            if (DeviceManager.Instance.CurrentDevice != null)
            {
                a = myDoc.CreateAttribute("mode");

                if (DeviceManager.Instance.CurrentDevice.Platform.ToString().ToUpper() != "UNKNOWN")
                {
                    a.Value = "[Connected in: ]";
                }
                reportNode.Attributes.Append(a);
            }
            
            // After the append, the path mainreport/servicereportN selects this same node. It
            // becomes current, so the version and filedate children below land inside it.
            xmlRoot.AppendChild(reportNode);
            xmlCurrentReportNode = myDoc.SelectSingleNode(xmlRoot.Name + "/" + reportNode.Name);

            XmlNode versionNode = myDoc.CreateNode(XmlNodeType.Element, "version", string.Empty);
            a = myDoc.CreateAttribute("LARS");
            a.Value = GetVersionForServiceReport();
            versionNode.Attributes.Append(a);

            a = myDoc.CreateAttribute("DSM");
            // The DSM version comes from the utilities service client, and TechID from DSMInfo;
            // both are read at the moment the report is created.
            a.Value = DsmService.Instance.UtilitiesClient.GetSoftwareVersion(ServiceTools.DSM);
            versionNode.Attributes.Append(a);

            a = myDoc.CreateAttribute("TechID");
            a.Value = DSMInfo.TechnicianID;
            versionNode.Attributes.Append(a);

            xmlCurrentReportNode.AppendChild(versionNode);

            // filedate reuses the date taken above, so the report's date attribute and its
            // filedate node describe the same moment.
            CreateFileDateNodeForXml(date);
        }

        private string GetDSMVersion()
        {
            // Reads the product version of the executable at a fixed install path. Returns an
            // empty string when that file is absent.
            string filePath = @"C:\Program Files\Synerex Alnolor\DSM\DSM.exe";
            if (File.Exists(filePath))
            {
                System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath);
                return fileVersionInfo.ProductVersion;
            }
            return string.Empty;
        }

        private string GetOperatingModeForServiceReport()
        {
            // The service mode status comes from the device manager. Any value other than true
            // reads as user mode.
            if (DeviceManager.Instance.ServiceModeStatus == true)
            {
                return "[Service Mode]";
            }

            return "[User Mode]";
        }

        private string GetVersionForServiceReport()
        {
            // Version of the assembly that holds LarsApplication, as text in the form
            // major.minor.build.revision.
            Assembly assembly = Assembly.GetAssembly(typeof(LarsApplication));
            AssemblyName assemblyName = assembly.GetName();
            Version version = assemblyName.Version;
            return version.ToString();
        }

        private XmlNode CreateFileDateNodeForXml(DateTime date)
        {
            // Stays null when there is no current node, and the caller then gets null back.
            XmlNode filedateNode = null;

            if (xmlCurrentReportNode != null)
            {
                // The node is appended under the current report node before it is filled.
                filedateNode = myDoc.CreateNode(XmlNodeType.Element, "filedate", string.Empty);
                xmlCurrentReportNode.AppendChild(filedateNode);
                XmlNode childNode = null;

                // Adds three label and value pairs in the order Date, Month, Year. Day and month
                // are padded to two digits, so day 5 becomes 05.
                childNode = myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
                childNode.InnerText = "Date";
                filedateNode.AppendChild(childNode);
                childNode = myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
                childNode.InnerText = date.Day.ToString("D2");
                filedateNode.AppendChild(childNode);

                childNode = myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
                childNode.InnerText = "Month";
                filedateNode.AppendChild(childNode);
                childNode = myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
                childNode.InnerText = date.Month.ToString("D2");
                filedateNode.AppendChild(childNode);

                childNode = myDoc.CreateNode(XmlNodeType.Element, "label", string.Empty);
                childNode.InnerText = "Year";
                filedateNode.AppendChild(childNode);
                childNode = myDoc.CreateNode(XmlNodeType.Element, "value", string.Empty);
                // D4 pads the year to four digits, e.g. 987 gives 0987.
                childNode.InnerText = date.Year.ToString("D4");
                filedateNode.AppendChild(childNode);
            }
            return filedateNode;
        }

        public void RenewDateAndVersionOnserviceReport()
        {
            // Updates the root's date and version and swaps the last report's filedate for a new
            // one. Any failure restores the old attribute values and removes the new filedate
            // node.
            DateTime date = DateTime.Now;

            XmlDocument backupSRCopy = myDoc;
            string oldDate = null, oldVersion = null;
            XmlNode newFileDateNode = null;
            try
            {
                // FirstChild must be the mainreport root with date and version attributes. A
                // missing attribute throws here, before anything has changed, and control goes to
                // the catch.
                oldDate = myDoc.FirstChild.Attributes["date"].Value;
                oldVersion = myDoc.FirstChild.Attributes["version"].Value;
                myDoc.FirstChild.Attributes["date"].Value = date.ToLongDateString();
                myDoc.FirstChild.Attributes["version"].Value = GetVersionForServiceReport();


                // The new filedate is first appended to the current report node, and ReplaceChild
                // then moves it into the old node's place in the last report. If the last report
                // has no filedate, ReplaceChild throws and the catch removes the new node again.
                XmlNode oldFileDateNode = myDoc.DocumentElement.LastChild.SelectSingleNode("filedate");
                newFileDateNode = CreateFileDateNodeForXml(date);
                myDoc.DocumentElement.LastChild.ReplaceChild(newFileDateNode, oldFileDateNode);
            }
            catch(Exception e)
            {
                // The exception is only shown to the user; the method does not rethrow, so callers
                // see a normal return.
                MessageBox.Show("Exception error: " + e.Message);
                myDoc = backupSRCopy;
                if (oldDate != null)
                    myDoc.FirstChild.Attributes["date"].Value = oldDate;
                if (oldVersion != null)
                    myDoc.FirstChild.Attributes["version"].Value = oldVersion;
                // ParentNode is checked because the new node may or may not be in the document
                // yet, depending on where the failure happened.
                if (newFileDateNode != null && newFileDateNode.ParentNode != null)
                    newFileDateNode.ParentNode.RemoveChild(newFileDateNode);
            }            

        }
        /// <summary>
        /// Return amount of service reports added.
        /// </summary>
        public int GetXMLDocumentChildrenCount()
        {
            // Before any document exists there are no reports to count.
            if (myDoc == null)
            {
                return 0;
            }
            // Relies on the root being the document's first child, which is why
            // OpenServiceReportFile drops any declaration.
            return myDoc.FirstChild.ChildNodes.Count;
        }

        public void Save()
        {
            // The parameterless form always uploads.
            Save(true);
        }

        public void SaveTemporaryFile(string fileName)
        {
            // Always true, so every temporary save is uploaded.
            bool uploadToDSM = true;

            // Unlike Save, this writes to the given path. It leaves FileName and Modified
            // untouched and creates no comparator certificate.
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Encoding = Encoding.UTF8;
            writerSettings.Indent = true;
            XmlWriter writer = XmlWriter.Create(sb, writerSettings);
            // The declaration is written by hand because the document holds none. Its UTF-8
            // encoding name matches the StreamWriter below rather than the string buffer in
            // between.
            writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"");
            myDoc.Save(writer);
            writer.WriteEndDocument();
            writer.Close();

            StreamWriter m_StreamWriter = new StreamWriter(fileName, false, Encoding.UTF8);
            m_StreamWriter.Write(sb.ToString());
            m_StreamWriter.Close();

            if (uploadToDSM)
            {
                // The remote folder is ServiceReports, then the service provider ID, then the
                // technician ID, both from DSMInfo.
                string remotePath = "ServiceReports\\" + DSMInfo.ServiceProviderID + "\\" + DSMInfo.TechnicianID;
                FileUploader.UploadFile(fileName, remotePath, "service report");                
            }
        }

        public void Save(bool uploadToDSM)
        {            
            // Serializes the document the same way as SaveTemporaryFile, but to FileName, which
            // must be set.
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Encoding = Encoding.UTF8;
            writerSettings.Indent = true;
            XmlWriter writer = XmlWriter.Create(sb, writerSettings);
            writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"");
            myDoc.Save(writer);
            writer.WriteEndDocument();
            writer.Close();

            // false means the file is overwritten, not appended to.
            StreamWriter m_StreamWriter = new StreamWriter(FileName, false, Encoding.UTF8);
            m_StreamWriter.Write(sb.ToString());
            m_StreamWriter.Close();


            // The certificate step runs after the report file is written and before the upload.
            CreateComparatorCalibrationCertificate();


            if (uploadToDSM)
            {
                string remotePath = "ServiceReports\\" + DSMInfo.ServiceProviderID + "\\" + DSMInfo.TechnicianID;
                FileUploader.UploadFile(FileName, remotePath, "service report");
            }

            // Modified is cleared only when every step above has succeeded. An exception leaves it
            // as it was.
            Modified = false;
        }

        /// <summary>
        /// Opens a saved report for viewing: it becomes the document, its last report the current
        /// one, and the window shows it. A file that is missing or no report leaves the empty
        /// document and says so.
        /// </summary>
        public void OpenServiceReportFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(fileName);
            }
            catch (Exception)
            {
                doc = null;
            }
            // A load failure, or a root other than mainreport, keeps the current document, file
            // name and counter exactly as they were.
            if (doc == null || doc.DocumentElement == null || doc.DocumentElement.Name != "mainreport")
            {
                MessageBox.Show(LanguageHelper.GetCaption("IDP_FILECANNOTOPEN") + "\r\n" + fileName, LanguageHelper.LarsII);
                return;
            }

            // The document holds no XML declaration; Save writes one, so it is dropped here.
            if (doc.FirstChild is XmlDeclaration)
            {
                doc.RemoveChild(doc.FirstChild);
            }
            myDoc = doc;
            xmlRoot = myDoc.DocumentElement;
            // Numbering continues from the loaded children, so a file with three reports gets
            // servicereport4 next.
            reportCounter = (short)xmlRoot.ChildNodes.Count;
            // A root with no children makes the root itself the current node.
            xmlCurrentReportNode = xmlRoot.LastChild ?? xmlRoot;
            FileName = fileName;
            Modified = false;
            OutputToWindow();
        }

        /// <summary>
        /// Shows the document in the web browser, turned into HTML by ServiceReport.xslt. Callers
        /// on other threads are passed to the browser's thread.
        /// </summary>
        public void OutputToWindow(object state = null)
        {
            // Without a browser the render is skipped, so no transform is run.
            if (WebBrowser == null)
            {
                return;
            }
            if (WebBrowser.InvokeRequired)
            {
                // Invoke blocks until the browser's thread has run the render, then this call
                // returns.
                WebBrowser.Invoke(new Action<object>(OutputToWindow), state);
                return;
            }
            StringWriter html = new StringWriter();
            // No XSLT arguments are passed, and the resulting HTML replaces the browser's whole
            // page.
            myXslTrans.Transform(myDoc, null, html);
            WebBrowser.DocumentText = html.ToString();
        }

        /// <summary>
        /// A resource embedded in the program under LARSII.Resources, such as ServiceReport.xslt.
        /// </summary>
        private static Stream GetResourceStream(string name)
        {
            // The name is prefixed with LARSII.Resources. An unmatched name yields null rather
            // than throwing.
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("LARSII.Resources." + name);
        }

        /// <summary>
        /// Caption of a history column, from the language key "col" and a name of the column (a
        /// column may have several names); the column name when the language has none.
        /// </summary>
        public static string GetHistoryColumnText(PRIRONOR.Lars.Core.Maintenance.HistoryColumnHeader header)
        {
            Type type = typeof(PRIRONOR.Lars.Core.Maintenance.HistoryColumnHeader);
            // All enum names are walked because several names can share the header's value. The
            // first of them that has a caption wins.
            foreach (string name in Enum.GetNames(type))
            {
                if (!Enum.Parse(type, name).Equals(header))
                {
                    continue;
                }
                string key = "col" + name;
                string text = LanguageHelper.GetCaption(key);
                // A caption equal to its key counts as missing; for example, a name X with no text
                // for colX moves on to the next name.
                if (text != key)
                {
                    return text;
                }
            }
            // Falls back to the enum's own name when no matching name has a caption.
            return header.ToString();
        }

        /// <summary>
        /// An adjustment notice: AdjustmentNeeded gets a row of its own in the adjustments section
        /// each time, the ModernTimes adjustments fill their row of the autosampler adjustment.
        /// </summary>
        private void ProcessAdjustment(DataItem item)
        {
            // Only AdjustmentNeeded passes a value and the extra flag. Every other id gets an
            // empty value in the autosampler row.
            if (item.ID == DataID.AdjustmentNeeded)
            {
                InsertIntoNode(ReportHeaderBlock.Adjustments, item, GetLabel(item), GetValue(item), true);
            }
            else
            {
                InsertIntoNode(ReportHeaderBlock.ModernTimesAdjustment, item, GetLabel(item), string.Empty);
            }
        }

        /// <summary>
        /// When the cell item id could not be read, the cell's sticker data that the device holds is
        /// written into the cell section instead.
        /// </summary>
        private void ProcessStickers(DataID id)
        {
            Device device = DeviceManager.Instance.CurrentDevice;
            if (device == null)
            {
                return;
            }
            // The four sticker items are read in this fixed order. Any that is null or not OK is
            // left out, and all others go into the section of the block that id belongs to.
            foreach (DataID sticker in new DataID[] { DataID.Prescaler, DataID.TemperatureCompensation, DataID.ForceAdjustment, DataID.TauCorrection })
            {
                DataItem stickerItem = device.GetDataFromDataBlock(sticker);
                if (stickerItem != null && stickerItem.Status == DataItemState.OK)
                {
                    InsertIntoNode(GetReportHeaderBlock(id), stickerItem, GetLabel(stickerItem), GetValue(stickerItem));
                }
            }
        }

        /// <summary>
        /// Path of a block's section below the current report node.
        /// </summary>
        private string GetCurrentPathForSpecificBlock(ReportHeaderBlock block)
        {
            // The section path is the block's header, relative to the current report node.
            return GetHeaderForHeaderBlock(block);
        }

        /// <summary>
        /// Row label of an autosampler axis adjustment.
        /// </summary>
        private string GetLabelNameForInMotionAdjustment(ModernTimesAdjustmentID id)
        {
            switch (id)
            {
                case ModernTimesAdjustmentID.TowerAdjustment: return "Tower Adjustment";
                case ModernTimesAdjustmentID.Tower_A: return "Tower A";
                case ModernTimesAdjustmentID.Tower_B: return "Tower B";
                case ModernTimesAdjustmentID.RackArmAdjustment: return "Rack and Arm Adjustment";
                case ModernTimesAdjustmentID.Rack: return "Rack";
                case ModernTimesAdjustmentID.Arm_A: return "Arm A";
                case ModernTimesAdjustmentID.Arm_B: return "Arm B";
                // Ids without a listed label show their enum name.
                default: return id.ToString();
            }
        }

        /// <summary>
        /// Label of an application activation counter, by the application's number.
        /// </summary>
        private string GetApplicationName(int application)
        {
            // For example, 3 gives Application 3.
            return string.Format("Application {0}", application);
        }

        /// <summary>
        /// Extends text by the caption of the adjustment that the item's result holds, e.g.
        /// "Standard Adjustment".
        /// </summary>
        private string ExpandAdjustmentBlock(string text, DataItem dataItem)
        {
            // Data that is not an AdjustmentResult adds only the word Adjustment, so empty text
            // gives Adjustment. A result adds its AdjustmentType and a space first.
            PRIRONOR.Lars.Core.Adjustment.AdjustmentResult result = dataItem.Data as PRIRONOR.Lars.Core.Adjustment.AdjustmentResult;
            if (result != null)
            {
                text += result.AdjustmentType + " ";
            }
            return text + "Adjustment";
        }
    }
}
