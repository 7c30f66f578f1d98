namespace PRIRONOR.Lars.Core.UtilitiesService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UtilitiesService.IUtilitiesService")]
    public interface IUtilitiesService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsDefaultUserDirect", ReplyAction="http://tempuri.org/IUtilitiesService/IsDefaultUserDirectResponse")]
        bool IsDefaultUserDirect();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsDefaultUserDirect", ReplyAction="http://tempuri.org/IUtilitiesService/IsDefaultUserDirectResponse")]
        System.Threading.Tasks.Task<bool> IsDefaultUserDirectAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsDirectUser", ReplyAction="http://tempuri.org/IUtilitiesService/IsDirectUserResponse")]
        bool IsDirectUser(string technicianId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsDirectUser", ReplyAction="http://tempuri.org/IUtilitiesService/IsDirectUserResponse")]
        System.Threading.Tasks.Task<bool> IsDirectUserAsync(string technicianId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetConfigDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetConfigDirectoryResponse")]
        string GetConfigDirectory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetConfigDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetConfigDirectoryResponse")]
        System.Threading.Tasks.Task<string> GetConfigDirectoryAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetResultDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetResultDirectoryResponse")]
        string GetResultDirectory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetResultDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetResultDirectoryResponse")]
        System.Threading.Tasks.Task<string> GetResultDirectoryAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetPatchDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetPatchDirectoryResponse")]
        string GetPatchDirectory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetPatchDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetPatchDirectoryResponse")]
        System.Threading.Tasks.Task<string> GetPatchDirectoryAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetSetupDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetSetupDirectoryResponse")]
        string GetSetupDirectory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetSetupDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetSetupDirectoryResponse")]
        System.Threading.Tasks.Task<string> GetSetupDirectoryAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolSetupDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolSetupDirectoryResponse")]
        string GetServiceToolSetupDirectory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolSetupDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolSetupDirectoryResponse")]
        System.Threading.Tasks.Task<string> GetServiceToolSetupDirectoryAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDsmInstallDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetDsmInstallDirectoryResponse")]
        string GetDsmInstallDirectory();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDsmInstallDirectory", ReplyAction="http://tempuri.org/IUtilitiesService/GetDsmInstallDirectoryResponse")]
        System.Threading.Tasks.Task<string> GetDsmInstallDirectoryAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetAssemblyVersion", ReplyAction="http://tempuri.org/IUtilitiesService/GetAssemblyVersionResponse")]
        string GetAssemblyVersion(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetAssemblyVersion", ReplyAction="http://tempuri.org/IUtilitiesService/GetAssemblyVersionResponse")]
        System.Threading.Tasks.Task<string> GetAssemblyVersionAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/UpdateFileTransferAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/UpdateFileTransferAttributeResponse")]
        void UpdateFileTransferAttribute(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/UpdateFileTransferAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/UpdateFileTransferAttributeResponse")]
        System.Threading.Tasks.Task UpdateFileTransferAttributeAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/UpdateOutOfSequenceFiles", ReplyAction="http://tempuri.org/IUtilitiesService/UpdateOutOfSequenceFilesResponse")]
        void UpdateOutOfSequenceFiles(int[] lstSequenceNumbers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/UpdateOutOfSequenceFiles", ReplyAction="http://tempuri.org/IUtilitiesService/UpdateOutOfSequenceFilesResponse")]
        System.Threading.Tasks.Task UpdateOutOfSequenceFilesAsync(int[] lstSequenceNumbers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetOutOfSequenceFiles", ReplyAction="http://tempuri.org/IUtilitiesService/GetOutOfSequenceFilesResponse")]
        int[] GetOutOfSequenceFiles();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetOutOfSequenceFiles", ReplyAction="http://tempuri.org/IUtilitiesService/GetOutOfSequenceFilesResponse")]
        System.Threading.Tasks.Task<int[]> GetOutOfSequenceFilesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetFileTransferAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/GetFileTransferAttributeResponse")]
        string GetFileTransferAttribute(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetFileTransferAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/GetFileTransferAttributeResponse")]
        System.Threading.Tasks.Task<string> GetFileTransferAttributeAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUserAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetUserAttributeFromDrmResponse")]
        string GetUserAttributeFromDrm(string technicianId, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUserAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetUserAttributeFromDrmResponse")]
        System.Threading.Tasks.Task<string> GetUserAttributeFromDrmAsync(string technicianId, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetApplicationAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetApplicationAttributeFromDrmResponse")]
        string GetApplicationAttributeFromDrm(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetApplicationAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetApplicationAttributeFromDrmResponse")]
        System.Threading.Tasks.Task<string> GetApplicationAttributeFromDrmAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetViewAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetViewAttributeFromDrmResponse")]
        string GetViewAttributeFromDrm(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string viewName, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetViewAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetViewAttributeFromDrmResponse")]
        System.Threading.Tasks.Task<string> GetViewAttributeFromDrmAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string viewName, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDsmDataAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetDsmDataAttributeFromDrmResponse")]
        string GetDsmDataAttributeFromDrm(string technicianId, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDsmDataAttributeFromDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetDsmDataAttributeFromDrmResponse")]
        System.Threading.Tasks.Task<string> GetDsmDataAttributeFromDrmAsync(string technicianId, string attributeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLastAuthenticationDate", ReplyAction="http://tempuri.org/IUtilitiesService/GetLastAuthenticationDateResponse")]
        System.Nullable<System.DateTime> GetLastAuthenticationDate(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLastAuthenticationDate", ReplyAction="http://tempuri.org/IUtilitiesService/GetLastAuthenticationDateResponse")]
        System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetLastAuthenticationDateAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDefaultEulaVersion", ReplyAction="http://tempuri.org/IUtilitiesService/GetDefaultEulaVersionResponse")]
        string GetDefaultEulaVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDefaultEulaVersion", ReplyAction="http://tempuri.org/IUtilitiesService/GetDefaultEulaVersionResponse")]
        System.Threading.Tasks.Task<string> GetDefaultEulaVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDefaultEula", ReplyAction="http://tempuri.org/IUtilitiesService/GetDefaultEulaResponse")]
        string GetDefaultEula();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDefaultEula", ReplyAction="http://tempuri.org/IUtilitiesService/GetDefaultEulaResponse")]
        System.Threading.Tasks.Task<string> GetDefaultEulaAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLatestEulaAccepted", ReplyAction="http://tempuri.org/IUtilitiesService/GetLatestEulaAcceptedResponse")]
        string GetLatestEulaAccepted(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLatestEulaAccepted", ReplyAction="http://tempuri.org/IUtilitiesService/GetLatestEulaAcceptedResponse")]
        System.Threading.Tasks.Task<string> GetLatestEulaAcceptedAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/SetLatestEula", ReplyAction="http://tempuri.org/IUtilitiesService/SetLatestEulaResponse")]
        void SetLatestEula(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/SetLatestEula", ReplyAction="http://tempuri.org/IUtilitiesService/SetLatestEulaResponse")]
        System.Threading.Tasks.Task SetLatestEulaAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUserAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/GetUserAttributeResponse")]
        string GetUserAttribute(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUserAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/GetUserAttributeResponse")]
        System.Threading.Tasks.Task<string> GetUserAttributeAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUserAttributeNode", ReplyAction="http://tempuri.org/IUtilitiesService/GetUserAttributeNodeResponse")]
        string GetUserAttributeNode(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUserAttributeNode", ReplyAction="http://tempuri.org/IUtilitiesService/GetUserAttributeNodeResponse")]
        System.Threading.Tasks.Task<string> GetUserAttributeNodeAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolsFromUserDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolsFromUserDrmResponse")]
        string[] GetServiceToolsFromUserDrm(string technicianId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolsFromUserDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolsFromUserDrmResponse")]
        System.Threading.Tasks.Task<string[]> GetServiceToolsFromUserDrmAsync(string technicianId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolsEnumFromUserDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolsEnumFromUserDrmResponse")]
        PRIRONOR.Lars.Core.UtilitiesService.ServiceTools[] GetServiceToolsEnumFromUserDrm(string technicianId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolsEnumFromUserDrm", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolsEnumFromUserDrmResponse")]
        System.Threading.Tasks.Task<PRIRONOR.Lars.Core.UtilitiesService.ServiceTools[]> GetServiceToolsEnumFromUserDrmAsync(string technicianId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsServiceToolConfigured", ReplyAction="http://tempuri.org/IUtilitiesService/IsServiceToolConfiguredResponse")]
        bool IsServiceToolConfigured(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsServiceToolConfigured", ReplyAction="http://tempuri.org/IUtilitiesService/IsServiceToolConfiguredResponse")]
        System.Threading.Tasks.Task<bool> IsServiceToolConfiguredAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/UpdateUserDrmAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/UpdateUserDrmAttributeResponse")]
        void UpdateUserDrmAttribute(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/UpdateUserDrmAttribute", ReplyAction="http://tempuri.org/IUtilitiesService/UpdateUserDrmAttributeResponse")]
        System.Threading.Tasks.Task UpdateUserDrmAttributeAsync(string technicianId, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string nodeName, string nodeValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDsmUserName", ReplyAction="http://tempuri.org/IUtilitiesService/GetDsmUserNameResponse")]
        string GetDsmUserName();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDsmUserName", ReplyAction="http://tempuri.org/IUtilitiesService/GetDsmUserNameResponse")]
        System.Threading.Tasks.Task<string> GetDsmUserNameAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceProvidersForUser", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceProvidersForUserResponse")]
        PRIRONOR.Lars.Core.UtilitiesService.ServiceProviderKeyFields[] GetServiceProvidersForUser(string userName, System.Nullable<PRIRONOR.Lars.Core.UtilitiesService.ServiceTools> serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceProvidersForUser", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceProvidersForUserResponse")]
        System.Threading.Tasks.Task<PRIRONOR.Lars.Core.UtilitiesService.ServiceProviderKeyFields[]> GetServiceProvidersForUserAsync(string userName, System.Nullable<PRIRONOR.Lars.Core.UtilitiesService.ServiceTools> serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/CreateFileTransferConfig", ReplyAction="http://tempuri.org/IUtilitiesService/CreateFileTransferConfigResponse")]
        void CreateFileTransferConfig();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/CreateFileTransferConfig", ReplyAction="http://tempuri.org/IUtilitiesService/CreateFileTransferConfigResponse")]
        System.Threading.Tasks.Task CreateFileTransferConfigAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUploadQueueXml", ReplyAction="http://tempuri.org/IUtilitiesService/GetUploadQueueXmlResponse")]
        string GetUploadQueueXml(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetUploadQueueXml", ReplyAction="http://tempuri.org/IUtilitiesService/GetUploadQueueXmlResponse")]
        System.Threading.Tasks.Task<string> GetUploadQueueXmlAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/ClearFileFromUploadQueue", ReplyAction="http://tempuri.org/IUtilitiesService/ClearFileFromUploadQueueResponse")]
        bool ClearFileFromUploadQueue(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string uploadFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/ClearFileFromUploadQueue", ReplyAction="http://tempuri.org/IUtilitiesService/ClearFileFromUploadQueueResponse")]
        System.Threading.Tasks.Task<bool> ClearFileFromUploadQueueAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string uploadFileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetAuthenticationPeriod", ReplyAction="http://tempuri.org/IUtilitiesService/GetAuthenticationPeriodResponse")]
        int GetAuthenticationPeriod(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetAuthenticationPeriod", ReplyAction="http://tempuri.org/IUtilitiesService/GetAuthenticationPeriodResponse")]
        System.Threading.Tasks.Task<int> GetAuthenticationPeriodAsync(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/SetPastDueUses", ReplyAction="http://tempuri.org/IUtilitiesService/SetPastDueUsesResponse")]
        void SetPastDueUses(string technicianId, int usesLeft);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/SetPastDueUses", ReplyAction="http://tempuri.org/IUtilitiesService/SetPastDueUsesResponse")]
        System.Threading.Tasks.Task SetPastDueUsesAsync(string technicianId, int usesLeft);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/DataToDeleteExists", ReplyAction="http://tempuri.org/IUtilitiesService/DataToDeleteExistsResponse")]
        bool DataToDeleteExists();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/DataToDeleteExists", ReplyAction="http://tempuri.org/IUtilitiesService/DataToDeleteExistsResponse")]
        System.Threading.Tasks.Task<bool> DataToDeleteExistsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/AddNodeToDeleteQueue", ReplyAction="http://tempuri.org/IUtilitiesService/AddNodeToDeleteQueueResponse")]
        void AddNodeToDeleteQueue(PRIRONOR.Lars.Core.UtilitiesService.DeleteData deleteItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/AddNodeToDeleteQueue", ReplyAction="http://tempuri.org/IUtilitiesService/AddNodeToDeleteQueueResponse")]
        System.Threading.Tasks.Task AddNodeToDeleteQueueAsync(PRIRONOR.Lars.Core.UtilitiesService.DeleteData deleteItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetFirstUser", ReplyAction="http://tempuri.org/IUtilitiesService/GetFirstUserResponse")]
        string GetFirstUser();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetFirstUser", ReplyAction="http://tempuri.org/IUtilitiesService/GetFirstUserResponse")]
        System.Threading.Tasks.Task<string> GetFirstUserAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDeleteDataItems", ReplyAction="http://tempuri.org/IUtilitiesService/GetDeleteDataItemsResponse")]
        PRIRONOR.Lars.Core.UtilitiesService.DeleteData[] GetDeleteDataItems();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetDeleteDataItems", ReplyAction="http://tempuri.org/IUtilitiesService/GetDeleteDataItemsResponse")]
        System.Threading.Tasks.Task<PRIRONOR.Lars.Core.UtilitiesService.DeleteData[]> GetDeleteDataItemsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/WriteToFile", ReplyAction="http://tempuri.org/IUtilitiesService/WriteToFileResponse")]
        void WriteToFile(string fileName, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/WriteToFile", ReplyAction="http://tempuri.org/IUtilitiesService/WriteToFileResponse")]
        System.Threading.Tasks.Task WriteToFileAsync(string fileName, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetMyWorkBacklogDays", ReplyAction="http://tempuri.org/IUtilitiesService/GetMyWorkBacklogDaysResponse")]
        int GetMyWorkBacklogDays();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetMyWorkBacklogDays", ReplyAction="http://tempuri.org/IUtilitiesService/GetMyWorkBacklogDaysResponse")]
        System.Threading.Tasks.Task<int> GetMyWorkBacklogDaysAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/ComputeToken", ReplyAction="http://tempuri.org/IUtilitiesService/ComputeTokenResponse")]
        string ComputeToken(System.DateTime dt, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/ComputeToken", ReplyAction="http://tempuri.org/IUtilitiesService/ComputeTokenResponse")]
        System.Threading.Tasks.Task<string> ComputeTokenAsync(System.DateTime dt, PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GenerateToken", ReplyAction="http://tempuri.org/IUtilitiesService/GenerateTokenResponse")]
        string GenerateToken();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GenerateToken", ReplyAction="http://tempuri.org/IUtilitiesService/GenerateTokenResponse")]
        System.Threading.Tasks.Task<string> GenerateTokenAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsTokenValid", ReplyAction="http://tempuri.org/IUtilitiesService/IsTokenValidResponse")]
        bool IsTokenValid(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsTokenValid", ReplyAction="http://tempuri.org/IUtilitiesService/IsTokenValidResponse")]
        System.Threading.Tasks.Task<bool> IsTokenValidAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool, string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceAssignmentBacklogDays", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceAssignmentBacklogDaysResponse")]
        int GetServiceAssignmentBacklogDays();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceAssignmentBacklogDays", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceAssignmentBacklogDaysResponse")]
        System.Threading.Tasks.Task<int> GetServiceAssignmentBacklogDaysAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetSoftwareVersion", ReplyAction="http://tempuri.org/IUtilitiesService/GetSoftwareVersionResponse")]
        string GetSoftwareVersion(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetSoftwareVersion", ReplyAction="http://tempuri.org/IUtilitiesService/GetSoftwareVersionResponse")]
        System.Threading.Tasks.Task<string> GetSoftwareVersionAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataPathResponse")]
        string GetLocalUserAppDataPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataPathResponse")]
        System.Threading.Tasks.Task<string> GetLocalUserAppDataPathAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataConfigPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataConfigPathResponse")]
        string GetLocalUserAppDataConfigPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataConfigPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataConfigPathResponse")]
        System.Threading.Tasks.Task<string> GetLocalUserAppDataConfigPathAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataSetupPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataSetupPathResponse")]
        string GetLocalUserAppDataSetupPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataSetupPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalUserAppDataSetupPathResponse")]
        System.Threading.Tasks.Task<string> GetLocalUserAppDataSetupPathAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalDataRootPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalDataRootPathResponse")]
        string GetLocalDataRootPath();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetLocalDataRootPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetLocalDataRootPathResponse")]
        System.Threading.Tasks.Task<string> GetLocalDataRootPathAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolLaunchPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolLaunchPathResponse")]
        string GetServiceToolLaunchPath(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools1 serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/GetServiceToolLaunchPath", ReplyAction="http://tempuri.org/IUtilitiesService/GetServiceToolLaunchPathResponse")]
        System.Threading.Tasks.Task<string> GetServiceToolLaunchPathAsync(PRIRONOR.Lars.Core.UtilitiesService.ServiceTools1 serviceTool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsOnline", ReplyAction="http://tempuri.org/IUtilitiesService/IsOnlineResponse")]
        bool IsOnline();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUtilitiesService/IsOnline", ReplyAction="http://tempuri.org/IUtilitiesService/IsOnlineResponse")]
        System.Threading.Tasks.Task<bool> IsOnlineAsync();
    }
}
