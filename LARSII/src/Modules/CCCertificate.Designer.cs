using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using LARSII.Language;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;

namespace LARSII.Modules
{
    /// <summary>
    /// The user control for creating a certificate 
    /// </summary>
    public class CCCertificate : LarsModuleBase, ICCFunction
    {
        private string xmlFileName = String.Empty;
        CCSettings settings;
        MassComparatorCertificate certificate;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings"></param>
        public CCCertificate(CCSettings settings)
        {
            InitializeComponent();
            this.settings = settings;
            certificate = new MassComparatorCertificate();
            //datetime
            this.settings.AssessmentDate = DateTime.Now.Date;
            this.settings.NextAssessmentDate = (DateTime.Now.Date).AddDays(390);
            dateEditAssessment.DataBindings.Add("EditValue", this.settings, "AssessmentDate", true,
                                                DataSourceUpdateMode.OnPropertyChanged);
            dateEditNextDate.DataBindings.Add("EditValue", this.settings, "NextAssessmentDate", true,
                                              DataSourceUpdateMode.OnPropertyChanged);
            this.dateEditAssessment.Properties.MinValue = DateTime.Now.AddDays(-10);            
        }

        public bool ResultAddedToReport{get; set;}

        /// <summary>
        /// Initializes a new certificate.
        /// </summary>
        /// 
        public void InitializeCertificate()
        {
            certificate = new MassComparatorCertificate();
        }

        /// <summary>
        /// Gets the XML data path.
        /// </summary>
        /// <returns></returns>
        public string GetXMLDataPath()
        {
            string xmlData = Path.Combine(LarsApplication.DataFolderRoot, "ServiceReport", "MassComparator") + Path.DirectorySeparatorChar;
            if (!Directory.Exists(xmlData))
                Directory.CreateDirectory(xmlData);

            return xmlData;
        }

