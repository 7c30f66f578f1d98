namespace PRIRONOR.Lars.Core.ArmService {


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductFile", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [System.SerializableAttribute()]
    public partial class ProductFile : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string contentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime dateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fileNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fullFilePathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string generatorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isDownloadedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string keyTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string keyValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string relativeServerPathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serialNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serverPathField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string validationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string versionField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Content {
            get {
                return this.contentField;
            }
            set {
                if ((object.ReferenceEquals(this.contentField, value) != true)) {
                    this.contentField = value;
                    this.RaisePropertyChanged("Content");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                if ((this.dateField.Equals(value) != true)) {
                    this.dateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.fileNameField, value) != true)) {
                    this.fileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullFilePath {
            get {
                return this.fullFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.fullFilePathField, value) != true)) {
                    this.fullFilePathField = value;
                    this.RaisePropertyChanged("FullFilePath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Generator {
            get {
                return this.generatorField;
            }
            set {
                if ((object.ReferenceEquals(this.generatorField, value) != true)) {
                    this.generatorField = value;
                    this.RaisePropertyChanged("Generator");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDownloaded {
            get {
                return this.isDownloadedField;
            }
            set {
                if ((this.isDownloadedField.Equals(value) != true)) {
                    this.isDownloadedField = value;
                    this.RaisePropertyChanged("IsDownloaded");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyType {
            get {
                return this.keyTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.keyTypeField, value) != true)) {
                    this.keyTypeField = value;
                    this.RaisePropertyChanged("KeyType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyValue {
            get {
                return this.keyValueField;
            }
            set {
                if ((object.ReferenceEquals(this.keyValueField, value) != true)) {
                    this.keyValueField = value;
                    this.RaisePropertyChanged("KeyValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Model {
            get {
                return this.modelField;
            }
            set {
                if ((object.ReferenceEquals(this.modelField, value) != true)) {
                    this.modelField = value;
                    this.RaisePropertyChanged("Model");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RelativeServerPath {
            get {
                return this.relativeServerPathField;
            }
            set {
                if ((object.ReferenceEquals(this.relativeServerPathField, value) != true)) {
                    this.relativeServerPathField = value;
                    this.RaisePropertyChanged("RelativeServerPath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.serialNumberField, value) != true)) {
                    this.serialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerPath {
            get {
                return this.serverPathField;
            }
            set {
                if ((object.ReferenceEquals(this.serverPathField, value) != true)) {
                    this.serverPathField = value;
                    this.RaisePropertyChanged("ServerPath");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Validation {
            get {
                return this.validationField;
            }
            set {
                if ((object.ReferenceEquals(this.validationField, value) != true)) {
                    this.validationField = value;
                    this.RaisePropertyChanged("Validation");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                if ((object.ReferenceEquals(this.versionField, value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("Version");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="CalibrationAndMeasurementCapabilityContract", Namespace="http://schemas.datacontract.org/2004/07/ISFS.Client.DSM.Contracts")]
    [System.SerializableAttribute()]
    public partial class CalibrationAndMeasurementCapabilityContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> deletedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string interpolationUnitOfMeasure1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string interpolationUnitOfMeasure2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> interpolationValue1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> interpolationValue2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string linearInterceptUnitOfMeasureField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> linearInterceptValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> linearSlopeValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int serverCmcIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string serviceProviderNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string stepUnitOfMeasureField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> stepValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool substitutionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> testLoadLessThanOrEqualValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal testLoadMoreThanValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string unitOfMeasureLessThanOrEqualField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string unitOfMeasureMoreThanField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Deleted {
            get {
                return this.deletedField;
            }
            set {
                if ((this.deletedField.Equals(value) != true)) {
                    this.deletedField = value;
                    this.RaisePropertyChanged("Deleted");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterpolationUnitOfMeasure1 {
            get {
                return this.interpolationUnitOfMeasure1Field;
            }
            set {
                if ((object.ReferenceEquals(this.interpolationUnitOfMeasure1Field, value) != true)) {
                    this.interpolationUnitOfMeasure1Field = value;
                    this.RaisePropertyChanged("InterpolationUnitOfMeasure1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterpolationUnitOfMeasure2 {
            get {
                return this.interpolationUnitOfMeasure2Field;
            }
            set {
                if ((object.ReferenceEquals(this.interpolationUnitOfMeasure2Field, value) != true)) {
                    this.interpolationUnitOfMeasure2Field = value;
                    this.RaisePropertyChanged("InterpolationUnitOfMeasure2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> InterpolationValue1 {
            get {
                return this.interpolationValue1Field;
            }
            set {
                if ((this.interpolationValue1Field.Equals(value) != true)) {
                    this.interpolationValue1Field = value;
                    this.RaisePropertyChanged("InterpolationValue1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> InterpolationValue2 {
            get {
                return this.interpolationValue2Field;
            }
            set {
                if ((this.interpolationValue2Field.Equals(value) != true)) {
                    this.interpolationValue2Field = value;
                    this.RaisePropertyChanged("InterpolationValue2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LinearInterceptUnitOfMeasure {
            get {
                return this.linearInterceptUnitOfMeasureField;
            }
            set {
                if ((object.ReferenceEquals(this.linearInterceptUnitOfMeasureField, value) != true)) {
                    this.linearInterceptUnitOfMeasureField = value;
                    this.RaisePropertyChanged("LinearInterceptUnitOfMeasure");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LinearInterceptValue {
            get {
                return this.linearInterceptValueField;
            }
            set {
                if ((this.linearInterceptValueField.Equals(value) != true)) {
                    this.linearInterceptValueField = value;
                    this.RaisePropertyChanged("LinearInterceptValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> LinearSlopeValue {
            get {
                return this.linearSlopeValueField;
            }
            set {
                if ((this.linearSlopeValueField.Equals(value) != true)) {
                    this.linearSlopeValueField = value;
                    this.RaisePropertyChanged("LinearSlopeValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ServerCmcId {
            get {
                return this.serverCmcIdField;
            }
            set {
                if ((this.serverCmcIdField.Equals(value) != true)) {
                    this.serverCmcIdField = value;
                    this.RaisePropertyChanged("ServerCmcId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceProviderNumber {
            get {
                return this.serviceProviderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.serviceProviderNumberField, value) != true)) {
                    this.serviceProviderNumberField = value;
                    this.RaisePropertyChanged("ServiceProviderNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StepUnitOfMeasure {
            get {
                return this.stepUnitOfMeasureField;
            }
            set {
                if ((object.ReferenceEquals(this.stepUnitOfMeasureField, value) != true)) {
                    this.stepUnitOfMeasureField = value;
                    this.RaisePropertyChanged("StepUnitOfMeasure");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> StepValue {
            get {
                return this.stepValueField;
            }
            set {
                if ((this.stepValueField.Equals(value) != true)) {
                    this.stepValueField = value;
                    this.RaisePropertyChanged("StepValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Substitution {
            get {
                return this.substitutionField;
            }
            set {
                if ((this.substitutionField.Equals(value) != true)) {
                    this.substitutionField = value;
                    this.RaisePropertyChanged("Substitution");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TestLoadLessThanOrEqualValue {
            get {
                return this.testLoadLessThanOrEqualValueField;
            }
            set {
                if ((this.testLoadLessThanOrEqualValueField.Equals(value) != true)) {
                    this.testLoadLessThanOrEqualValueField = value;
                    this.RaisePropertyChanged("TestLoadLessThanOrEqualValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TestLoadMoreThanValue {
            get {
                return this.testLoadMoreThanValueField;
            }
            set {
                if ((this.testLoadMoreThanValueField.Equals(value) != true)) {
                    this.testLoadMoreThanValueField = value;
                    this.RaisePropertyChanged("TestLoadMoreThanValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitOfMeasureLessThanOrEqual {
            get {
                return this.unitOfMeasureLessThanOrEqualField;
            }
            set {
                if ((object.ReferenceEquals(this.unitOfMeasureLessThanOrEqualField, value) != true)) {
                    this.unitOfMeasureLessThanOrEqualField = value;
                    this.RaisePropertyChanged("UnitOfMeasureLessThanOrEqual");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitOfMeasureMoreThan {
            get {
                return this.unitOfMeasureMoreThanField;
            }
            set {
                if ((object.ReferenceEquals(this.unitOfMeasureMoreThanField, value) != true)) {
                    this.unitOfMeasureMoreThanField = value;
                    this.RaisePropertyChanged("UnitOfMeasureMoreThan");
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
