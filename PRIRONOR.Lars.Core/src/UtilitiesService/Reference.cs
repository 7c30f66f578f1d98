namespace PRIRONOR.Lars.Core.UtilitiesService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceProviderKeyFields", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.M" +
        "odels")]
    public class ServiceProviderKeyFields : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceProviderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceProviderNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceTerritoryField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeleteData", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.M" +
        "odels")]
    public class DeleteData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PRIRONOR.Lars.Core.UtilitiesService.KeyValuePair[] KeyesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;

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
        public PRIRONOR.Lars.Core.UtilitiesService.KeyValuePair[] Keyes {
            get {
                return this.KeyesField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyesField, value) != true)) {
                    this.KeyesField = value;
                    this.RaisePropertyChanged("Keyes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="KeyValuePair", Namespace="http://schemas.datacontract.org/2004/07/DSMApplication.Service.V1.M" +
        "odels")]
    public class KeyValuePair : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;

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
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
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

namespace PRIRONOR.Lars.Core.UtilitiesService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UtilitiesServiceClient : System.ServiceModel.ClientBase<PRIRONOR.Lars.Core.UtilitiesService.IUtilitiesService>, PRIRONOR.Lars.Core.UtilitiesService.IUtilitiesService {
        
        public UtilitiesServiceClient() {
        }
        
        public UtilitiesServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public UtilitiesServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public UtilitiesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public UtilitiesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool IsDefaultUserDirect() {
            return base.Channel.IsDefaultUserDirect();
        }

        public System.Threading.Tasks.Task<bool> IsDefaultUserDirectAsync() {
            return base.Channel.IsDefaultUserDirectAsync();
        }
        
        public bool IsDirectUser(string technicianId) {
            return base.Channel.IsDirectUser(technicianId);
        }

        public System.Threading.Tasks.Task<bool> IsDirectUserAsync(string technicianId) {
            return base.Channel.IsDirectUserAsync(technicianId);
        }
        
        public string GetConfigDirectory() {
            return base.Channel.GetConfigDirectory();
        }

        public System.Threading.Tasks.Task<string> GetConfigDirectoryAsync() {
            return base.Channel.GetConfigDirectoryAsync();
        }
        
        public string GetResultDirectory() {
            return base.Channel.GetResultDirectory();
        }

        public System.Threading.Tasks.Task<string> GetResultDirectoryAsync() {
            return base.Channel.GetResultDirectoryAsync();
        }
        
        public string GetPatchDirectory() {
            return base.Channel.GetPatchDirectory();
        }

        public System.Threading.Tasks.Task<string> GetPatchDirectoryAsync() {
            return base.Channel.GetPatchDirectoryAsync();
        }
        
        public string GetSetupDirectory() {
            return base.Channel.GetSetupDirectory();
        }

        public System.Threading.Tasks.Task<string> GetSetupDirectoryAsync() {
            return base.Channel.GetSetupDirectoryAsync();
        }
        
        public string GetServiceToolSetupDirectory() {
            return base.Channel.GetServiceToolSetupDirectory();
        }

        public System.Threading.Tasks.Task<string> GetServiceToolSetupDirectoryAsync() {
            return base.Channel.GetServiceToolSetupDirectoryAsync();
        }
        
        public string GetDsmInstallDirectory() {
            return base.Channel.GetDsmInstallDirectory();
        }

        public System.Threading.Tasks.Task<string> GetDsmInstallDirectoryAsync() {
            return base.Channel.GetDsmInstallDirectoryAsync();
        }
        
        public string GetAssemblyVersion(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetAssemblyVersion(serviceTool);
        }

