#pragma warning disable 1591

namespace DSMInterface.DSMService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://localhost/DSMService/")]
    [System.SerializableAttribute()]
    public class Device {
        
        private string customerIDField;
        
        private string serialNumberField;
        
        private string modelNameField;
        
        private string manufacturerField;
        
        private string descriptionField;
        
        private string assetNumberField;
        
        private string locationField;
        
        private string modelTypeField;
        
        private System.Nullable<int> configurationIDField;
        
        private int pendingOrderField;
        
        private string technicianIDField;
        
        private System.DateTime changeDateField;
        
        private int sequenceNumberField;
        
        private bool deletedField;
        
        private bool dataHasChangedField;
        
        private bool dataIsNewField;
        
        private DeviceConfigurationWeighing configurationWeighingField;
        
        private ServiceEvent[] serviceEventsField;
        
        private ModelConfigurationWeighingKeyFields modelConfigurationWeighingDataField;
        
        private ServiceTerritoryData[] serviceProvidersField;
        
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
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string AssetNumber {
            get {
                return this.assetNumberField;
            }
            set {
                this.assetNumberField = value;
            }
        }
        
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ConfigurationID {
            get {
                return this.configurationIDField;
            }
            set {
                this.configurationIDField = value;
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
        
        public DeviceConfigurationWeighing ConfigurationWeighing {
            get {
                return this.configurationWeighingField;
            }
            set {
                this.configurationWeighingField = value;
            }
        }
        
        public ServiceEvent[] ServiceEvents {
            get {
                return this.serviceEventsField;
            }
            set {
                this.serviceEventsField = value;
            }
        }
        
        public ModelConfigurationWeighingKeyFields ModelConfigurationWeighingData {
            get {
                return this.modelConfigurationWeighingDataField;
            }
            set {
                this.modelConfigurationWeighingDataField = value;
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
}

#pragma warning restore 1591
