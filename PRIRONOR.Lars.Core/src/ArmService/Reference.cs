namespace PRIRONOR.Lars.Core.ArmService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Device", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Mo" +
        "dels")]
    public class Device : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlternateAssetIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlternateModelNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AssetNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PRIRONOR.Lars.Core.ArmService.DeviceBarcodeConfiguration BarcodeConfigurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BuildingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChangesExistField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConfigurationNotesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PRIRONOR.Lars.Core.ArmService.Customer CustomerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerCostCenterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DataHasChangedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DataIsNewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepartmentNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PRIRONOR.Lars.Core.ArmService.DeviceConfigurationWeighing DeviceConfigurationWeighingDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PRIRONOR.Lars.Core.ArmService.DeviceDimensioningConfiguration DimensioningConfigurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnvironmentalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FloorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> InstallDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGenericModelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsWeighingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastMaintenanceDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastMaintenanceTechnicianField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LegalForTradeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LocationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MTReferenceProductField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ManufacturerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PRIRONOR.Lars.Core.ArmService.ModelConfigurationWeighingKeyFields ModelConfigurationWeighingDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModelNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModelTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> OutOfServiceDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProposedSerialNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> PurchaseDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceProductDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RoomField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SerialNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PRIRONOR.Lars.Core.ArmService.ServiceEvent[] ServiceEventsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SoftwareVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SpecialEnvironmentFactorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SystemNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SystemRegistrationNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TerminalSerialNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> WarrantyEndDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> WarrantyStartDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iObjectNote1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iObjectNote2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string iObjectNote3Field;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateAssetId {
            get {
                return this.AlternateAssetIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateAssetIdField, value) != true)) {
                    this.AlternateAssetIdField = value;
                    this.RaisePropertyChanged("AlternateAssetId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateModelName {
            get {
                return this.AlternateModelNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AlternateModelNameField, value) != true)) {
                    this.AlternateModelNameField = value;
                    this.RaisePropertyChanged("AlternateModelName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AssetNumber {
            get {
                return this.AssetNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.AssetNumberField, value) != true)) {
                    this.AssetNumberField = value;
                    this.RaisePropertyChanged("AssetNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRIRONOR.Lars.Core.ArmService.DeviceBarcodeConfiguration BarcodeConfiguration {
            get {
                return this.BarcodeConfigurationField;
            }
            set {
                if ((object.ReferenceEquals(this.BarcodeConfigurationField, value) != true)) {
                    this.BarcodeConfigurationField = value;
                    this.RaisePropertyChanged("BarcodeConfiguration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Building {
            get {
                return this.BuildingField;
            }
            set {
                if ((object.ReferenceEquals(this.BuildingField, value) != true)) {
                    this.BuildingField = value;
                    this.RaisePropertyChanged("Building");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChangesExist {
            get {
                return this.ChangesExistField;
            }
            set {
                if ((this.ChangesExistField.Equals(value) != true)) {
                    this.ChangesExistField = value;
                    this.RaisePropertyChanged("ChangesExist");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConfigurationNotes {
            get {
                return this.ConfigurationNotesField;
            }
            set {
                if ((object.ReferenceEquals(this.ConfigurationNotesField, value) != true)) {
                    this.ConfigurationNotesField = value;
                    this.RaisePropertyChanged("ConfigurationNotes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRIRONOR.Lars.Core.ArmService.Customer Customer {
            get {
                return this.CustomerField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerField, value) != true)) {
                    this.CustomerField = value;
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerCostCenter {
            get {
                return this.CustomerCostCenterField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerCostCenterField, value) != true)) {
                    this.CustomerCostCenterField = value;
                    this.RaisePropertyChanged("CustomerCostCenter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerId {
            get {
                return this.CustomerIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerIdField, value) != true)) {
                    this.CustomerIdField = value;
                    this.RaisePropertyChanged("CustomerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerName {
            get {
                return this.CustomerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomerNameField, value) != true)) {
                    this.CustomerNameField = value;
                    this.RaisePropertyChanged("CustomerName");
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
        public string DepartmentName {
            get {
                return this.DepartmentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartmentNameField, value) != true)) {
                    this.DepartmentNameField = value;
                    this.RaisePropertyChanged("DepartmentName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRIRONOR.Lars.Core.ArmService.DeviceConfigurationWeighing DeviceConfigurationWeighingData {
            get {
                return this.DeviceConfigurationWeighingDataField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceConfigurationWeighingDataField, value) != true)) {
                    this.DeviceConfigurationWeighingDataField = value;
                    this.RaisePropertyChanged("DeviceConfigurationWeighingData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRIRONOR.Lars.Core.ArmService.DeviceDimensioningConfiguration DimensioningConfiguration {
            get {
                return this.DimensioningConfigurationField;
            }
            set {
                if ((object.ReferenceEquals(this.DimensioningConfigurationField, value) != true)) {
                    this.DimensioningConfigurationField = value;
                    this.RaisePropertyChanged("DimensioningConfiguration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnvironmentalCode {
            get {
                return this.EnvironmentalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EnvironmentalCodeField, value) != true)) {
                    this.EnvironmentalCodeField = value;
                    this.RaisePropertyChanged("EnvironmentalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Floor {
            get {
                return this.FloorField;
            }
            set {
                if ((object.ReferenceEquals(this.FloorField, value) != true)) {
                    this.FloorField = value;
                    this.RaisePropertyChanged("Floor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InstallDate {
            get {
                return this.InstallDateField;
            }
            set {
                if ((this.InstallDateField.Equals(value) != true)) {
                    this.InstallDateField = value;
                    this.RaisePropertyChanged("InstallDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGenericModel {
            get {
                return this.IsGenericModelField;
            }
            set {
                if ((this.IsGenericModelField.Equals(value) != true)) {
                    this.IsGenericModelField = value;
                    this.RaisePropertyChanged("IsGenericModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsWeighing {
            get {
                return this.IsWeighingField;
            }
            set {
                if ((this.IsWeighingField.Equals(value) != true)) {
                    this.IsWeighingField = value;
                    this.RaisePropertyChanged("IsWeighing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastMaintenanceDate {
            get {
                return this.LastMaintenanceDateField;
            }
            set {
                if ((this.LastMaintenanceDateField.Equals(value) != true)) {
                    this.LastMaintenanceDateField = value;
                    this.RaisePropertyChanged("LastMaintenanceDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastMaintenanceTechnician {
            get {
                return this.LastMaintenanceTechnicianField;
            }
            set {
                if ((object.ReferenceEquals(this.LastMaintenanceTechnicianField, value) != true)) {
                    this.LastMaintenanceTechnicianField = value;
                    this.RaisePropertyChanged("LastMaintenanceTechnician");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LegalForTrade {
            get {
                return this.LegalForTradeField;
            }
            set {
                if ((this.LegalForTradeField.Equals(value) != true)) {
                    this.LegalForTradeField = value;
                    this.RaisePropertyChanged("LegalForTrade");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                if ((object.ReferenceEquals(this.LocationField, value) != true)) {
                    this.LocationField = value;
                    this.RaisePropertyChanged("Location");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MTReferenceProduct {
            get {
                return this.MTReferenceProductField;
            }
            set {
                if ((object.ReferenceEquals(this.MTReferenceProductField, value) != true)) {
                    this.MTReferenceProductField = value;
                    this.RaisePropertyChanged("MTReferenceProduct");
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
        public PRIRONOR.Lars.Core.ArmService.ModelConfigurationWeighingKeyFields ModelConfigurationWeighingData {
            get {
                return this.ModelConfigurationWeighingDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ModelConfigurationWeighingDataField, value) != true)) {
                    this.ModelConfigurationWeighingDataField = value;
                    this.RaisePropertyChanged("ModelConfigurationWeighingData");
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
        public System.Nullable<System.DateTime> OutOfServiceDate {
            get {
                return this.OutOfServiceDateField;
            }
            set {
                if ((this.OutOfServiceDateField.Equals(value) != true)) {
                    this.OutOfServiceDateField = value;
                    this.RaisePropertyChanged("OutOfServiceDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProposedSerialNumber {
            get {
                return this.ProposedSerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.ProposedSerialNumberField, value) != true)) {
                    this.ProposedSerialNumberField = value;
                    this.RaisePropertyChanged("ProposedSerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PurchaseDate {
            get {
                return this.PurchaseDateField;
            }
            set {
                if ((this.PurchaseDateField.Equals(value) != true)) {
                    this.PurchaseDateField = value;
                    this.RaisePropertyChanged("PurchaseDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceProductDescription {
            get {
                return this.ReferenceProductDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceProductDescriptionField, value) != true)) {
                    this.ReferenceProductDescriptionField = value;
                    this.RaisePropertyChanged("ReferenceProductDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Room {
            get {
                return this.RoomField;
            }
            set {
                if ((object.ReferenceEquals(this.RoomField, value) != true)) {
                    this.RoomField = value;
                    this.RaisePropertyChanged("Room");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SerialNumberField, value) != true)) {
                    this.SerialNumberField = value;
                    this.RaisePropertyChanged("SerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRIRONOR.Lars.Core.ArmService.ServiceEvent[] ServiceEvents {
            get {
                return this.ServiceEventsField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceEventsField, value) != true)) {
                    this.ServiceEventsField = value;
                    this.RaisePropertyChanged("ServiceEvents");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SoftwareVersion {
            get {
                return this.SoftwareVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.SoftwareVersionField, value) != true)) {
                    this.SoftwareVersionField = value;
                    this.RaisePropertyChanged("SoftwareVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SpecialEnvironmentFactor {
            get {
                return this.SpecialEnvironmentFactorField;
            }
            set {
                if ((this.SpecialEnvironmentFactorField.Equals(value) != true)) {
                    this.SpecialEnvironmentFactorField = value;
                    this.RaisePropertyChanged("SpecialEnvironmentFactor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemName {
            get {
                return this.SystemNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemNameField, value) != true)) {
                    this.SystemNameField = value;
                    this.RaisePropertyChanged("SystemName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemRegistrationNumber {
            get {
                return this.SystemRegistrationNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SystemRegistrationNumberField, value) != true)) {
                    this.SystemRegistrationNumberField = value;
                    this.RaisePropertyChanged("SystemRegistrationNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalSerialNumber {
            get {
                return this.TerminalSerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TerminalSerialNumberField, value) != true)) {
                    this.TerminalSerialNumberField = value;
                    this.RaisePropertyChanged("TerminalSerialNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> WarrantyEndDate {
            get {
                return this.WarrantyEndDateField;
            }
            set {
                if ((this.WarrantyEndDateField.Equals(value) != true)) {
                    this.WarrantyEndDateField = value;
                    this.RaisePropertyChanged("WarrantyEndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> WarrantyStartDate {
            get {
                return this.WarrantyStartDateField;
            }
            set {
                if ((this.WarrantyStartDateField.Equals(value) != true)) {
                    this.WarrantyStartDateField = value;
                    this.RaisePropertyChanged("WarrantyStartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string iObjectNote1 {
            get {
                return this.iObjectNote1Field;
            }
            set {
                if ((object.ReferenceEquals(this.iObjectNote1Field, value) != true)) {
                    this.iObjectNote1Field = value;
                    this.RaisePropertyChanged("iObjectNote1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string iObjectNote2 {
            get {
                return this.iObjectNote2Field;
            }
            set {
                if ((object.ReferenceEquals(this.iObjectNote2Field, value) != true)) {
                    this.iObjectNote2Field = value;
                    this.RaisePropertyChanged("iObjectNote2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string iObjectNote3 {
            get {
                return this.iObjectNote3Field;
            }
            set {
                if ((object.ReferenceEquals(this.iObjectNote3Field, value) != true)) {
                    this.iObjectNote3Field = value;
                    this.RaisePropertyChanged("iObjectNote3");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler;
                PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler2;
                do 
                {
                    PropertyChangedHandler2 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedHandler2, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler3, PropertyChangedHandler2);
                }
                while ((object)(PropertyChangedHandler) != (object)(PropertyChangedHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler;
                PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler2;
                do 
                {
                    PropertyChangedHandler2 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedHandler2, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler3, PropertyChangedHandler2);
                }
                while ((object)(PropertyChangedHandler) != (object)(PropertyChangedHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceBarcodeConfiguration", Namespace="http://schemas.datacontract.org/2004/07/DSMApplic" +
        "ation.Service.V1.Models")]
    public class DeviceBarcodeConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarcodeInstrumentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DeviceIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ServerIdField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;
        
        [System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BarcodeInstrumentType {
            get {
                return this.BarcodeInstrumentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.BarcodeInstrumentTypeField, value) != true)) {
                    this.BarcodeInstrumentTypeField = value;
                    this.RaisePropertyChanged("BarcodeInstrumentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if ((this.DeviceIdField.Equals(value) != true)) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ServerId {
            get {
                return this.ServerIdField;
            }
            set {
                if ((this.ServerIdField.Equals(value) != true)) {
                    this.ServerIdField = value;
                    this.RaisePropertyChanged("ServerId");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler;
                PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler2;
                do 
                {
                    PropertyChangedHandler2 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedHandler2, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler3, PropertyChangedHandler2);
                }
                while ((object)(PropertyChangedHandler) != (object)(PropertyChangedHandler2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler;
                PropertyChangedHandler = this.PropertyChangedField;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler2;
                do 
                {
                    PropertyChangedHandler2 = PropertyChangedHandler;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedHandler3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedHandler2, value)));
                    PropertyChangedHandler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedField, PropertyChangedHandler3, PropertyChangedHandler2);
                }
                while ((object)(PropertyChangedHandler) != (object)(PropertyChangedHandler2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
