namespace DSMInterface.DSMService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class SequenceNumberData {
        
        private int sequenceNumberField;
        
        private string serviceProviderIDField;
        
        private string serviceTerritoryField;
        
        private string serviceToolField;
        
        public int sequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        public string serviceProviderID {
            get {
                return this.serviceProviderIDField;
            }
            set {
                this.serviceProviderIDField = value;
            }
        }
        
        public string serviceTerritory {
            get {
                return this.serviceTerritoryField;
            }
            set {
                this.serviceTerritoryField = value;
            }
        }
        
        public string serviceTool {
            get {
                return this.serviceToolField;
            }
            set {
                this.serviceToolField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class ServiceProvider {
        
        private string serviceProviderIDField;
        
        private string nameField;
        
        private string address1Field;
        
        private string address2Field;
        
        private string address3Field;
        
        private string phoneField;
        
        public string ServiceProviderID {
            get {
                return this.serviceProviderIDField;
            }
            set {
                this.serviceProviderIDField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        public string Address3 {
            get {
                return this.address3Field;
            }
            set {
                this.address3Field = value;
            }
        }
        
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Manufacturer {
        
        private string manufacturerNameField;
        
        private int pendingOrderField;
        
        private string technicianIDField;
        
        private System.DateTime changeDateField;
        
        private int sequenceNumberField;
        
        private bool deletedField;
        
        private bool dataHasChangedField;
        
        private bool dataIsNewField;
        
        public string ManufacturerName {
            get {
                return this.manufacturerNameField;
            }
            set {
                this.manufacturerNameField = value;
            }
        }
        
        public int PendingOrder {
            get {
                return this.pendingOrderField;
            }
            set {
                this.pendingOrderField = value;
            }
        }
        
        public string TechnicianID {
            get {
                return this.technicianIDField;
            }
            set {
                this.technicianIDField = value;
            }
        }
        
        public System.DateTime ChangeDate {
            get {
                return this.changeDateField;
            }
            set {
                this.changeDateField = value;
            }
        }
        
        public int SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        public bool DataHasChanged {
            get {
                return this.dataHasChangedField;
            }
            set {
                this.dataHasChangedField = value;
            }
        }
        
        public bool DataIsNew {
            get {
                return this.dataIsNewField;
            }
            set {
                this.dataIsNewField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class ActivityLog {
        
        private string serviceToolField;
        
        private string messageField;
        
        private string areaOccurredField;
        
        private System.DateTime timeStampField;
        
        private bool isErrorField;
        
        private string technicianIDField;
        
        public string ServiceTool {
            get {
                return this.serviceToolField;
            }
            set {
                this.serviceToolField = value;
            }
        }
        
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public string AreaOccurred {
            get {
                return this.areaOccurredField;
            }
            set {
                this.areaOccurredField = value;
            }
        }
        
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public bool IsError {
            get {
                return this.isErrorField;
            }
            set {
                this.isErrorField = value;
            }
        }
        
        public string TechnicianID {
            get {
                return this.technicianIDField;
            }
            set {
                this.technicianIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Customer {
        
        private string customerIDField;
        
        private string nameField;
        
        private string address1Field;
        
        private string address2Field;
        
        private string cityField;
        
        private string stateProvinceField;
        
        private string postalCodeField;
        
        private string countryField;
        
        private int pendingOrderField;
        
        private string technicianIDField;
        
        private System.DateTime changeDateField;
        
        private int sequenceNumberField;
        
        private bool deletedField;
        
        private bool dataHasChangedField;
        
        private bool dataIsNewField;
        
        private ServiceTerritoryData[] serviceProvidersField;
        
        public string CustomerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string StateProvince {
            get {
                return this.stateProvinceField;
            }
            set {
                this.stateProvinceField = value;
            }
        }
        
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public int PendingOrder {
            get {
                return this.pendingOrderField;
            }
            set {
                this.pendingOrderField = value;
            }
        }
        
        public string TechnicianID {
            get {
                return this.technicianIDField;
            }
            set {
                this.technicianIDField = value;
            }
        }
        
        public System.DateTime ChangeDate {
            get {
                return this.changeDateField;
            }
            set {
                this.changeDateField = value;
            }
        }
        
        public int SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        public bool DataHasChanged {
            get {
                return this.dataHasChangedField;
            }
            set {
                this.dataHasChangedField = value;
            }
        }
        
        public bool DataIsNew {
            get {
                return this.dataIsNewField;
            }
            set {
                this.dataIsNewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ServiceTerritoryData[] ServiceProviders {
            get {
                return this.serviceProvidersField;
            }
            set {
                this.serviceProvidersField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class ServiceTerritoryData {
        
        private string serviceTerritoryField;
        
        private string serviceProviderIDField;
        
        public string ServiceTerritory {
            get {
                return this.serviceTerritoryField;
            }
            set {
                this.serviceTerritoryField = value;
            }
        }
        
        public string ServiceProviderID {
            get {
                return this.serviceProviderIDField;
            }
            set {
                this.serviceProviderIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Temperature {
        
        private int timeIntervalField;
        
        private int targetTempField;
        
        private int orderField;
        
        public int TimeInterval {
            get {
                return this.timeIntervalField;
            }
            set {
                this.timeIntervalField = value;
            }
        }
        
        public int TargetTemp {
            get {
                return this.targetTempField;
            }
            set {
                this.targetTempField = value;
            }
        }
        
        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Linearity {
        
        private decimal referenceWeightField;
        
        private decimal toleranceField;
        
        private decimal maxCapField;
        
        private decimal incrementField;
        
        private bool absoluteField;
        
        public decimal ReferenceWeight {
            get {
                return this.referenceWeightField;
            }
            set {
                this.referenceWeightField = value;
            }
        }
        
        public decimal Tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }
        
        public decimal MaxCap {
            get {
                return this.maxCapField;
            }
            set {
                this.maxCapField = value;
            }
        }
        
        public decimal Increment {
            get {
                return this.incrementField;
            }
            set {
                this.incrementField = value;
            }
        }
        
        public bool Absolute {
            get {
                return this.absoluteField;
            }
            set {
                this.absoluteField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Repeatability {
        
        private decimal referenceWeightField;
        
        private decimal toleranceField;
        
        private int pointsField;
        
        public decimal ReferenceWeight {
            get {
                return this.referenceWeightField;
            }
            set {
                this.referenceWeightField = value;
            }
        }
        
        public decimal Tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }
        
        public int Points {
            get {
                return this.pointsField;
            }
            set {
                this.pointsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class TemperatureTolerance {
        
        private int toleranceAboveField;
        
        private int toleranceBelowField;
        
        private string unitOfMeasureField;
        
        public int ToleranceAbove {
            get {
                return this.toleranceAboveField;
            }
            set {
                this.toleranceAboveField = value;
            }
        }
        
        public int ToleranceBelow {
            get {
                return this.toleranceBelowField;
            }
            set {
                this.toleranceBelowField = value;
            }
        }
        
        public string UnitOfMeasure {
            get {
                return this.unitOfMeasureField;
            }
            set {
                this.unitOfMeasureField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Eccentricity {
        
        private decimal referenceWeightField;
        
        private decimal toleranceField;
        
        private string platterShapeField;
        
        public decimal ReferenceWeight {
            get {
                return this.referenceWeightField;
            }
            set {
                this.referenceWeightField = value;
            }
        }
        
        public decimal Tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }
        
        public string PlatterShape {
            get {
                return this.platterShapeField;
            }
            set {
                this.platterShapeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Sensitivity {
        
        private decimal referenceWeightField;
        
        private decimal toleranceField;
        
        private string weightClassField;
        
        public decimal ReferenceWeight {
            get {
                return this.referenceWeightField;
            }
            set {
                this.referenceWeightField = value;
            }
        }
        
        public decimal Tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }
        
        public string WeightClass {
            get {
                return this.weightClassField;
            }
            set {
                this.weightClassField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class ConfigurationWeighing {
        
        private string configurationField;
        
        private decimal capacity1Field;
        
        private System.Nullable<decimal> capacity2Field;
        
        private System.Nullable<decimal> capacity3Field;
        
        private System.Nullable<decimal> capacity4Field;
        
        private decimal d1Field;
        
        private System.Nullable<decimal> d2Field;
        
        private System.Nullable<decimal> d3Field;
        
        private System.Nullable<decimal> d4Field;
        
        private System.Nullable<decimal> e1Field;
        
        private System.Nullable<decimal> e2Field;
        
        private System.Nullable<decimal> e3Field;
        
        private System.Nullable<decimal> e4Field;
        
        private string rangeTypeField;
        
        private string classField;
        
        private string unitOfMeasureField;
        
        private bool customConfigurationField;
        
        private int pendingOrderField;
        
        private string technicianIDField;
        
        private System.DateTime changeDateField;
        
        private bool dataHasChangedField;
        
        private bool dataIsNewField;
        
        private Sensitivity sensitivityField;
        
        private Eccentricity eccentricityField;
        
        private TemperatureTolerance temperatureToleranceField;
        
        private Repeatability repeatabilityField;
        
        private Linearity linearityField;
        
        private Temperature[] temperatureListField;
        
        public string Configuration {
            get {
                return this.configurationField;
            }
            set {
                this.configurationField = value;
            }
        }
        
        public decimal Capacity1 {
            get {
                return this.capacity1Field;
            }
            set {
                this.capacity1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Capacity2 {
            get {
                return this.capacity2Field;
            }
            set {
                this.capacity2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Capacity3 {
            get {
                return this.capacity3Field;
            }
            set {
                this.capacity3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Capacity4 {
            get {
                return this.capacity4Field;
            }
            set {
                this.capacity4Field = value;
            }
        }
        
        public decimal d1 {
            get {
                return this.d1Field;
            }
            set {
                this.d1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> d2 {
            get {
                return this.d2Field;
            }
            set {
                this.d2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> d3 {
            get {
                return this.d3Field;
            }
            set {
                this.d3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> d4 {
            get {
                return this.d4Field;
            }
            set {
                this.d4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e1 {
            get {
                return this.e1Field;
            }
            set {
                this.e1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e2 {
            get {
                return this.e2Field;
            }
            set {
                this.e2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e3 {
            get {
                return this.e3Field;
            }
            set {
                this.e3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e4 {
            get {
                return this.e4Field;
            }
            set {
                this.e4Field = value;
            }
        }
        
        public string RangeType {
            get {
                return this.rangeTypeField;
            }
            set {
                this.rangeTypeField = value;
            }
        }
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string UnitOfMeasure {
            get {
                return this.unitOfMeasureField;
            }
            set {
                this.unitOfMeasureField = value;
            }
        }
        
        public bool CustomConfiguration {
            get {
                return this.customConfigurationField;
            }
            set {
                this.customConfigurationField = value;
            }
        }
        
        public int PendingOrder {
            get {
                return this.pendingOrderField;
            }
            set {
                this.pendingOrderField = value;
            }
        }
        
        public string TechnicianID {
            get {
                return this.technicianIDField;
            }
            set {
                this.technicianIDField = value;
            }
        }
        
        public System.DateTime ChangeDate {
            get {
                return this.changeDateField;
            }
            set {
                this.changeDateField = value;
            }
        }
        
        public bool DataHasChanged {
            get {
                return this.dataHasChangedField;
            }
            set {
                this.dataHasChangedField = value;
            }
        }
        
        public bool DataIsNew {
            get {
                return this.dataIsNewField;
            }
            set {
                this.dataIsNewField = value;
            }
        }
        
        public Sensitivity Sensitivity {
            get {
                return this.sensitivityField;
            }
            set {
                this.sensitivityField = value;
            }
        }
        
        public Eccentricity Eccentricity {
            get {
                return this.eccentricityField;
            }
            set {
                this.eccentricityField = value;
            }
        }
        
        public TemperatureTolerance TemperatureTolerance {
            get {
                return this.temperatureToleranceField;
            }
            set {
                this.temperatureToleranceField = value;
            }
        }
        
        public Repeatability Repeatability {
            get {
                return this.repeatabilityField;
            }
            set {
                this.repeatabilityField = value;
            }
        }
        
        public Linearity Linearity {
            get {
                return this.linearityField;
            }
            set {
                this.linearityField = value;
            }
        }
        
        public Temperature[] TemperatureList {
            get {
                return this.temperatureListField;
            }
            set {
                this.temperatureListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class Model {
        
        private string modelNameField;
        
        private string productHierarchyField;
        
        private string materialDescriptionField;
        
        private string manufacturerField;
        
        private bool sAPDefinedField;
        
        private string modelTypeField;
        
        private string familyField;
        
        private int pendingOrderField;
        
        private string technicianIDField;
        
        private System.DateTime changeDateField;
        
        private int sequenceNumberField;
        
        private bool deletedField;
        
        private bool dataHasChangedField;
        
        private bool dataIsNewField;
        
        private ConfigurationWeighing[] configurationWeighingsField;
        
        public string ModelName {
            get {
                return this.modelNameField;
            }
            set {
                this.modelNameField = value;
            }
        }
        
        public string ProductHierarchy {
            get {
                return this.productHierarchyField;
            }
            set {
                this.productHierarchyField = value;
            }
        }
        
        public string MaterialDescription {
            get {
                return this.materialDescriptionField;
            }
            set {
                this.materialDescriptionField = value;
            }
        }
        
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        public bool SAPDefined {
            get {
                return this.sAPDefinedField;
            }
            set {
                this.sAPDefinedField = value;
            }
        }
        
        public string ModelType {
            get {
                return this.modelTypeField;
            }
            set {
                this.modelTypeField = value;
            }
        }
        
        public string Family {
            get {
                return this.familyField;
            }
            set {
                this.familyField = value;
            }
        }
        
        public int PendingOrder {
            get {
                return this.pendingOrderField;
            }
            set {
                this.pendingOrderField = value;
            }
        }
        
        public string TechnicianID {
            get {
                return this.technicianIDField;
            }
            set {
                this.technicianIDField = value;
            }
        }
        
        public System.DateTime ChangeDate {
            get {
                return this.changeDateField;
            }
            set {
                this.changeDateField = value;
            }
        }
        
        public int SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        public bool Deleted {
            get {
                return this.deletedField;
            }
            set {
                this.deletedField = value;
            }
        }
        
        public bool DataHasChanged {
            get {
                return this.dataHasChangedField;
            }
            set {
                this.dataHasChangedField = value;
            }
        }
        
        public bool DataIsNew {
            get {
                return this.dataIsNewField;
            }
            set {
                this.dataIsNewField = value;
            }
        }
        
        public ConfigurationWeighing[] ConfigurationWeighings {
            get {
                return this.configurationWeighingsField;
            }
            set {
                this.configurationWeighingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class ModelConfigurationWeighingKeyFields {
        
        private string configurationField;
        
        private string modelNameField;
        
        private string manufacturerField;
        
        public string Configuration {
            get {
                return this.configurationField;
            }
            set {
                this.configurationField = value;
            }
        }
        
        public string ModelName {
            get {
                return this.modelNameField;
            }
            set {
                this.modelNameField = value;
            }
        }
        
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class ServiceTask {
        
        private string taskNameField;
        
        private System.DateTime timeStampField;
        
        private System.Nullable<System.DateTime> timeSpanField;
        
        private System.Nullable<bool> resultField;
        
        public string TaskName {
            get {
                return this.taskNameField;
            }
            set {
                this.taskNameField = value;
            }
        }
        
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> TimeSpan {
            get {
                return this.timeSpanField;
            }
            set {
                this.timeSpanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class ServiceEvent {
        
        private string eventNameField;
        
        private System.DateTime timeStampField;
        
        private string technicianIDField;
        
        private string fileField;
        
        private System.Nullable<bool> resultField;
        
        private int sequenceNumberField;
        
        private string customerIDField;
        
        private string serialNumberField;
        
        private string documentLocationField;
        
        private ServiceTask[] serviceTasksField;
        
        public string EventName {
            get {
                return this.eventNameField;
            }
            set {
                this.eventNameField = value;
            }
        }
        
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public string TechnicianID {
            get {
                return this.technicianIDField;
            }
            set {
                this.technicianIDField = value;
            }
        }
        
        public string File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int SequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
        
        public string CustomerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
            }
        }
        
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        public string DocumentLocation {
            get {
                return this.documentLocationField;
            }
            set {
                this.documentLocationField = value;
            }
        }
        
        public ServiceTask[] ServiceTasks {
            get {
                return this.serviceTasksField;
            }
            set {
                this.serviceTasksField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    public partial class DeviceConfigurationWeighing {
        
        private System.Nullable<decimal> e1Field;
        
        private System.Nullable<decimal> e2Field;
        
        private System.Nullable<decimal> e3Field;
        
        private System.Nullable<decimal> e4Field;
        
        private string classField;
        
        private string cellIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e1 {
            get {
                return this.e1Field;
            }
            set {
                this.e1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e2 {
            get {
                return this.e2Field;
            }
            set {
                this.e2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e3 {
            get {
                return this.e3Field;
            }
            set {
                this.e3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> e4 {
            get {
                return this.e4Field;
            }
            set {
                this.e4Field = value;
            }
        }
        
        public string Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string CellID {
            get {
                return this.cellIDField;
            }
            set {
                this.cellIDField = value;
            }
        }
    }
}
