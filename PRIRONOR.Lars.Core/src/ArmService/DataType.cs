namespace PRIRONOR.Lars.Core.ArmService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Model", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [System.SerializableAttribute()]
    public partial class Model : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DataHasChangedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DataIsNewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FamilyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ManufacturerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MaterialDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModelNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModelTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductHierarchyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SapDefinedField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DataHasChanged {
            get {
                return this.DataHasChangedField;
            }
            set {
                if ((this.DataHasChangedField.Equals(value) != true)) {
                    this.DataHasChangedField = value;
                    this.RaisePropertyChanged("DataHasChanged");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DataIsNew {
            get {
                return this.DataIsNewField;
            }
            set {
                if ((this.DataIsNewField.Equals(value) != true)) {
                    this.DataIsNewField = value;
                    this.RaisePropertyChanged("DataIsNew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Family {
            get {
                return this.FamilyField;
            }
            set {
                if ((object.ReferenceEquals(this.FamilyField, value) != true)) {
                    this.FamilyField = value;
                    this.RaisePropertyChanged("Family");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Manufacturer {
            get {
                return this.ManufacturerField;
            }
            set {
                if ((object.ReferenceEquals(this.ManufacturerField, value) != true)) {
                    this.ManufacturerField = value;
                    this.RaisePropertyChanged("Manufacturer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaterialDescription {
            get {
                return this.MaterialDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.MaterialDescriptionField, value) != true)) {
                    this.MaterialDescriptionField = value;
                    this.RaisePropertyChanged("MaterialDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModelName {
            get {
                return this.ModelNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelNameField, value) != true)) {
                    this.ModelNameField = value;
                    this.RaisePropertyChanged("ModelName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModelType {
            get {
                return this.ModelTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelTypeField, value) != true)) {
                    this.ModelTypeField = value;
                    this.RaisePropertyChanged("ModelType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductHierarchy {
            get {
                return this.ProductHierarchyField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductHierarchyField, value) != true)) {
                    this.ProductHierarchyField = value;
                    this.RaisePropertyChanged("ProductHierarchy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SapDefined {
            get {
                return this.SapDefinedField;
            }
            set {
                if ((this.SapDefinedField.Equals(value) != true)) {
                    this.SapDefinedField = value;
                    this.RaisePropertyChanged("SapDefined");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConfigurationWeighing", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [System.SerializableAttribute()]
    public partial class ConfigurationWeighing : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal Capacity1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Capacity2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Capacity3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> Capacity4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConfigurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ConfigurationIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CustomConfigurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal D1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> D2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> D3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> D4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DataHasChangedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DataIsNewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> E1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> E2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> E3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> E4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Eccentricity EccentricityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Linearity LinearityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RangeTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Repeatability RepeatabilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Sensitivity SensitivityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Temperature[] TemperatureListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TemperatureTolerance TemperatureToleranceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnitOfMeasureField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> WeighingPanTechnologyField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Capacity1 {
            get {
                return this.Capacity1Field;
            }
            set {
                if ((this.Capacity1Field.Equals(value) != true)) {
                    this.Capacity1Field = value;
                    this.RaisePropertyChanged("Capacity1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Capacity2 {
            get {
                return this.Capacity2Field;
            }
            set {
                if ((this.Capacity2Field.Equals(value) != true)) {
                    this.Capacity2Field = value;
                    this.RaisePropertyChanged("Capacity2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Capacity3 {
            get {
                return this.Capacity3Field;
            }
            set {
                if ((this.Capacity3Field.Equals(value) != true)) {
                    this.Capacity3Field = value;
                    this.RaisePropertyChanged("Capacity3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Capacity4 {
            get {
                return this.Capacity4Field;
            }
            set {
                if ((this.Capacity4Field.Equals(value) != true)) {
                    this.Capacity4Field = value;
                    this.RaisePropertyChanged("Capacity4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Class {
            get {
                return this.ClassField;
            }
            set {
                if ((object.ReferenceEquals(this.ClassField, value) != true)) {
                    this.ClassField = value;
                    this.RaisePropertyChanged("Class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Configuration {
            get {
                return this.ConfigurationField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfigurationField, value) != true)) {
                    this.ConfigurationField = value;
                    this.RaisePropertyChanged("Configuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ConfigurationId {
            get {
                return this.ConfigurationIdField;
            }
            set {
                if ((this.ConfigurationIdField.Equals(value) != true)) {
                    this.ConfigurationIdField = value;
                    this.RaisePropertyChanged("ConfigurationId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CustomConfiguration {
            get {
                return this.CustomConfigurationField;
            }
            set {
                if ((this.CustomConfigurationField.Equals(value) != true)) {
                    this.CustomConfigurationField = value;
                    this.RaisePropertyChanged("CustomConfiguration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal D1 {
            get {
                return this.D1Field;
            }
            set {
                if ((this.D1Field.Equals(value) != true)) {
                    this.D1Field = value;
                    this.RaisePropertyChanged("D1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> D2 {
            get {
                return this.D2Field;
            }
            set {
                if ((this.D2Field.Equals(value) != true)) {
                    this.D2Field = value;
                    this.RaisePropertyChanged("D2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> D3 {
            get {
                return this.D3Field;
            }
            set {
                if ((this.D3Field.Equals(value) != true)) {
                    this.D3Field = value;
                    this.RaisePropertyChanged("D3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> D4 {
            get {
                return this.D4Field;
            }
            set {
                if ((this.D4Field.Equals(value) != true)) {
                    this.D4Field = value;
                    this.RaisePropertyChanged("D4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DataHasChanged {
            get {
                return this.DataHasChangedField;
            }
            set {
                if ((this.DataHasChangedField.Equals(value) != true)) {
                    this.DataHasChangedField = value;
                    this.RaisePropertyChanged("DataHasChanged");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DataIsNew {
            get {
                return this.DataIsNewField;
            }
            set {
                if ((this.DataIsNewField.Equals(value) != true)) {
                    this.DataIsNewField = value;
                    this.RaisePropertyChanged("DataIsNew");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> E1 {
            get {
                return this.E1Field;
            }
            set {
                if ((this.E1Field.Equals(value) != true)) {
                    this.E1Field = value;
                    this.RaisePropertyChanged("E1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> E2 {
            get {
                return this.E2Field;
            }
            set {
                if ((this.E2Field.Equals(value) != true)) {
                    this.E2Field = value;
                    this.RaisePropertyChanged("E2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> E3 {
            get {
                return this.E3Field;
            }
            set {
                if ((this.E3Field.Equals(value) != true)) {
                    this.E3Field = value;
                    this.RaisePropertyChanged("E3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> E4 {
            get {
                return this.E4Field;
            }
            set {
                if ((this.E4Field.Equals(value) != true)) {
                    this.E4Field = value;
                    this.RaisePropertyChanged("E4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Eccentricity Eccentricity {
            get {
                return this.EccentricityField;
            }
            set {
                if ((object.ReferenceEquals(this.EccentricityField, value) != true)) {
                    this.EccentricityField = value;
                    this.RaisePropertyChanged("Eccentricity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Linearity Linearity {
            get {
                return this.LinearityField;
            }
            set {
                if ((object.ReferenceEquals(this.LinearityField, value) != true)) {
                    this.LinearityField = value;
                    this.RaisePropertyChanged("Linearity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RangeType {
            get {
                return this.RangeTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.RangeTypeField, value) != true)) {
                    this.RangeTypeField = value;
                    this.RaisePropertyChanged("RangeType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Repeatability Repeatability {
            get {
                return this.RepeatabilityField;
            }
            set {
                if ((object.ReferenceEquals(this.RepeatabilityField, value) != true)) {
                    this.RepeatabilityField = value;
                    this.RaisePropertyChanged("Repeatability");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Sensitivity Sensitivity {
            get {
                return this.SensitivityField;
            }
            set {
                if ((object.ReferenceEquals(this.SensitivityField, value) != true)) {
                    this.SensitivityField = value;
                    this.RaisePropertyChanged("Sensitivity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Temperature[] TemperatureList {
            get {
                return this.TemperatureListField;
            }
            set {
                if ((object.ReferenceEquals(this.TemperatureListField, value) != true)) {
                    this.TemperatureListField = value;
                    this.RaisePropertyChanged("TemperatureList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TemperatureTolerance TemperatureTolerance {
            get {
                return this.TemperatureToleranceField;
            }
            set {
                if ((object.ReferenceEquals(this.TemperatureToleranceField, value) != true)) {
                    this.TemperatureToleranceField = value;
                    this.RaisePropertyChanged("TemperatureTolerance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitOfMeasure {
            get {
                return this.UnitOfMeasureField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitOfMeasureField, value) != true)) {
                    this.UnitOfMeasureField = value;
                    this.RaisePropertyChanged("UnitOfMeasure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> WeighingPanTechnology {
            get {
                return this.WeighingPanTechnologyField;
            }
            set {
                if ((this.WeighingPanTechnologyField.Equals(value) != true)) {
                    this.WeighingPanTechnologyField = value;
                    this.RaisePropertyChanged("WeighingPanTechnology");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Eccentricity", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [System.SerializableAttribute()]
    public partial class Eccentricity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> EccMethodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlatterShapeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ReferenceWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ToleranceField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> EccMethode {
            get {
                return this.EccMethodeField;
            }
            set {
                if ((this.EccMethodeField.Equals(value) != true)) {
                    this.EccMethodeField = value;
                    this.RaisePropertyChanged("EccMethode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlatterShape {
            get {
                return this.PlatterShapeField;
            }
            set {
                if ((object.ReferenceEquals(this.PlatterShapeField, value) != true)) {
                    this.PlatterShapeField = value;
                    this.RaisePropertyChanged("PlatterShape");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReferenceWeight {
            get {
                return this.ReferenceWeightField;
            }
            set {
                if ((this.ReferenceWeightField.Equals(value) != true)) {
                    this.ReferenceWeightField = value;
                    this.RaisePropertyChanged("ReferenceWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Tolerance {
            get {
                return this.ToleranceField;
            }
            set {
                if ((this.ToleranceField.Equals(value) != true)) {
                    this.ToleranceField = value;
                    this.RaisePropertyChanged("Tolerance");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Linearity", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [System.SerializableAttribute()]
    public partial class Linearity : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AbsoluteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal IncrementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal MaxCapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ReferenceWeightField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ToleranceField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Absolute {
            get {
                return this.AbsoluteField;
            }
            set {
                if ((this.AbsoluteField.Equals(value) != true)) {
                    this.AbsoluteField = value;
                    this.RaisePropertyChanged("Absolute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Increment {
            get {
                return this.IncrementField;
            }
            set {
                if ((this.IncrementField.Equals(value) != true)) {
                    this.IncrementField = value;
                    this.RaisePropertyChanged("Increment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal MaxCap {
            get {
                return this.MaxCapField;
            }
            set {
                if ((this.MaxCapField.Equals(value) != true)) {
                    this.MaxCapField = value;
                    this.RaisePropertyChanged("MaxCap");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReferenceWeight {
            get {
                return this.ReferenceWeightField;
            }
            set {
                if ((this.ReferenceWeightField.Equals(value) != true)) {
                    this.ReferenceWeightField = value;
                    this.RaisePropertyChanged("ReferenceWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Tolerance {
            get {
                return this.ToleranceField;
            }
            set {
                if ((this.ToleranceField.Equals(value) != true)) {
                    this.ToleranceField = value;
                    this.RaisePropertyChanged("Tolerance");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
