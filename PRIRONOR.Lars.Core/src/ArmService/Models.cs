/*
 * Defines three serializable data contracts for a remote service's replies: a boolean result with
 * a message, a user profile, and the service provider entries that the profile carries as an
 * array. Each class works the same way. Private backing fields hold the data, and public
 * properties marked as data members are what DataContractSerializer reads and writes. Setters
 * raise PropertyChanged only when the stored value is judged different. ExtensionData keeps
 * members the contract does not know, so an object read from a peer with a larger contract can be
 * written back without losing them. The types call no methods on each other; UserInformation only
 * holds ServiceProviderKeyFields instances.
 */
namespace PRIRONOR.Lars.Core.ArmService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BoolMessageResponse", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [global::System.SerializableAttribute()]
    public partial class BoolMessageResponse : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// DataContractSerializer fills this with any elements it cannot map to a member and writes
        /// them out again on serialization. NonSerialized keeps it out of the formatter path that
        /// the Serializable attribute enables, so only the data contract path carries unknown
        /// members.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a Serializable-based formatter read a stream that lacks this field,
        /// leaving it null; the data contract path relies on the DataMember on the property
        /// instead.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private string MessageField;
        
        /// <summary>
        /// Stays false when the reply omits the element, so a missing value cannot be told apart
        /// from an explicit false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private bool ValueField;
        
        /// <summary>
        /// Browsable(false) hides this from designer property grids. It has no DataMember, so it is
        /// never written as an element of its own; only its stored contents are.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember sets no Name, so the property name is the element name on the wire, and
        /// renaming the property changes what the peer receives. With no Order set,
        /// DataContractSerializer writes the members in alphabetical order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                // Reference comparison, not string equality: assigning a different string instance
                // with the same text still stores it and raises Message, while assigning the same
                // instance again raises nothing.
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Value {
            get {
                return this.ValueField;
            }
            set {
                // For a bool, Equals compares values, so writing the current value again stores
                // nothing and notifies no one.
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        /// <summary>
        /// Each setter raises this after it has updated the field, so a handler that reads the
        /// property sees the new value.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot leave the call working on a null field.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="UserInformation", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [global::System.SerializableAttribute()]
    public partial class UserInformation : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds unknown elements for this profile only; each nested ServiceProviderKeyFields keeps
        /// its own separate store.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string ActiveDirectoryNameField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string DSMVersionField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string DefaultServiceProviderField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string FirstNameField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private bool IsDistributorField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string LastNameField;
        
        /// <summary>
        /// Left at DateTime.MinValue when the reply omits it, because deserialization does not run
        /// constructors or field initializers.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private System.DateTime LastServerConnectionField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string SapUserIDField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string SapUserTypeField;
        
        /// <summary>
        /// Nested provider entries. Replacing or editing elements inside the existing array raises
        /// no notification, because the setter only detects a change when a different array
        /// reference is assigned.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private ServiceProviderKeyFields[] ServiceProvidersField;
        
        /// <summary>
        /// The signature image is kept as raw bytes with no format check here. The reply may also
        /// leave it null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalField()]
        private byte[] SignatureImageField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string TechnicianIDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ActiveDirectoryName {
            get {
                return this.ActiveDirectoryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ActiveDirectoryNameField, value) != true)) {
                    this.ActiveDirectoryNameField = value;
                    this.RaisePropertyChanged("ActiveDirectoryName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DSMVersion {
            get {
                return this.DSMVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.DSMVersionField, value) != true)) {
                    this.DSMVersionField = value;
                    this.RaisePropertyChanged("DSMVersion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultServiceProvider {
            get {
                return this.DefaultServiceProviderField;
            }
            set {
                if ((object.ReferenceEquals(this.DefaultServiceProviderField, value) != true)) {
                    this.DefaultServiceProviderField = value;
                    this.RaisePropertyChanged("DefaultServiceProvider");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDistributor {
            get {
                return this.IsDistributorField;
            }
            set {
                if ((this.IsDistributorField.Equals(value) != true)) {
                    this.IsDistributorField = value;
                    this.RaisePropertyChanged("IsDistributor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastServerConnection {
            get {
                return this.LastServerConnectionField;
            }
            set {
                // DateTime.Equals compares ticks only and ignores Kind. Assigning the same instant
                // with a different Kind is therefore treated as no change, and the old Kind is
                // kept.
                if ((this.LastServerConnectionField.Equals(value) != true)) {
                    this.LastServerConnectionField = value;
                    this.RaisePropertyChanged("LastServerConnection");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SapUserID {
            get {
                return this.SapUserIDField;
            }
            set {
                if ((object.ReferenceEquals(this.SapUserIDField, value) != true)) {
                    this.SapUserIDField = value;
                    this.RaisePropertyChanged("SapUserID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SapUserType {
            get {
                return this.SapUserTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SapUserTypeField, value) != true)) {
                    this.SapUserTypeField = value;
                    this.RaisePropertyChanged("SapUserType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ServiceProviderKeyFields[] ServiceProviders {
            get {
                return this.ServiceProvidersField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceProvidersField, value) != true)) {
                    this.ServiceProvidersField = value;
                    this.RaisePropertyChanged("ServiceProviders");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] SignatureImage {
            get {
                return this.SignatureImageField;
            }
            set {
                // Editing bytes in place is invisible to this check. Assign a new array to store
                // the change and notify listeners.
                if ((object.ReferenceEquals(this.SignatureImageField, value) != true)) {
                    this.SignatureImageField = value;
                    this.RaisePropertyChanged("SignatureImage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TechnicianID {
            get {
                return this.TechnicianIDField;
            }
            set {
                if ((object.ReferenceEquals(this.TechnicianIDField, value) != true)) {
                    this.TechnicianIDField = value;
                    this.RaisePropertyChanged("TechnicianID");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// This is the same copy-then-invoke pattern as in the other contracts; the event is raised
        /// once per property that actually changed.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ServiceProviderKeyFields", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.Models")]
    [global::System.SerializableAttribute()]
    public partial class ServiceProviderKeyFields : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Same round-trip store as in the other contracts, kept here per provider entry.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string ServiceProviderIdField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string ServiceProviderNameField;
        
        [global::System.Runtime.Serialization.OptionalField()]
        private string ServiceTerritoryField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Every member of this entry is an optional string. An entry whose id element was omitted
        /// deserializes with ServiceProviderId null, so code that looks entries up by id has to
        /// allow for null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceProviderId {
            get {
                return this.ServiceProviderIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceProviderIdField, value) != true)) {
                    this.ServiceProviderIdField = value;
                    this.RaisePropertyChanged("ServiceProviderId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceProviderName {
            get {
                return this.ServiceProviderNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceProviderNameField, value) != true)) {
                    this.ServiceProviderNameField = value;
                    this.RaisePropertyChanged("ServiceProviderName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceTerritory {
            get {
                return this.ServiceTerritoryField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceTerritoryField, value) != true)) {
                    this.ServiceTerritoryField = value;
                    this.RaisePropertyChanged("ServiceTerritory");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
