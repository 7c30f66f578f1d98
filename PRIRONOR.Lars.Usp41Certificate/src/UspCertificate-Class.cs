namespace PRIRONOR.Lars.Usp41Certificate
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;
    using PRIRONOR.Lars.Core.ArmService;
    using PRIRONOR.Lars.Core.DSMTools;
    using System.Xml;
    using System.IO;

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class UspCertificate
    {
        private string serviceToolVersionField;

        private string nameField;

        private Code codeField;

        private DocumentTypeCode documentTypeCodeField;

        private OptionsPerformed optionsPerformedField;

        private Customer customerField;

        private Device deviceField;

        private SelectedAccuracyTests selectedAccuracyTestsField;

        private bool useCmvField;

        private SelectedWeights selectedWeightsField;

        private Repeatability repeatabilityField;

        private Eccentricity eccentricityField;

        private ErrorOfIndication errorOfIndicationField;

        private AccuracySummary accuracySummaryField;

        private Sensitivity sensitivityField;

        private Nullable<DateTime> nextCalibrationDateField;

        private bool nextCalibrationDateFieldSpecified;

        private string remarksField;

        private DateTime calibrationDateField;

        private bool calibrationDateFieldSpecified;

        private string formNumberField;

        //Repeatability tests as found
        private List<RepeatabilityTestBase> repeatabilityAsFoundTestsList;
        //Repeatability tests as left
        private List<RepeatabilityTestBase> repeatabilityAsLeftTestsList;

        public UspCertificate()
        {
            this.Name = "USPL";
            this.Code = Code.USPL;
            this.DocumentTypeCode = DocumentTypeCode.USPL;
            this.Customer = new Customer();
            this.Device = new Device();
            this.AccuracySummary = new AccuracySummary();
            this.AccuracySummary.AsFoundEccentricityResult = ResultValuesType.Na;
            this.AccuracySummary.AsLeftEccentricityResult = ResultValuesType.Na;
            this.AccuracySummary.AsFoundErrorOfIndicationResult = ResultValuesType.Na;
            this.AccuracySummary.AsLeftErrorOfIndicationResult = ResultValuesType.Na;
            this.AccuracySummary.AsFoundSensitivityResult = ResultValuesType.Na;
            this.AccuracySummary.AsLeftSensitivityResult = ResultValuesType.Na;
            this.SelectedAccuracyTests = new SelectedAccuracyTests();
            this.Eccentricity = new Eccentricity();
            this.Repeatability = new Repeatability();
            this.ErrorOfIndication = new ErrorOfIndication();
            this.Sensitivity = new Sensitivity();
            this.SelectedWeights = new SelectedWeights();
        }

        //Called whenever a new USP certificate is requested.
        public void Reset()
        {
            this.repeatabilityAsFoundTestsList = null;
            this.repeatabilityAsLeftTestsList = null;
            this.AccuracySummary = new AccuracySummary();
            this.AccuracySummary.AsFoundEccentricityResult = ResultValuesType.Na;
            this.AccuracySummary.AsLeftEccentricityResult = ResultValuesType.Na;
            this.AccuracySummary.AsFoundErrorOfIndicationResult = ResultValuesType.Na;
            this.AccuracySummary.AsLeftErrorOfIndicationResult = ResultValuesType.Na;
            this.AccuracySummary.AsFoundSensitivityResult = ResultValuesType.Na;
            this.AccuracySummary.AsLeftSensitivityResult = ResultValuesType.Na;
            this.SelectedAccuracyTests = new SelectedAccuracyTests();
            this.Eccentricity = new Eccentricity();
            this.Repeatability = new Repeatability();
            this.ErrorOfIndication = new ErrorOfIndication();
            this.Sensitivity = new Sensitivity();
            this.SelectedWeights = new SelectedWeights();
        }

        //----------------------------------------------------------
        public void SetOptionsPerformed(bool asFound)
        {
            if (asFound)
                this.OptionsPerformed = OptionsPerformed.AsFoundOnly;
            else
                this.OptionsPerformed = OptionsPerformed.AsLeftOnly;
        }

        public void SetSelectedAccuracyTests(bool eccentricity, bool linearity, bool sensitivity)
        {
            if (eccentricity)
                this.SelectedAccuracyTests.EccentricityAccuracyTest = true;
            if (linearity)
                this.SelectedAccuracyTests.ErrorOfIndicationAccuracyTest = true;
            if (sensitivity)
                this.SelectedAccuracyTests.SensitivityAccuracyTest = true;
        }

        public void SetUseCMV(bool useCmv)
        {
            this.UseCmv = useCmv;
        }

        public void SetSelectedWeights(string equipmentNumber, string weightClass)
        {
            this.SelectedWeights.WeightEquipment.EquipmentNumber = equipmentNumber;
            this.SelectedWeights.WeightEquipment.Class = weightClass;
        }

        public void SetCustomer(PRIRONOR.Lars.Core.ArmService.Customer customer)
        {
            this.Customer.Name = customer.Name;
            this.Customer.Name2 = customer.Name2;
            this.Customer.Name3 = customer.Name3;
            this.Customer.Address1 = customer.Address1;
            this.Customer.Address2 = customer.Address2;
            this.Customer.City = customer.City;
            this.Customer.State = customer.StateProvince;
            this.Customer.Country = customer.Country;
            this.Customer.PostalCode = customer.PostalCode;
        }

        public void SetDevice(PRIRONOR.Lars.Core.ArmService.Device device)
        {
            SetDevice(device, null, null, null);
        }

        public void SetDevice(PRIRONOR.Lars.Core.ArmService.Device device, string terminalAssetNumber, string terminalModel, string terminalSerialNumber)
        {
            string alternateModelName = device.ModelName;
            this.Device.Model = alternateModelName;
            this.Device.Manufacturer = device.Manufacturer;
            this.Device.SerialNumber = device.SerialNumber;
            this.Device.AlternateModelName = device.AlternateModelName;
            this.Device.AssetNumber = device.AssetNumber;
            //Terminal asset, model and serial number for terminal plus indicator
            this.Device.TerminalAssetNumber = terminalAssetNumber;
            this.Device.TerminalModel = terminalModel;
            this.Device.TerminalSerialNumber = terminalSerialNumber;

            //Create Ranges from the Device
            List<Range> ranges = new List<Range>();
            for (int i = 0; i < device.DeviceConfigurationWeighingData.Ranges; i++)
            {
                Range range = new Range();
                if (i < 1) //For Single interval balances
                {
                    range.MaxCapacity = device.DeviceConfigurationWeighingData.Capacity1.ToString();
                    range.Readability = device.DeviceConfigurationWeighingData.D1.ToString();
                    range.Verification = device.DeviceConfigurationWeighingData.E1.ToString();
                    range.Number = i + 1;
                }
                else if (i < 2) //For Dual interval balances
                {
                    range.MaxCapacity = device.DeviceConfigurationWeighingData.Capacity2.ToString();
                    range.Readability = device.DeviceConfigurationWeighingData.D2.ToString();
                    range.Verification = device.DeviceConfigurationWeighingData.E2.ToString();
                    range.Number = i + 1;
                }
                else if (i < 3)
                {
                    range.MaxCapacity = device.DeviceConfigurationWeighingData.Capacity3.ToString();
                    range.Readability = device.DeviceConfigurationWeighingData.D3.ToString();
                    range.Verification = device.DeviceConfigurationWeighingData.E3.ToString();
                    range.Number = i + 1;
                }
                else//For Multi interval balances.
                {
                    range.MaxCapacity = device.DeviceConfigurationWeighingData.Capacity3.ToString();
                    range.Readability = device.DeviceConfigurationWeighingData.D3.ToString();
                    range.Verification = device.DeviceConfigurationWeighingData.E3.ToString();
                    range.Number = i + 1;
                }
                ranges.Add(range);
            }
            this.Device.Ranges = ranges.ToArray();

            this.Device.UnitOfMeasure = device.DeviceConfigurationWeighingData.UnitOfMeasure;
            this.Device.Class = device.DeviceConfigurationWeighingData.Class;

            if (device.DeviceConfigurationWeighingData.RangeType.IndexOf("Single") > -1)
            {
                this.Device.InstrumentType = InstrumentType.SingleRange;
            }
            else if (device.DeviceConfigurationWeighingData.RangeType.IndexOf("Dual") > -1)
            {
                this.Device.InstrumentType = InstrumentType.MultiRange;
            }
            else
            {
                this.Device.InstrumentType = InstrumentType.MultiInterval;
            }

            //set the location
            this.Customer.Building = device.Building;
            this.Customer.Floor = device.Floor;
            this.Customer.Room = device.Room;
            this.Customer.LocationNumber = device.Location;
            if (this.Customer.LocationNumber == null)
            {
                this.Customer.LocationNumber = string.Empty;
            }
        }

        //Stores the repeatability test as found or as left
        public void AddRepeatabilityTest(bool asFoundTest, RepeatabilityTestBase repeatabilityTest)
        {
            if (asFoundTest)
            {
                if (repeatabilityAsFoundTestsList == null)
                    repeatabilityAsFoundTestsList = new List<RepeatabilityTestBase>();
                repeatabilityTest.Order = repeatabilityAsFoundTestsList.Count + 1;
                repeatabilityAsFoundTestsList.Add(repeatabilityTest);
                this.Repeatability.RepeatabilityAsFoundTests = repeatabilityAsFoundTestsList.ToArray();
            }
            else
            {
                if (repeatabilityAsLeftTestsList == null)
                    repeatabilityAsLeftTestsList = new List<RepeatabilityTestBase>();
                repeatabilityTest.Order = repeatabilityAsLeftTestsList.Count + 1;
                repeatabilityAsLeftTestsList.Add(repeatabilityTest);
                this.Repeatability.RepeatabilityAsLeftTests = repeatabilityAsLeftTestsList.ToArray();
            }
        }

        public void SetEccentricityTest(EccentricityTestBase eccentricityTest)
        {
            eccentricityTest.Order = 1;
            if (this.OptionsPerformed == OptionsPerformed.AsFoundOnly)
            {
                this.AccuracySummary.AsFoundEccentricityResult = eccentricityTest.AsFoundDeviationResult;
            }
            else
            {
                this.AccuracySummary.AsLeftEccentricityResult = eccentricityTest.AsLeftDeviationResult;
            }
            this.Eccentricity.EccentricityTest = eccentricityTest;
        }

        public void SetLinearityTest(ErrorOfIndicationTestBase linearityTest)
        {
            if (this.OptionsPerformed == OptionsPerformed.AsFoundOnly)
            {
                this.AccuracySummary.AsFoundErrorOfIndicationResult = linearityTest.AsFoundToleranceResult;
            }
            else
            {
                this.AccuracySummary.AsLeftErrorOfIndicationResult = linearityTest.AsLeftToleranceResult;
            }
            this.ErrorOfIndication.ErrorOfIndicationTest = linearityTest;
        }

        public void SetSensitivity(SensitivityTest sensitivityTest)
        {
            if (this.OptionsPerformed == OptionsPerformed.AsFoundOnly)
            {
                this.AccuracySummary.AsFoundSensitivityResult = sensitivityTest.SensitivityAsFound.DeviationResult;
            }
            else
            {
                this.AccuracySummary.AsLeftSensitivityResult = sensitivityTest.SensitivityAsLeft.DeviationResult;
            }
            this.Sensitivity.SensitivityTest = sensitivityTest;
        }

        public void SaveSelectedWeights(WeightEquipment equipment)
        {
            if (this.SelectedWeights.WeightEquipment == null)
            {
                this.SelectedWeights.WeightEquipment = new WeightEquipment();
            }

            this.SelectedWeights.WeightEquipment.EquipmentNumber = equipment.EquipmentNumber;
            this.SelectedWeights.WeightEquipment.Class = equipment.Class;
            this.SelectedWeights.WeightEquipment.CertificateNumber = equipment.CertificateNumber;
            this.SelectedWeights.WeightEquipment.DateOfIssue = equipment.DateOfIssue;
            this.SelectedWeights.WeightEquipment.CalibrationDue = equipment.CalibrationDue;
            this.SelectedWeights.WeightEquipment.WeightSetType = equipment.WeightSetType;
        }

        string GetFormNumber()
        {
            string xmlParameters = @"DRM/ApplicationSettings/Application[@Name='Lars II']/View3[@Name='USP Settings']/";
            string formNumber = string.Empty;
            XmlDocument xmlDrmDocument = DsmService.GetDRM(DsmService.Instance.UtilitiesClient.GetDsmUserName(), ServiceTools.Carrier);

            XmlNode node = xmlDrmDocument.SelectSingleNode(xmlParameters + "Setting2");
            if (node != null)
            {
                formNumber = node.InnerText;
            }
            return formNumber;
        }

        public bool CreateXmlFile(string fileName)
        {
            FormNumber = GetFormNumber();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PRIRONOR.Lars.Usp41Certificate.UspCertificate));

                using (TextWriter textWriter = new StreamWriter(fileName))
                {
                    serializer.Serialize(textWriter, this);
                    textWriter.Close();
                }

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <remarks/>
        public string ServiceToolVersion
        {
            get
            {
                return this.serviceToolVersionField;
            }
            set
            {
                this.serviceToolVersionField = value;
            }
        }

        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        public Code Code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        /// <remarks/>
        public DocumentTypeCode DocumentTypeCode
        {
            get
            {
                return this.documentTypeCodeField;
            }
            set
            {
                this.documentTypeCodeField = value;
            }
        }

        /// <remarks/>
        public OptionsPerformed OptionsPerformed
        {
            get
            {
                return this.optionsPerformedField;
            }
            set
            {
                this.optionsPerformedField = value;
            }
        }

        /// <remarks/>
        public Customer Customer
        {
            get
            {
                return this.customerField;
            }
            set
            {
                this.customerField = value;
            }
        }

        /// <remarks/>
        public Device Device
        {
            get
            {
                return this.deviceField;
            }
            set
            {
                this.deviceField = value;
            }
        }

        /// <remarks/>
        public SelectedAccuracyTests SelectedAccuracyTests
        {
            get
            {
                return this.selectedAccuracyTestsField;
            }
            set
            {
                this.selectedAccuracyTestsField = value;
            }
        }

        /// <remarks/>
        public bool UseCmv
        {
            get
            {
                return this.useCmvField;
            }
            set
            {
                this.useCmvField = value;
            }
        }

        /// <remarks/>
        public SelectedWeights SelectedWeights
        {
            get
            {
                return this.selectedWeightsField;
            }
            set
            {
                this.selectedWeightsField = value;
            }
        }

        /// <remarks/>
        public Repeatability Repeatability
        {
            get
            {
                return this.repeatabilityField;
            }
            set
            {
                this.repeatabilityField = value;
            }
        }

        /// <remarks/>
        public Eccentricity Eccentricity
        {
            get
            {
                return this.eccentricityField;
            }
            set
            {
                this.eccentricityField = value;
            }
        }

        /// <remarks/>
        public ErrorOfIndication ErrorOfIndication
        {
            get
            {
                return this.errorOfIndicationField;
            }
            set
            {
                this.errorOfIndicationField = value;
            }
        }

        /// <remarks/>
        public AccuracySummary AccuracySummary
        {
            get
            {
                return this.accuracySummaryField;
            }
            set
            {
                this.accuracySummaryField = value;
            }
        }

        /// <remarks/>
        public Sensitivity Sensitivity
        {
            get
            {
                return this.sensitivityField;
            }
            set
            {
                this.sensitivityField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public Nullable<DateTime> NextCalibrationDate
        {
            get
            {
                return this.nextCalibrationDateField;
            }
            set
            {
                this.nextCalibrationDateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool NextCalibrationDateSpecified
        {
            get
            {
                return this.nextCalibrationDateFieldSpecified;
            }
            set
            {
                this.nextCalibrationDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string Remarks
        {
            get
            {
                return this.remarksField;
            }
            set
            {
                this.remarksField = value;
            }
        }

        /// <remarks/>
        public DateTime CalibrationDate
        {
            get
            {
                return this.calibrationDateField;
            }
            set
            {
                this.calibrationDateField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool CalibrationDateSpecified
        {
            get
            {
                return this.calibrationDateFieldSpecified;
            }
            set
            {
                this.calibrationDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string FormNumber
        {
            get
            {
                return this.formNumberField;
            }
            set
            {
                this.formNumberField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------------

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Customer
    {

        private string locationNumberField;

        private string nameField;

        private string name2Field;

        private string name3Field;

        private string name4Field;

        private string address1Field;

        private string address2Field;

        private string address3Field;

        private string address4Field;

        private string address5Field;

        private string cityField;

        private string stateField;

        private string countryField;

        private string postalCodeField;

        private string phoneNumberField;

        private string contactField;

        private string buildingField;

        private string roomField;

        private string floorField;

        private string orderNumberField;

        /// <remarks/>
        public string LocationNumber
        {
            get
            {
                return this.locationNumberField;
            }
            set
            {
                this.locationNumberField = value;
            }
        }

        /// <remarks/>
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Name2
        {
            get
            {
                return this.name2Field;
            }
            set
            {
                this.name2Field = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Name3
        {
            get
            {
                return this.name3Field;
            }
            set
            {
                this.name3Field = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Name4
        {
            get
            {
                return this.name4Field;
            }
            set
            {
                this.name4Field = value;
            }
        }

        /// <remarks/>
        public string Address1
        {
            get
            {
                return this.address1Field;
            }
            set
            {
                this.address1Field = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Address2
        {
            get
            {
                return this.address2Field;
            }
            set
            {
                this.address2Field = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Address3
        {
            get
            {
                return this.address3Field;
            }
            set
            {
                this.address3Field = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Address4
        {
            get
            {
                return this.address4Field;
            }
            set
            {
                this.address4Field = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Address5
        {
            get
            {
                return this.address5Field;
            }
            set
            {
                this.address5Field = value;
            }
        }

        /// <remarks/>
        public string City
        {
            get
            {
                return this.cityField;
            }
            set
            {
                this.cityField = value;
            }
        }

        /// <remarks/>
        public string State
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        /// <remarks/>
        public string Country
        {
            get
            {
                return this.countryField;
            }
            set
            {
                this.countryField = value;
            }
        }

        /// <remarks/>
        public string PostalCode
        {
            get
            {
                return this.postalCodeField;
            }
            set
            {
                this.postalCodeField = value;
            }
        }

        /// <remarks/>
        public string PhoneNumber
        {
            get
            {
                return this.phoneNumberField;
            }
            set
            {
                this.phoneNumberField = value;
            }
        }

        /// <remarks/>
        public string Contact
        {
            get
            {
                return this.contactField;
            }
            set
            {
                this.contactField = value;
            }
        }

        /// <remarks/>
        public string Building
        {
            get
            {
                return this.buildingField;
            }
            set
            {
                this.buildingField = value;
            }
        }

        /// <remarks/>
        public string Room
        {
            get
            {
                return this.roomField;
            }
            set
            {
                this.roomField = value;
            }
        }

        /// <remarks/>
        public string Floor
        {
            get
            {
                return this.floorField;
            }
            set
            {
                this.floorField = value;
            }
        }

        /// <remarks/>
        public string OrderNumber
        {
            get
            {
                return this.orderNumberField;
            }
            set
            {
                this.orderNumberField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Device
    {

        private string modelField;

        private string manufacturerField;

        private string serialNumberField;

        //Terminal asset, terminal model and terminal serial number
        private string terminalAssetNumberField;

        private string terminalModelField;

        private string terminalSerialNumberField;

        private string alternateModelNameField;

        private string assetNumberField;

        private Range[] rangesField;

        private string unitOfMeasureField;

        private string classField;

        private InstrumentType instrumentTypeField;

        /// <remarks/>
        public string Model
        {
            get
            {
                return this.modelField;
            }
            set
            {
                this.modelField = value;
            }
        }

        /// <remarks/>
        public string Manufacturer
        {
            get
            {
                return this.manufacturerField;
            }
            set
            {
                this.manufacturerField = value;
            }
        }

        /// <remarks/>
        public string SerialNumber
        {
            get
            {
                return this.serialNumberField;
            }
            set
            {
                this.serialNumberField = value;
            }
        }

        /// <remarks/>
        public string TerminalAssetNumber
        {
            get
            {
                return this.terminalAssetNumberField;
            }
            set
            {
                this.terminalAssetNumberField = value;
            }
        }

        /// <remarks/>
        public string TerminalModel
        {
            get
            {
                return this.terminalModelField;
            }
            set
            {
                this.terminalModelField = value;
            }
        }

        /// <remarks/>
        public string TerminalSerialNumber
        {
            get
            {
                return this.terminalSerialNumberField;
            }
            set
            {
                this.terminalSerialNumberField = value;
            }
        }
        /// <remarks/>
        public string AlternateModelName
        {
            get
            {
                return this.alternateModelNameField;
            }
            set
            {
                this.alternateModelNameField = value;
            }
        }

        /// <remarks/>
        public string AssetNumber
        {
            get
            {
                return this.assetNumberField;
            }
            set
            {
                this.assetNumberField = value;
            }
        }

        /// <remarks/>
        [XmlArrayItemAttribute("Range", IsNullable = false)]
        public Range[] Ranges
        {
            get
            {
                return this.rangesField;
            }
            set
            {
                this.rangesField = value;
            }
        }

        /// <remarks/>
        public string UnitOfMeasure
        {
            get
            {
                return this.unitOfMeasureField;
            }
            set
            {
                this.unitOfMeasureField = value;
            }
        }

        /// <remarks/>
        public string Class
        {
            get
            {
                return this.classField;
            }
            set
            {
                this.classField = value;
            }
        }

        /// <remarks/>
        public InstrumentType InstrumentType
        {
            get
            {
                return this.instrumentTypeField;
            }
            set
            {
                this.instrumentTypeField = value;
            }
        }
    }

    //---------------------------------------------------------------------------------------------
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Range
    {

        private string maxCapacityField;

        private string readabilityField;

        private string verificationField;

        private int numberField;

        /// <remarks/>
        public string MaxCapacity
        {
            get
            {
                return this.maxCapacityField;
            }
            set
            {
                this.maxCapacityField = value;
            }
        }

        /// <remarks/>
        public string Readability
        {
            get
            {
                return this.readabilityField;
            }
            set
            {
                this.readabilityField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(IsNullable = true)]
        public string Verification
        {
            get
            {
                return this.verificationField;
            }
            set
            {
                this.verificationField = value;
            }
        }

        /// <remarks/>
        public int Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }
    }
}