        public System.Threading.Tasks.Task<string> GetAssemblyVersionAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetAssemblyVersionAsync(serviceTool);
        }
        
        public void UpdateFileTransferAttribute(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue) {
            base.Channel.UpdateFileTransferAttribute(serviceTool, nodeName, nodeValue);
        }

        public System.Threading.Tasks.Task UpdateFileTransferAttributeAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue) {
            return base.Channel.UpdateFileTransferAttributeAsync(serviceTool, nodeName, nodeValue);
        }
        
        public void UpdateOutOfSequenceFiles(int[] lstSequenceNumbers) {
            base.Channel.UpdateOutOfSequenceFiles(lstSequenceNumbers);
        }

        public System.Threading.Tasks.Task UpdateOutOfSequenceFilesAsync(int[] lstSequenceNumbers) {
            return base.Channel.UpdateOutOfSequenceFilesAsync(lstSequenceNumbers);
        }
        
        public int[] GetOutOfSequenceFiles() {
            return base.Channel.GetOutOfSequenceFiles();
        }

        public System.Threading.Tasks.Task<int[]> GetOutOfSequenceFilesAsync() {
            return base.Channel.GetOutOfSequenceFilesAsync();
        }
        
        public string GetFileTransferAttribute(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName) {
            return base.Channel.GetFileTransferAttribute(serviceTool, nodeName);
        }

        public System.Threading.Tasks.Task<string> GetFileTransferAttributeAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName) {
            return base.Channel.GetFileTransferAttributeAsync(serviceTool, nodeName);
        }
        
        public string GetUserAttributeFromDrm(string technicianId, string attributeName) {
            return base.Channel.GetUserAttributeFromDrm(technicianId, attributeName);
        }

        public System.Threading.Tasks.Task<string> GetUserAttributeFromDrmAsync(string technicianId, string attributeName) {
            return base.Channel.GetUserAttributeFromDrmAsync(technicianId, attributeName);
        }
        
        public string GetApplicationAttributeFromDrm(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string attributeName) {
            return base.Channel.GetApplicationAttributeFromDrm(technicianId, serviceTool, attributeName);
        }

        public System.Threading.Tasks.Task<string> GetApplicationAttributeFromDrmAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string attributeName) {
            return base.Channel.GetApplicationAttributeFromDrmAsync(technicianId, serviceTool, attributeName);
        }
        
        public string GetViewAttributeFromDrm(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string viewName, string attributeName) {
            return base.Channel.GetViewAttributeFromDrm(technicianId, serviceTool, viewName, attributeName);
        }

        public System.Threading.Tasks.Task<string> GetViewAttributeFromDrmAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string viewName, string attributeName) {
            return base.Channel.GetViewAttributeFromDrmAsync(technicianId, serviceTool, viewName, attributeName);
        }
        
        public string GetDsmDataAttributeFromDrm(string technicianId, string attributeName) {
            return base.Channel.GetDsmDataAttributeFromDrm(technicianId, attributeName);
        }

        public System.Threading.Tasks.Task<string> GetDsmDataAttributeFromDrmAsync(string technicianId, string attributeName) {
            return base.Channel.GetDsmDataAttributeFromDrmAsync(technicianId, attributeName);
        }
        
        public System.Nullable<System.DateTime> GetLastAuthenticationDate(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetLastAuthenticationDate(technicianId, serviceTool);
        }

        public System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetLastAuthenticationDateAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetLastAuthenticationDateAsync(technicianId, serviceTool);
        }
        
        public string GetDefaultEulaVersion() {
            return base.Channel.GetDefaultEulaVersion();
        }

        public System.Threading.Tasks.Task<string> GetDefaultEulaVersionAsync() {
            return base.Channel.GetDefaultEulaVersionAsync();
        }
        
        public string GetDefaultEula() {
            return base.Channel.GetDefaultEula();
        }

        public System.Threading.Tasks.Task<string> GetDefaultEulaAsync() {
            return base.Channel.GetDefaultEulaAsync();
        }
        
        public string GetLatestEulaAccepted(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetLatestEulaAccepted(technicianId, serviceTool);
        }

        public System.Threading.Tasks.Task<string> GetLatestEulaAcceptedAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetLatestEulaAcceptedAsync(technicianId, serviceTool);
        }
        
        public void SetLatestEula(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string version) {
            base.Channel.SetLatestEula(technicianId, serviceTool, version);
        }

        public System.Threading.Tasks.Task SetLatestEulaAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string version) {
            return base.Channel.SetLatestEulaAsync(technicianId, serviceTool, version);
        }
        
        public string GetUserAttribute(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName) {
            return base.Channel.GetUserAttribute(technicianId, serviceTool, nodeName);
        }

        public System.Threading.Tasks.Task<string> GetUserAttributeAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName) {
            return base.Channel.GetUserAttributeAsync(technicianId, serviceTool, nodeName);
        }
        
        public string GetUserAttributeNode(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName) {
            return base.Channel.GetUserAttributeNode(technicianId, serviceTool, nodeName);
        }

        public System.Threading.Tasks.Task<string> GetUserAttributeNodeAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName) {
            return base.Channel.GetUserAttributeNodeAsync(technicianId, serviceTool, nodeName);
        }
        
        public string[] GetServiceToolsFromUserDrm(string technicianId) {
            return base.Channel.GetServiceToolsFromUserDrm(technicianId);
        }

        public System.Threading.Tasks.Task<string[]> GetServiceToolsFromUserDrmAsync(string technicianId) {
            return base.Channel.GetServiceToolsFromUserDrmAsync(technicianId);
        }
        
        public PRIRONOR.Lars.Core.UtilitiesService.ServiceTools[] GetServiceToolsEnumFromUserDrm(string technicianId) {
            return base.Channel.GetServiceToolsEnumFromUserDrm(technicianId);
        }

        public System.Threading.Tasks.Task<PRIRONOR.Lars.Core.UtilitiesService.ServiceTools[]> GetServiceToolsEnumFromUserDrmAsync(string technicianId) {
            return base.Channel.GetServiceToolsEnumFromUserDrmAsync(technicianId);
        }
        
        public bool IsServiceToolConfigured(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.IsServiceToolConfigured(serviceTool);
        }

        public System.Threading.Tasks.Task<bool> IsServiceToolConfiguredAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.IsServiceToolConfiguredAsync(serviceTool);
        }
        
        public void UpdateUserDrmAttribute(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue) {
            base.Channel.UpdateUserDrmAttribute(technicianId, serviceTool, nodeName, nodeValue);
        }

        public System.Threading.Tasks.Task UpdateUserDrmAttributeAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue) {
            return base.Channel.UpdateUserDrmAttributeAsync(technicianId, serviceTool, nodeName, nodeValue);
        }
        
        public string GetDsmUserName() {
            return base.Channel.GetDsmUserName();
        }

        public System.Threading.Tasks.Task<string> GetDsmUserNameAsync() {
            return base.Channel.GetDsmUserNameAsync();
        }
        
        public PRIRONOR.Lars.Core.UtilitiesService.ServiceProviderKeyFields[] GetServiceProvidersForUser(string userName, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools?  serviceTool) {
            return base.Channel.GetServiceProvidersForUser(userName, serviceTool);
        }

        public System.Threading.Tasks.Task<PRIRONOR.Lars.Core.UtilitiesService.ServiceProviderKeyFields[]> GetServiceProvidersForUserAsync(string userName, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools?  serviceTool) {
            return base.Channel.GetServiceProvidersForUserAsync(userName, serviceTool);
        }
        
        public void CreateFileTransferConfig() {
            base.Channel.CreateFileTransferConfig();
        }

        public System.Threading.Tasks.Task CreateFileTransferConfigAsync() {
            return base.Channel.CreateFileTransferConfigAsync();
        }
        
        public string GetUploadQueueXml(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetUploadQueueXml(serviceTool);
        }

        public System.Threading.Tasks.Task<string> GetUploadQueueXmlAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetUploadQueueXmlAsync(serviceTool);
        }
        
        public bool ClearFileFromUploadQueue(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string uploadFileName) {
            return base.Channel.ClearFileFromUploadQueue(serviceTool, uploadFileName);
        }

        public System.Threading.Tasks.Task<bool> ClearFileFromUploadQueueAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string uploadFileName) {
            return base.Channel.ClearFileFromUploadQueueAsync(serviceTool, uploadFileName);
        }
        
        public int GetAuthenticationPeriod(string userName) {
            return base.Channel.GetAuthenticationPeriod(userName);
        }

        public System.Threading.Tasks.Task<int> GetAuthenticationPeriodAsync(string userName) {
            return base.Channel.GetAuthenticationPeriodAsync(userName);
        }
        
        public void SetPastDueUses(string technicianId, int usesLeft) {
            base.Channel.SetPastDueUses(technicianId, usesLeft);
        }

        public System.Threading.Tasks.Task SetPastDueUsesAsync(string technicianId, int usesLeft) {
            return base.Channel.SetPastDueUsesAsync(technicianId, usesLeft);
        }
        
        public bool DataToDeleteExists() {
            return base.Channel.DataToDeleteExists();
        }

        public System.Threading.Tasks.Task<bool> DataToDeleteExistsAsync() {
            return base.Channel.DataToDeleteExistsAsync();
        }
        
        public void AddNodeToDeleteQueue(PRIRONOR.Lars.Core.UtilitiesService.DeleteData deleteItem) {
            base.Channel.AddNodeToDeleteQueue(deleteItem);
        }

        public System.Threading.Tasks.Task AddNodeToDeleteQueueAsync(PRIRONOR.Lars.Core.UtilitiesService.DeleteData deleteItem) {
            return base.Channel.AddNodeToDeleteQueueAsync(deleteItem);
        }
        
        public string GetFirstUser() {
            return base.Channel.GetFirstUser();
        }

        public System.Threading.Tasks.Task<string> GetFirstUserAsync() {
            return base.Channel.GetFirstUserAsync();
        }
        
        public PRIRONOR.Lars.Core.UtilitiesService.DeleteData[] GetDeleteDataItems() {
            return base.Channel.GetDeleteDataItems();
        }

        public System.Threading.Tasks.Task<PRIRONOR.Lars.Core.UtilitiesService.DeleteData[]> GetDeleteDataItemsAsync() {
            return base.Channel.GetDeleteDataItemsAsync();
        }
        
        public void WriteToFile(string fileName, string data) {
            base.Channel.WriteToFile(fileName, data);
        }

        public System.Threading.Tasks.Task WriteToFileAsync(string fileName, string data) {
            return base.Channel.WriteToFileAsync(fileName, data);
        }
        
        public int GetMyWorkBacklogDays() {
            return base.Channel.GetMyWorkBacklogDays();
        }

        public System.Threading.Tasks.Task<int> GetMyWorkBacklogDaysAsync() {
            return base.Channel.GetMyWorkBacklogDaysAsync();
        }
        
        public string ComputeToken(System.DateTime dt, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.ComputeToken(dt, serviceTool);
        }

        public System.Threading.Tasks.Task<string> ComputeTokenAsync(System.DateTime dt, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.ComputeTokenAsync(dt, serviceTool);
        }
        
        public string GenerateToken() {
            return base.Channel.GenerateToken();
        }

        public System.Threading.Tasks.Task<string> GenerateTokenAsync() {
            return base.Channel.GenerateTokenAsync();
        }
        
        public bool IsTokenValid(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string token) {
            return base.Channel.IsTokenValid(serviceTool, token);
        }

        public System.Threading.Tasks.Task<bool> IsTokenValidAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string token) {
            return base.Channel.IsTokenValidAsync(serviceTool, token);
        }
        
        public int GetServiceAssignmentBacklogDays() {
            return base.Channel.GetServiceAssignmentBacklogDays();
        }

        public System.Threading.Tasks.Task<int> GetServiceAssignmentBacklogDaysAsync() {
            return base.Channel.GetServiceAssignmentBacklogDaysAsync();
        }
        
        public string GetSoftwareVersion(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetSoftwareVersion(serviceTool);
        }

        public System.Threading.Tasks.Task<string> GetSoftwareVersionAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool) {
            return base.Channel.GetSoftwareVersionAsync(serviceTool);
        }
        
        public string GetLocalUserAppDataPath() {
            return base.Channel.GetLocalUserAppDataPath();
        }

        public System.Threading.Tasks.Task<string> GetLocalUserAppDataPathAsync() {
            return base.Channel.GetLocalUserAppDataPathAsync();
        }
        
        public string GetLocalUserAppDataConfigPath() {
            return base.Channel.GetLocalUserAppDataConfigPath();
        }

        public System.Threading.Tasks.Task<string> GetLocalUserAppDataConfigPathAsync() {
            return base.Channel.GetLocalUserAppDataConfigPathAsync();
        }
        
        public string GetLocalUserAppDataSetupPath() {
            return base.Channel.GetLocalUserAppDataSetupPath();
        }

        public System.Threading.Tasks.Task<string> GetLocalUserAppDataSetupPathAsync() {
            return base.Channel.GetLocalUserAppDataSetupPathAsync();
        }
        
        public string GetLocalDataRootPath() {
            return base.Channel.GetLocalDataRootPath();
        }

        public System.Threading.Tasks.Task<string> GetLocalDataRootPathAsync() {
            return base.Channel.GetLocalDataRootPathAsync();
        }
        
        public string GetServiceToolLaunchPath(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools1 serviceTool) {
            return base.Channel.GetServiceToolLaunchPath(serviceTool);
        }

        public System.Threading.Tasks.Task<string> GetServiceToolLaunchPathAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools1 serviceTool) {
            return base.Channel.GetServiceToolLaunchPathAsync(serviceTool);
        }
        
        public bool IsOnline() {
            return base.Channel.IsOnline();
        }

        public System.Threading.Tasks.Task<bool> IsOnlineAsync() {
            return base.Channel.IsOnlineAsync();
        }
    }
}
