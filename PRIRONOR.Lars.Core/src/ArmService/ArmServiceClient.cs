namespace PRIRONOR.Lars.Core.ArmService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ArmService.IArmService")]
    public interface IArmService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetModel", ReplyAction="http://tempuri.org/IArmService/GetModelResponse")]
        PRIRONOR.Lars.Core.ArmService.Model GetModel(string modelName, string manufacturer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetModelWeighingConfiguration", ReplyAction="http://tempuri.org/IArmService/GetModelWeighingConfigurationResponse")]
        PRIRONOR.Lars.Core.ArmService.Model GetModelWeighingConfiguration(string modelName, string configuration, string manufacturer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetConfigurationsByModel", ReplyAction="http://tempuri.org/IArmService/GetConfigurationsByModelResponse")]
        PRIRONOR.Lars.Core.ArmService.ConfigurationWeighing[] GetConfigurationsByModel(string modelName, string manufacturer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetModelListByGodot", ReplyAction="http://tempuri.org/IArmService/GetModelListByGodotResponse")]
        string[] GetModelListByGodot();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetManufacturerList", ReplyAction="http://tempuri.org/IArmService/GetManufacturerListResponse")]
        string[] GetManufacturerList(string modelName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetDevices", ReplyAction="http://tempuri.org/IArmService/GetDevicesResponse")]
        PRIRONOR.Lars.Core.ArmService.Device[] GetDevices(string serialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetDevice", ReplyAction="http://tempuri.org/IArmService/GetDeviceResponse")]
        PRIRONOR.Lars.Core.ArmService.Device GetDevice(string customerId, string serialNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetCustomerById", ReplyAction="http://tempuri.org/IArmService/GetCustomerByIdResponse")]
        PRIRONOR.Lars.Core.ArmService.Customer GetCustomerById(string customerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetUserInformation", ReplyAction="http://tempuri.org/IArmService/GetUserInformationResponse")]
        PRIRONOR.Lars.Core.ArmService.UserInformation GetUserInformation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetServiceDocumentType", ReplyAction="http://tempuri.org/IArmService/GetServiceDocumentTypeResponse")]
        PRIRONOR.Lars.Core.ArmService.ServiceDocumentType GetServiceDocumentType(string documentTypeCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/AddServiceFile", ReplyAction="http://tempuri.org/IArmService/AddServiceFileResponse")]
        bool AddServiceFile(string serialNumber, string customerId, PRIRONOR.Lars.Core.ArmService.ServiceDocumentType documentType, string fileLocation, PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string modelName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/AddServiceEvent", ReplyAction="http://tempuri.org/IArmService/AddServiceEventResponse")]
        bool AddServiceEvent(string customerId, string serialNumber, PRIRONOR.Lars.Core.ArmService.ServiceEvent serviceEvent, bool updateDevice);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/AddFileToUploadQueue", ReplyAction="http://tempuri.org/IArmService/AddFileToUploadQueueResponse")]
        void AddFileToUploadQueue(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string localFilePath, string serverFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/AddDeviceFileToUploadQueue", ReplyAction="http://tempuri.org/IArmService/AddDeviceFileToUploadQueueResponse")]
        bool AddDeviceFileToUploadQueue(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string localFilePath, string serverFilePath, string deviceSerialNumber, string customerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/DownloadSpecificFile", ReplyAction="http://tempuri.org/IArmService/DownloadSpecificFileResponse")]
        void DownloadSpecificFile(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string localFilePath, string serverFilePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetDirectoryContents", ReplyAction="http://tempuri.org/IArmService/GetDirectoryContentsResponse")]
        string[] GetDirectoryContents(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string serverPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/StartDsmTransfers", ReplyAction="http://tempuri.org/IArmService/StartDsmTransfersResponse")]
        void StartDsmTransfers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/IsDsmConnected", ReplyAction="http://tempuri.org/IArmService/IsDsmConnectedResponse")]
        bool IsDsmConnected();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/WriteActivityLog", ReplyAction="http://tempuri.org/IArmService/WriteActivityLogResponse")]
        void WriteActivityLog(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string message, string areaOccurred, bool isError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/GetRightsManagementData", ReplyAction="http://tempuri.org/IArmService/GetRightsManagementDataResponse")]
        string GetRightsManagementData(string technicianId, PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/Encrypt", ReplyAction="http://tempuri.org/IArmService/EncryptResponse")]
        string Encrypt(string input);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IArmService/Decrypt", ReplyAction="http://tempuri.org/IArmService/DecryptResponse")]
        string Decrypt(string input);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ArmServiceClient : System.ServiceModel.ClientBase<PRIRONOR.Lars.Core.ArmService.IArmService>, PRIRONOR.Lars.Core.ArmService.IArmService {
        
        public ArmServiceClient() {
        }
        
        public ArmServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public PRIRONOR.Lars.Core.ArmService.Model GetModel(string modelName, string manufacturer) {
            return base.Channel.GetModel(modelName, manufacturer);
        }
        
        public PRIRONOR.Lars.Core.ArmService.Model GetModelWeighingConfiguration(string modelName, string configuration, string manufacturer) {
            return base.Channel.GetModelWeighingConfiguration(modelName, configuration, manufacturer);
        }
        
        public PRIRONOR.Lars.Core.ArmService.ConfigurationWeighing[] GetConfigurationsByModel(string modelName, string manufacturer) {
            return base.Channel.GetConfigurationsByModel(modelName, manufacturer);
        }
        
        public string[] GetModelListByGodot() {
            return base.Channel.GetModelListByGodot();
        }
        
        public string[] GetManufacturerList(string modelName) {
            return base.Channel.GetManufacturerList(modelName);
        }
        
        public PRIRONOR.Lars.Core.ArmService.Device[] GetDevices(string serialNumber) {
            return base.Channel.GetDevices(serialNumber);
        }
        
        public PRIRONOR.Lars.Core.ArmService.Device GetDevice(string customerId, string serialNumber) {
            return base.Channel.GetDevice(customerId, serialNumber);
        }
        
        public PRIRONOR.Lars.Core.ArmService.Customer GetCustomerById(string customerId) {
            return base.Channel.GetCustomerById(customerId);
        }
        
        public PRIRONOR.Lars.Core.ArmService.UserInformation GetUserInformation() {
            return base.Channel.GetUserInformation();
        }
        
        public PRIRONOR.Lars.Core.ArmService.ServiceDocumentType GetServiceDocumentType(string documentTypeCode) {
            return base.Channel.GetServiceDocumentType(documentTypeCode);
        }
        
        public bool AddServiceFile(string serialNumber, string customerId, PRIRONOR.Lars.Core.ArmService.ServiceDocumentType documentType, string fileLocation, PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string modelName) {
            return base.Channel.AddServiceFile(serialNumber, customerId, documentType, fileLocation, serviceTool, modelName);
        }
        
        public bool AddServiceEvent(string customerId, string serialNumber, PRIRONOR.Lars.Core.ArmService.ServiceEvent serviceEvent, bool updateDevice) {
            return base.Channel.AddServiceEvent(customerId, serialNumber, serviceEvent, updateDevice);
        }
        
        public void AddFileToUploadQueue(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string localFilePath, string serverFilePath) {
            base.Channel.AddFileToUploadQueue(serviceTool, localFilePath, serverFilePath);
        }
        
        public bool AddDeviceFileToUploadQueue(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string localFilePath, string serverFilePath, string deviceSerialNumber, string customerId) {
            return base.Channel.AddDeviceFileToUploadQueue(serviceTool, localFilePath, serverFilePath, deviceSerialNumber, customerId);
        }
        
        public void DownloadSpecificFile(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string localFilePath, string serverFilePath) {
            base.Channel.DownloadSpecificFile(serviceTool, localFilePath, serverFilePath);
        }
        
        public string[] GetDirectoryContents(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string serverPath) {
            return base.Channel.GetDirectoryContents(serviceTool, serverPath);
        }
        
        public void StartDsmTransfers() {
            base.Channel.StartDsmTransfers();
        }
        
        public bool IsDsmConnected() {
            return base.Channel.IsDsmConnected();
        }
        
        public void WriteActivityLog(PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool, string message, string areaOccurred, bool isError) {
            base.Channel.WriteActivityLog(serviceTool, message, areaOccurred, isError);
        }
        
        public string GetRightsManagementData(string technicianId, PRIRONOR.Lars.Core.ArmService.ServiceTools serviceTool) {
            return base.Channel.GetRightsManagementData(technicianId, serviceTool);
        }
        
        public string Encrypt(string input) {
            return base.Channel.Encrypt(input);
        }
        
        public string Decrypt(string input) {
            return base.Channel.Decrypt(input);
        }
    }
}