        /// <summary>
        /// Creates the an XML measurement file that contains all the data for this service.
        /// </summary>
        /// <param name="filename">The filename for the XML file.</param>
        public void CreateXMLFile(string filename)
        {
            try
            {
                AddHeaderToXML();
                AddCustomerInfoToXML();
                AddDeviceInfoToXML();
                AddSelectedTestsToXML();
                AddSelectedWeightsToXML();
                AddSummaryToXML();
                xmlFileName = filename;
            }
            catch
            {
                XtraMessageBox.Show("Error adding data to XML.");
                xmlFileName = String.Empty;
                return;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MassComparatorCertificate));
                using (StreamWriter writer = new StreamWriter(filename))
                {
                    serializer.Serialize(writer, certificate);
                }
            }
            catch
            {
                XtraMessageBox.Show("Unable to save XML file.");
                xmlFileName = String.Empty;
            }
        }

        /// <summary>
        /// Adds the ABA repeatability test to XML certificate
        /// </summary>
        /// <param name="data">The data.</param>
        public void AddRepeatabilityABATestToXML(MassComparatorCertificateRepeatabilityABARepeatabilityABAAsFoundTestRepeatabilityABATest data)
        {
            certificate.RepeatabilityABA = new MassComparatorCertificateRepeatabilityABA();
            certificate.RepeatabilityABA.RepeatabilityABAAsFoundTest = new MassComparatorCertificateRepeatabilityABARepeatabilityABAAsFoundTest();
            certificate.RepeatabilityABA.RepeatabilityABAAsFoundTest.RepeatabilityABATest = new MassComparatorCertificateRepeatabilityABARepeatabilityABAAsFoundTestRepeatabilityABATest();
            certificate.RepeatabilityABA.RepeatabilityABAAsFoundTest.RepeatabilityABATest = data;
        }

        /// <summary>
        /// Adds the combined repeatability test to XML certificate
        /// </summary>
        /// <param name="data">The data.</param>
        public void AddRepeatabilityCombiTestToXML(MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTest data)
        {
            certificate.RepeatabilityCombi = new MassComparatorCertificateRepeatabilityCombi();
            certificate.RepeatabilityCombi.RepeatabilityCombiAsFoundTest = new MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTest();
            certificate.RepeatabilityCombi.RepeatabilityCombiAsFoundTest.RepeatabilityCombiTest = new MassComparatorCertificateRepeatabilityCombiRepeatabilityCombiAsFoundTestRepeatabilityCombiTest();
            certificate.RepeatabilityCombi.RepeatabilityCombiAsFoundTest.RepeatabilityCombiTest = data;
        }

        /// <summary>
        /// Adds the linearity test to XML certificate
        /// </summary>
        /// <param name="data">The data.</param>

        public void AddLinearityTestToXML(MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTest data)
        {
            certificate.Linearity = new MassComparatorCertificateLinearity();
            certificate.Linearity.LinearityAsFoundTest = new MassComparatorCertificateLinearityLinearityAsFoundTest();
            certificate.Linearity.LinearityAsFoundTest.LinearityTest = new MassComparatorCertificateLinearityLinearityAsFoundTestLinearityTest();
            certificate.Linearity.LinearityAsFoundTest.LinearityTest = data;
        }

        /// <summary>
        /// Adds the eccentricity test to XML certificate
        /// </summary>
        /// <param name="data">The data.</param>
        public void AddEccentricityTestToXML(MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTest data)
        {
            certificate.Eccentricity = new MassComparatorCertificateEccentricity();
            certificate.Eccentricity.EccentricityAsFoundTest = new MassComparatorCertificateEccentricityEccentricityAsFoundTest();
            certificate.Eccentricity.EccentricityAsFoundTest.EccentricityTest = new MassComparatorCertificateEccentricityEccentricityAsFoundTestEccentricityTest();
            certificate.Eccentricity.EccentricityAsFoundTest.EccentricityTest = data;
        }
        /// <summary>
        /// Adds the Sensitivity test to XML certificate
        /// </summary>
        /// <param name="data">The data.</param>

        public void AddSensitivityTestToXML(MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFound data)
        {
            certificate.Sensitivity = new MassComparatorCertificateSensitivity();
            certificate.Sensitivity.SensitivityTest = new MassComparatorCertificateSensitivitySensitivityTest();
            certificate.Sensitivity.SensitivityTest.SensitivityTestAsFound = new MassComparatorCertificateSensitivitySensitivityTestSensitivityTestAsFound();
            certificate.Sensitivity.SensitivityTest.SensitivityTestAsFound = data;
        }

        #region ICCFunction Members
        /// <summary>
        /// Status of calibration
        /// </summary>
        /// <returns></returns>
        public CCTestStatus Status()
        {
            return CCTestStatus.Done;
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            Initialize();
            simpleButtonCertificate.Enabled = true;
        }

        #endregion

        public void End()
        {
            var device = Activity;
            LarsApplication.Instance.ServiceNotify -=
                OnServiceNotification;
        }

        /// <summary>
        /// Gets the name of the suggested file.
        /// </summary>
        /// <returns></returns>
        private string GetSuggestedFileName()
        {
            string filename = "MCL";
            if (!string.IsNullOrEmpty(settings.CCOnlineTestResult.ComparatorWeighSettings.Serial))
                filename += settings.CCOnlineTestResult.ComparatorWeighSettings.Serial;
            else if (!string.IsNullOrEmpty(settings.CCOnlineTestResult.ComparatorWeighSettings.BridgeSerial))
                filename += settings.CCOnlineTestResult.ComparatorWeighSettings.BridgeSerial;
            else if (!string.IsNullOrEmpty(settings.CCOnlineTestResult.ComparatorWeighSettings.TerminalSerial))
                filename += settings.CCOnlineTestResult.ComparatorWeighSettings.TerminalSerial;
            filename += "_" + settings.CCOnlineTestResult.ComparatorWeighSettings.Balance;
            filename += "_" + DateTime.Now.Day.ToString("D2") + DateTime.Now.Month.ToString("D2") + DateTime.Now.Year.ToString();
            filename += "_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2");

            filename = filename.ConvertToSafeFileName();

            filename += ".xml";

            return filename;
        }

        /// <summary>
        /// Adds the header to the XML.
        /// </summary>
        private void AddHeaderToXML()
        {
            certificate.Name = "MCL";
            certificate.Code = "MCL";
            certificate.DocumentTypeCode = "MassComparatorCertificate";
            if (settings.DoAsfoundAsLeft == (int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.AsfoundAsLeftTypes.AsFound)
                certificate.OptionsPerformed = "AsFoundOnly";
            else
                certificate.OptionsPerformed = "AsLeftOnly";
        }

        /// <summary>
        /// Adds the customer information to the XML.
        /// </summary>
        private void AddCustomerInfoToXML()
        {
            Device device = settings.CCOnlineTestResult.ComparatorWeighSettings.Device;
            Customer customer = DsmService.Instance.ArmClient.GetCustomerById(settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.CustomerName);

            certificate.Customer = new MassComparatorCertificateCustomer();
            certificate.Customer.LocationNumber = device.Location;
            certificate.Customer.Name = customer.Name;
            certificate.Customer.Name2 = customer.Name2;
            certificate.Customer.Name3 = customer.Name3;
            certificate.Customer.Name4 = null;
            certificate.Customer.Address1 = customer.Address1;
            certificate.Customer.Address2 = customer.Address2;
            certificate.Customer.Address3 = string.Empty;
            certificate.Customer.Address4 = string.Empty;
            certificate.Customer.Address5 = string.Empty;
            certificate.Customer.City = customer.City == null ? string.Empty : customer.City;
            certificate.Customer.Country = customer.Country == null ? string.Empty : customer.Country;
            certificate.Customer.PostalCode = customer.PostalCode == null ? string.Empty : customer.PostalCode;
            certificate.Customer.Building = device.Building;
            certificate.Customer.Room = device.Room;
            certificate.Customer.Floor = device.Floor;
        }

        /// <summary>
        /// Adds the device information to the XML.
        /// </summary>
        private void AddDeviceInfoToXML()
        {
            certificate.Device = new MassComparatorCertificateDevice();
            certificate.Device.Model = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.ModelName;
            certificate.Device.Manufacturer = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.Manufacturer;
            certificate.Device.SerialNumber = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.SerialNumber;
            certificate.Device.TerminalAssetNumber = string.Empty;
            certificate.Device.TerminalModel = string.Empty;
            certificate.Device.TerminalSerialNumber = string.Empty;
            certificate.Device.AssetNumber =
                settings.CCOnlineTestResult.ComparatorWeighSettings.Device.AssetNumber;

            int numRanges = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.Ranges;
            certificate.Device.Ranges = new MassComparatorCertificateDeviceRange[numRanges];

            for (int i = 0; i < numRanges; i++)
            {
                certificate.Device.Ranges[i] = new MassComparatorCertificateDeviceRange();
                switch (i)
                {
                    case 0:
                        certificate.Device.Ranges[i].MaxCapacity = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.Capacity1.ToString());
                        certificate.Device.Ranges[i].Readability = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.D1.ToString());
                        certificate.Device.Ranges[i].Verification = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.E1.ToString());
                        certificate.Device.Ranges[i].Number = Convert.ToByte((i + 1).ToString());
                        break;
                    case 1:
                        certificate.Device.Ranges[i].MaxCapacity = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.Capacity2.ToString());
                        certificate.Device.Ranges[i].Readability = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.D2.ToString());
                        certificate.Device.Ranges[i].Verification = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.E2.ToString());
                        certificate.Device.Ranges[i].Number = Convert.ToByte((i + 1).ToString());
                        break;
                    case 2:
                        certificate.Device.Ranges[i].MaxCapacity = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.Capacity3.ToString());
                        certificate.Device.Ranges[i].Readability = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.D3.ToString());
                        certificate.Device.Ranges[i].Verification = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.E3.ToString());
                        certificate.Device.Ranges[i].Number = Convert.ToByte((i + 1).ToString());
                        break;
                    case 3:
                        certificate.Device.Ranges[i].MaxCapacity = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.Capacity4.ToString());
                        certificate.Device.Ranges[i].Readability = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.D4.ToString());
                        certificate.Device.Ranges[i].Verification = Convert.ToDecimal(settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.E4.ToString());
                        certificate.Device.Ranges[i].Number = Convert.ToByte((i + 1).ToString());
                        break;
                    default:
                        break;
                }
            }
            certificate.Device.UnitOfMeasure = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.UnitOfMeasure;
            certificate.Device.Class = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.Class;
            certificate.Device.InstrumentType = settings.CCOnlineTestResult.ComparatorWeighSettings.Device.DeviceConfigurationWeighingData.InstrumentType;
        }

        /// <summary>
        /// Adds the selected tests to the XML.
        /// </summary>
        private void AddSelectedTestsToXML()
        {
            certificate.SelectedTests = new MassComparatorCertificateSelectedTests();
            certificate.SelectedTests.RepeatabilityABATest = settings.DoRepeatability == (int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.RepeatabilityType.ABA;
            certificate.SelectedTests.RepeatabilityCombiTest = settings.DoRepeatability == (int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.RepeatabilityType.Combined;
            certificate.SelectedTests.EccentricityTest = settings.DoEccentricity;
            certificate.SelectedTests.LinearityTest = settings.DoLinearity;
            certificate.SelectedTests.SensitivityTest = settings.DoSensitivity;
        }

        /// <summary>
        /// Adds the selected weights to the XML.
        /// </summary>
        private void AddSelectedWeightsToXML()
        {
            certificate.SelectedWeights = new MassComparatorCertificateSelectedWeights();
            certificate.SelectedWeights.WeightEquipment = new MassComparatorCertificateSelectedWeightsWeightEquipment();
            certificate.SelectedWeights.WeightEquipment.EquipmentNumber = settings.WeightSet.WeightSetNumber;

            certificate.SelectedWeights.WeightEquipment.Class = settings.WeightSet.Class;

            certificate.SelectedWeights.WeightEquipment.CertificateNumber = settings.WeightSet.CertificateNumber;

            certificate.SelectedWeights.WeightEquipment.WeightSetType = settings.WeightSet.WeightSetType;

            DateTime temp = DateTime.Parse(settings.WeightSet.DateOfIssue);
            certificate.SelectedWeights.WeightEquipment.DateOfIssue = temp;
            temp = DateTime.Parse(settings.WeightSet.CalibrationDueDate);
            certificate.SelectedWeights.WeightEquipment.CalibrationDue = temp;
        }


        /// <summary>
        /// Adds the summary to the XML.
        /// </summary>
        private void AddSummaryToXML()
        {
            certificate.Summary = new MassComparatorCertificateSummary();
            if (settings.DoAsfoundAsLeft == (int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.AsfoundAsLeftTypes.AsFound)
            {
                if (settings.DoRepeatability == (int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.RepeatabilityType.ABA)
                    certificate.Summary.AsFoundRepeatabilityResult = settings.RepeatabilityABAResult;
                else
                    certificate.Summary.AsFoundRepeatabilityResult = settings.RepeatablityCombinedResult;
                certificate.Summary.AsFoundEccentricityResult = settings.EccentricityResult;
                certificate.Summary.AsFoundLinearityResult = settings.LinearityResult;
                certificate.Summary.AsFoundSensitivityResult = settings.SensitivityResult;
                certificate.Summary.AsLeftRepeatabilityResult = "Na";
                certificate.Summary.AsLeftEccentricityResult = "Na";
                certificate.Summary.AsLeftLinearityResult = "Na";
                certificate.Summary.AsLeftSensitivityResult = "Na";
            }
            else
            {
                if (settings.DoRepeatability == (int)PRIRONOR.Lars.Core.Tests.ComparatorCalibration.RepeatabilityType.ABA)
                    certificate.Summary.AsLeftRepeatabilityResult = settings.RepeatabilityABAResult;
                else
                    certificate.Summary.AsLeftRepeatabilityResult = settings.RepeatablityCombinedResult;
                certificate.Summary.AsLeftEccentricityResult = settings.EccentricityResult;
                certificate.Summary.AsLeftLinearityResult = settings.LinearityResult;
                certificate.Summary.AsLeftSensitivityResult = settings.SensitivityResult;
                certificate.Summary.AsFoundRepeatabilityResult = "Na";
                certificate.Summary.AsFoundEccentricityResult = "Na";
                certificate.Summary.AsFoundLinearityResult = "Na";
                certificate.Summary.AsFoundSensitivityResult = "Na";
            }
            certificate.Summary.NextCalibrationDate = settings.NextAssessmentDate;
            certificate.Summary.CalibrationDate = settings.AssessmentDate;
            certificate.Summary.FormNumber = string.Empty;
        }

        /// <summary>
        /// Creates the Certificate using DSM server.
        /// </summary>
        /// <returns></returns>
        private bool CreateCertificateWithDSM()
        {
            try
            {
                bool answer = true;
                answer = (DsmService.AddServiceFile(settings.CCOnlineTestResult.ComparatorWeighSettings.Serial, settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.CustomerName,
                                                xmlFileName, settings.CCOnlineTestResult.ComparatorWeighSettings.ComparatorBalanceData.ModelName));
                return answer;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "LARS II", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Handles the Click event of the CertificateButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CertificateButton_Click(object sender, EventArgs e)
        {
            string filename = Path.Combine(GetXMLDataPath(), GetSuggestedFileName());
            CreateXMLFile(filename);
            if (string.IsNullOrEmpty(xmlFileName))
                return;
            bool answer = CreateCertificateWithDSM();
            if (answer)
                XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_CERTSENTTODSM"), "LARS II", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraScrollableControlCertificate = new DevExpress.XtraEditors.XtraScrollableControl();
            this.dateEditNextDate = new DevExpress.XtraEditors.DateEdit();
            this.labelNextDate = new DevExpress.XtraEditors.LabelControl();
            this.labelAssessmentDate = new DevExpress.XtraEditors.LabelControl();
            this.dateEditAssessment = new DevExpress.XtraEditors.DateEdit();
            this.labelcreateCertificate = new System.Windows.Forms.Label();
            this.simpleButtonCertificate = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControlCertificate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAssessment.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAssessment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraScrollableControlCertificate
            // 
            this.xtraScrollableControlCertificate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControlCertificate.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControlCertificate.AutoScrollMinSize = new System.Drawing.Size(609, 316);
            this.xtraScrollableControlCertificate.Controls.Add(this.dateEditNextDate);
            this.xtraScrollableControlCertificate.Controls.Add(this.labelNextDate);
            this.xtraScrollableControlCertificate.Controls.Add(this.labelAssessmentDate);
            this.xtraScrollableControlCertificate.Controls.Add(this.dateEditAssessment);
            this.xtraScrollableControlCertificate.Controls.Add(this.labelcreateCertificate);
            this.xtraScrollableControlCertificate.Controls.Add(this.simpleButtonCertificate);
            this.xtraScrollableControlCertificate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControlCertificate.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControlCertificate.Name = "xtraScrollableControlCertificate";
            this.xtraScrollableControlCertificate.Size = new System.Drawing.Size(614, 417);
            this.xtraScrollableControlCertificate.TabIndex = 1;
            // 
            // dateEditNextDate
            // 
            this.dateEditNextDate.EditValue = null;
            this.dateEditNextDate.Location = new System.Drawing.Point(166, 108);
            this.dateEditNextDate.Name = "dateEditNextDate";
            this.dateEditNextDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditNextDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditNextDate.Size = new System.Drawing.Size(100, 20);
            this.dateEditNextDate.TabIndex = 9;
            // 
            // labelNextDate
            // 
            this.labelNextDate.Location = new System.Drawing.Point(22, 111);
            this.labelNextDate.Name = "labelNextDate";
            this.labelNextDate.Size = new System.Drawing.Size(113, 13);
            this.labelNextDate.TabIndex = 8;
            this.labelNextDate.Text = "Next Assessment Date:";
            // 
            // labelAssessmentDate
            // 
            this.labelAssessmentDate.Location = new System.Drawing.Point(22, 85);
            this.labelAssessmentDate.Name = "labelAssessmentDate";
            this.labelAssessmentDate.Size = new System.Drawing.Size(87, 13);
            this.labelAssessmentDate.TabIndex = 7;
            this.labelAssessmentDate.Text = "Assessment Date:";
            // 
            // dateEditAssessment
            // 
            this.dateEditAssessment.EditValue = null;
            this.dateEditAssessment.Location = new System.Drawing.Point(166, 82);
            this.dateEditAssessment.Name = "dateEditAssessment";
            this.dateEditAssessment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditAssessment.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditAssessment.Size = new System.Drawing.Size(100, 20);
            this.dateEditAssessment.TabIndex = 6;
            // 
            // labelcreateCertificate
            // 
            this.labelcreateCertificate.AutoSize = true;
            this.labelcreateCertificate.ForeColor = System.Drawing.Color.Green;
            this.labelcreateCertificate.Location = new System.Drawing.Point(21, 49);
            this.labelcreateCertificate.Name = "labelcreateCertificate";
            this.labelcreateCertificate.Size = new System.Drawing.Size(93, 13);
            this.labelcreateCertificate.TabIndex = 5;
            this.labelcreateCertificate.Text = "Create Certificate";
            // 
            // simpleButtonCertificate
            // 
            this.simpleButtonCertificate.Enabled = false;
            this.simpleButtonCertificate.Location = new System.Drawing.Point(22, 23);
            this.simpleButtonCertificate.Name = "simpleButtonCertificate";
            this.simpleButtonCertificate.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonCertificate.TabIndex = 1;
            this.simpleButtonCertificate.Text = "Certificate";
            this.simpleButtonCertificate.Click += new System.EventHandler(this.CertificateButton_Click);
            // 
            // CCCertificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControlCertificate);
            this.Name = "CCCertificate";
            this.Size = new System.Drawing.Size(614, 417);
            this.xtraScrollableControlCertificate.ResumeLayout(false);
            this.xtraScrollableControlCertificate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditNextDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAssessment.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAssessment.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlCertificate;
        private SimpleButton simpleButtonCertificate;
        private Label labelcreateCertificate;
        private DevExpress.XtraEditors.DateEdit dateEditNextDate;
        private LabelControl labelNextDate;
        private LabelControl labelAssessmentDate;
        private DevExpress.XtraEditors.DateEdit dateEditAssessment;
    }
}
