#pragma warning disable 1591

namespace DSMInterface.DSMService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DSMServiceSoap", Namespace="https://localhost/DSMService/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Object[]))]
    public class DSMService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetNumberOfDownloadsAvailableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFilesAvailableForDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileBySequenceNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserSoftwareInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserAttributeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserAttributeSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendDeviceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendModelOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadModelOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendActivityLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendManufacturerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeviceDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceEventDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTasksOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetApprovedServiceEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfServiceEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetModelDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManufacturerDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfManufacturersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfModelsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfCustomersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfDevicesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetFileUploadDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback MakeUploadDataAvailableForDownloadOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDSMRightsManagementOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckForDRMDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckConnectionStatusForToolsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckConnectionStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateADUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback MatchUserToAnyServiceToolOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForgotPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForgotPasswordDRMOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceProviderDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateADUserForDSMOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateNonADUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AuthenticateNonADUserForDSMOperationCompleted;
        
        private System.Threading.SendOrPostCallback MatchUserToServiceToolOperationCompleted;
        
        private System.Threading.SendOrPostCallback ADID_TechID_MatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback DistributorAuthenticateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddAuditLogEntryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDirectoryContentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileServiceToolOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileListOperationCompleted;
        
        /// <remarks/>
        public DSMService() {
            this.Url = "http://service-host.example/DSMService/Service.asmx";
        }
        
        /// <remarks/>
        public event GetNumberOfDownloadsAvailableCompletedEventHandler GetNumberOfDownloadsAvailableCompleted;
        
        /// <remarks/>
        public event GetFilesAvailableForDownloadCompletedEventHandler GetFilesAvailableForDownloadCompleted;
        
        /// <remarks/>
        public event GetFileBySequenceNumberCompletedEventHandler GetFileBySequenceNumberCompleted;
        
        /// <remarks/>
        public event UpdateUserSoftwareInfoCompletedEventHandler UpdateUserSoftwareInfoCompleted;
        
        /// <remarks/>
        public event UpdateUserAttributeCompletedEventHandler UpdateUserAttributeCompleted;
        
        /// <remarks/>
        public event UpdateUserAttributeSetCompletedEventHandler UpdateUserAttributeSetCompleted;
        
        /// <remarks/>
        public event SendDeviceCompletedEventHandler SendDeviceCompleted;
        
        /// <remarks/>
        public event SendModelCompletedEventHandler SendModelCompleted;
        
        /// <remarks/>
        public event UploadModelCompletedEventHandler UploadModelCompleted;
        
        /// <remarks/>
        public event SendCustomerCompletedEventHandler SendCustomerCompleted;
        
        /// <remarks/>
        public event SendActivityLogCompletedEventHandler SendActivityLogCompleted;
        
        /// <remarks/>
        public event SendManufacturerCompletedEventHandler SendManufacturerCompleted;
        
        /// <remarks/>
        public event GetDeviceDataCompletedEventHandler GetDeviceDataCompleted;
        
        /// <remarks/>
        public event GetServiceEventDataCompletedEventHandler GetServiceEventDataCompleted;
        
        /// <remarks/>
        public event GetTasksCompletedEventHandler GetTasksCompleted;
        
        /// <remarks/>
        public event GetApprovedServiceEventCompletedEventHandler GetApprovedServiceEventCompleted;
        
        /// <remarks/>
        public event GetNumberOfServiceEventsCompletedEventHandler GetNumberOfServiceEventsCompleted;
        
        /// <remarks/>
        public event GetCustomerDataCompletedEventHandler GetCustomerDataCompleted;
        
        /// <remarks/>
        public event GetModelDataCompletedEventHandler GetModelDataCompleted;
        
        /// <remarks/>
        public event GetManufacturerDataCompletedEventHandler GetManufacturerDataCompleted;
        
        /// <remarks/>
        public event GetNumberOfManufacturersCompletedEventHandler GetNumberOfManufacturersCompleted;
        
        /// <remarks/>
        public event GetNumberOfModelsCompletedEventHandler GetNumberOfModelsCompleted;
        
        /// <remarks/>
        public event GetNumberOfCustomersCompletedEventHandler GetNumberOfCustomersCompleted;
        
        /// <remarks/>
        public event GetNumberOfDevicesCompletedEventHandler GetNumberOfDevicesCompleted;
        
        /// <remarks/>
        public event SetFileUploadDataCompletedEventHandler SetFileUploadDataCompleted;
        
        /// <remarks/>
        public event MakeUploadDataAvailableForDownloadCompletedEventHandler MakeUploadDataAvailableForDownloadCompleted;
        
        /// <remarks/>
        public event GetDSMRightsManagementCompletedEventHandler GetDSMRightsManagementCompleted;
        
        /// <remarks/>
        public event CheckForDRMDataCompletedEventHandler CheckForDRMDataCompleted;
        
        /// <remarks/>
        public event CheckConnectionStatusForToolsCompletedEventHandler CheckConnectionStatusForToolsCompleted;
        
        /// <remarks/>
        public event CheckConnectionStatusCompletedEventHandler CheckConnectionStatusCompleted;
        
        /// <remarks/>
        public event AuthenticateADUserCompletedEventHandler AuthenticateADUserCompleted;
        
        /// <remarks/>
        public event MatchUserToAnyServiceToolCompletedEventHandler MatchUserToAnyServiceToolCompleted;
        
        /// <remarks/>
        public event ForgotPasswordCompletedEventHandler ForgotPasswordCompleted;
        
        /// <remarks/>
        public event ForgotPasswordDRMCompletedEventHandler ForgotPasswordDRMCompleted;
        
        /// <remarks/>
        public event GetServiceProviderDataCompletedEventHandler GetServiceProviderDataCompleted;
        
        /// <remarks/>
        public event AuthenticateADUserForDSMCompletedEventHandler AuthenticateADUserForDSMCompleted;
        
        /// <remarks/>
        public event AuthenticateNonADUserCompletedEventHandler AuthenticateNonADUserCompleted;
        
        /// <remarks/>
        public event AuthenticateNonADUserForDSMCompletedEventHandler AuthenticateNonADUserForDSMCompleted;
        
        /// <remarks/>
        public event MatchUserToServiceToolCompletedEventHandler MatchUserToServiceToolCompleted;
        
        /// <remarks/>
        public event ADID_TechID_MatchCompletedEventHandler ADID_TechID_MatchCompleted;
        
        /// <remarks/>
        public event DistributorAuthenticateCompletedEventHandler DistributorAuthenticateCompleted;
        
        /// <remarks/>
        public event AddAuditLogEntryCompletedEventHandler AddAuditLogEntryCompleted;
        
        /// <remarks/>
        public event GetDirectoryContentsCompletedEventHandler GetDirectoryContentsCompleted;
        
        /// <remarks/>
        public event GetFileServiceToolCompletedEventHandler GetFileServiceToolCompleted;
        
        /// <remarks/>
        public event GetFileListCompletedEventHandler GetFileListCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetNumberOfDownloadsAvailable", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfDownloadsAvailable(string serviceToolName, int currentSequenceNumber, string TechnicianID) {
            object[] results = this.Invoke("GetNumberOfDownloadsAvailable", new object[] {
                        serviceToolName,
                        currentSequenceNumber,
                        TechnicianID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNumberOfDownloadsAvailable(string serviceToolName, int currentSequenceNumber, string TechnicianID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNumberOfDownloadsAvailable", new object[] {
                        serviceToolName,
                        currentSequenceNumber,
                        TechnicianID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetNumberOfDownloadsAvailable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumberOfDownloadsAvailableAsync(string serviceToolName, int currentSequenceNumber, string TechnicianID) {
            this.GetNumberOfDownloadsAvailableAsync(serviceToolName, currentSequenceNumber, TechnicianID, null);
        }
        
        /// <remarks/>
        public void GetNumberOfDownloadsAvailableAsync(string serviceToolName, int currentSequenceNumber, string TechnicianID, object userState) {
            if ((this.GetNumberOfDownloadsAvailableOperationCompleted == null)) {
                this.GetNumberOfDownloadsAvailableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfDownloadsAvailableOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfDownloadsAvailable", new object[] {
                        serviceToolName,
                        currentSequenceNumber,
                        TechnicianID}, this.GetNumberOfDownloadsAvailableOperationCompleted, userState);
        }
        
        private void OnGetNumberOfDownloadsAvailableOperationCompleted(object arg) {
            if ((this.GetNumberOfDownloadsAvailableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfDownloadsAvailableCompleted(this, new GetNumberOfDownloadsAvailableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetFilesAvailableForDownload", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FileInformation[] GetFilesAvailableForDownload(string serviceTool, int generalSequenceNumber, SequenceNumberData[] sequenceNumberData) {
            object[] results = this.Invoke("GetFilesAvailableForDownload", new object[] {
                        serviceTool,
                        generalSequenceNumber,
                        sequenceNumberData});
            return ((FileInformation[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFilesAvailableForDownload(string serviceTool, int generalSequenceNumber, SequenceNumberData[] sequenceNumberData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFilesAvailableForDownload", new object[] {
                        serviceTool,
                        generalSequenceNumber,
                        sequenceNumberData}, callback, asyncState);
        }
        
        /// <remarks/>
        public FileInformation[] EndGetFilesAvailableForDownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FileInformation[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFilesAvailableForDownloadAsync(string serviceTool, int generalSequenceNumber, SequenceNumberData[] sequenceNumberData) {
            this.GetFilesAvailableForDownloadAsync(serviceTool, generalSequenceNumber, sequenceNumberData, null);
        }
        
        /// <remarks/>
        public void GetFilesAvailableForDownloadAsync(string serviceTool, int generalSequenceNumber, SequenceNumberData[] sequenceNumberData, object userState) {
            if ((this.GetFilesAvailableForDownloadOperationCompleted == null)) {
                this.GetFilesAvailableForDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFilesAvailableForDownloadOperationCompleted);
            }
            this.InvokeAsync("GetFilesAvailableForDownload", new object[] {
                        serviceTool,
                        generalSequenceNumber,
                        sequenceNumberData}, this.GetFilesAvailableForDownloadOperationCompleted, userState);
        }
        
        private void OnGetFilesAvailableForDownloadOperationCompleted(object arg) {
            if ((this.GetFilesAvailableForDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFilesAvailableForDownloadCompleted(this, new GetFilesAvailableForDownloadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetFileBySequenceNumber", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FileInformation GetFileBySequenceNumber(int sequenceNumber) {
            object[] results = this.Invoke("GetFileBySequenceNumber", new object[] {
                        sequenceNumber});
            return ((FileInformation)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileBySequenceNumber(int sequenceNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileBySequenceNumber", new object[] {
                        sequenceNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public FileInformation EndGetFileBySequenceNumber(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FileInformation)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileBySequenceNumberAsync(int sequenceNumber) {
            this.GetFileBySequenceNumberAsync(sequenceNumber, null);
        }
        
        /// <remarks/>
        public void GetFileBySequenceNumberAsync(int sequenceNumber, object userState) {
            if ((this.GetFileBySequenceNumberOperationCompleted == null)) {
                this.GetFileBySequenceNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileBySequenceNumberOperationCompleted);
            }
            this.InvokeAsync("GetFileBySequenceNumber", new object[] {
                        sequenceNumber}, this.GetFileBySequenceNumberOperationCompleted, userState);
        }
        
        private void OnGetFileBySequenceNumberOperationCompleted(object arg) {
            if ((this.GetFileBySequenceNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileBySequenceNumberCompleted(this, new GetFileBySequenceNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/UpdateUserSoftwareInfo", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateUserSoftwareInfo(string TechnicianID, string serviceTool, string softwareVersion) {
            this.Invoke("UpdateUserSoftwareInfo", new object[] {
                        TechnicianID,
                        serviceTool,
                        softwareVersion});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserSoftwareInfo(string TechnicianID, string serviceTool, string softwareVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserSoftwareInfo", new object[] {
                        TechnicianID,
                        serviceTool,
                        softwareVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateUserSoftwareInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateUserSoftwareInfoAsync(string TechnicianID, string serviceTool, string softwareVersion) {
            this.UpdateUserSoftwareInfoAsync(TechnicianID, serviceTool, softwareVersion, null);
        }
        
        /// <remarks/>
        public void UpdateUserSoftwareInfoAsync(string TechnicianID, string serviceTool, string softwareVersion, object userState) {
            if ((this.UpdateUserSoftwareInfoOperationCompleted == null)) {
                this.UpdateUserSoftwareInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserSoftwareInfoOperationCompleted);
            }
            this.InvokeAsync("UpdateUserSoftwareInfo", new object[] {
                        TechnicianID,
                        serviceTool,
                        softwareVersion}, this.UpdateUserSoftwareInfoOperationCompleted, userState);
        }
        
        private void OnUpdateUserSoftwareInfoOperationCompleted(object arg) {
            if ((this.UpdateUserSoftwareInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserSoftwareInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/UpdateUserAttribute", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateUserAttribute(string TechnicianID, string AttributeType, NameValuePair detail) {
            object[] results = this.Invoke("UpdateUserAttribute", new object[] {
                        TechnicianID,
                        AttributeType,
                        detail});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserAttribute(string TechnicianID, string AttributeType, NameValuePair detail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserAttribute", new object[] {
                        TechnicianID,
                        AttributeType,
                        detail}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateUserAttribute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUserAttributeAsync(string TechnicianID, string AttributeType, NameValuePair detail) {
            this.UpdateUserAttributeAsync(TechnicianID, AttributeType, detail, null);
        }
        
        /// <remarks/>
        public void UpdateUserAttributeAsync(string TechnicianID, string AttributeType, NameValuePair detail, object userState) {
            if ((this.UpdateUserAttributeOperationCompleted == null)) {
                this.UpdateUserAttributeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserAttributeOperationCompleted);
            }
            this.InvokeAsync("UpdateUserAttribute", new object[] {
                        TechnicianID,
                        AttributeType,
                        detail}, this.UpdateUserAttributeOperationCompleted, userState);
        }
        
        private void OnUpdateUserAttributeOperationCompleted(object arg) {
            if ((this.UpdateUserAttributeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserAttributeCompleted(this, new UpdateUserAttributeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/UpdateUserAttributeSet", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateUserAttributeSet(string TechnicianID, string AttributeType, NameValuePair[] details) {
            object[] results = this.Invoke("UpdateUserAttributeSet", new object[] {
                        TechnicianID,
                        AttributeType,
                        details});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserAttributeSet(string TechnicianID, string AttributeType, NameValuePair[] details, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserAttributeSet", new object[] {
                        TechnicianID,
                        AttributeType,
                        details}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateUserAttributeSet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUserAttributeSetAsync(string TechnicianID, string AttributeType, NameValuePair[] details) {
            this.UpdateUserAttributeSetAsync(TechnicianID, AttributeType, details, null);
        }
        
        /// <remarks/>
        public void UpdateUserAttributeSetAsync(string TechnicianID, string AttributeType, NameValuePair[] details, object userState) {
            if ((this.UpdateUserAttributeSetOperationCompleted == null)) {
                this.UpdateUserAttributeSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserAttributeSetOperationCompleted);
            }
            this.InvokeAsync("UpdateUserAttributeSet", new object[] {
                        TechnicianID,
                        AttributeType,
                        details}, this.UpdateUserAttributeSetOperationCompleted, userState);
        }
        
        private void OnUpdateUserAttributeSetOperationCompleted(object arg) {
            if ((this.UpdateUserAttributeSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserAttributeSetCompleted(this, new UpdateUserAttributeSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/SendDevice", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendDevice(string TechnicianID, Device device) {
            object[] results = this.Invoke("SendDevice", new object[] {
                        TechnicianID,
                        device});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendDevice(string TechnicianID, Device device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendDevice", new object[] {
                        TechnicianID,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSendDevice(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SendDeviceAsync(string TechnicianID, Device device) {
            this.SendDeviceAsync(TechnicianID, device, null);
        }
        
        /// <remarks/>
        public void SendDeviceAsync(string TechnicianID, Device device, object userState) {
            if ((this.SendDeviceOperationCompleted == null)) {
                this.SendDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendDeviceOperationCompleted);
            }
            this.InvokeAsync("SendDevice", new object[] {
                        TechnicianID,
                        device}, this.SendDeviceOperationCompleted, userState);
        }
        
        private void OnSendDeviceOperationCompleted(object arg) {
            if ((this.SendDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendDeviceCompleted(this, new SendDeviceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/SendModel", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendModel(string TechnicianID, Model model) {
            object[] results = this.Invoke("SendModel", new object[] {
                        TechnicianID,
                        model});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendModel(string TechnicianID, Model model, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendModel", new object[] {
                        TechnicianID,
                        model}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSendModel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SendModelAsync(string TechnicianID, Model model) {
            this.SendModelAsync(TechnicianID, model, null);
        }
        
        /// <remarks/>
        public void SendModelAsync(string TechnicianID, Model model, object userState) {
            if ((this.SendModelOperationCompleted == null)) {
                this.SendModelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendModelOperationCompleted);
            }
            this.InvokeAsync("SendModel", new object[] {
                        TechnicianID,
                        model}, this.SendModelOperationCompleted, userState);
        }
        
        private void OnSendModelOperationCompleted(object arg) {
            if ((this.SendModelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendModelCompleted(this, new SendModelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/UploadModel", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object[] UploadModel(string TechnicianID, System.Xml.XmlNode doc) {
            object[] results = this.Invoke("UploadModel", new object[] {
                        TechnicianID,
                        doc});
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadModel(string TechnicianID, System.Xml.XmlNode doc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadModel", new object[] {
                        TechnicianID,
                        doc}, callback, asyncState);
        }
        
        /// <remarks/>
        public object[] EndUploadModel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public void UploadModelAsync(string TechnicianID, System.Xml.XmlNode doc) {
            this.UploadModelAsync(TechnicianID, doc, null);
        }
        
        /// <remarks/>
        public void UploadModelAsync(string TechnicianID, System.Xml.XmlNode doc, object userState) {
            if ((this.UploadModelOperationCompleted == null)) {
                this.UploadModelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadModelOperationCompleted);
            }
            this.InvokeAsync("UploadModel", new object[] {
                        TechnicianID,
                        doc}, this.UploadModelOperationCompleted, userState);
        }
        
        private void OnUploadModelOperationCompleted(object arg) {
            if ((this.UploadModelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadModelCompleted(this, new UploadModelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/SendCustomer", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendCustomer(string TechnicianID, Customer customer) {
            object[] results = this.Invoke("SendCustomer", new object[] {
                        TechnicianID,
                        customer});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendCustomer(string TechnicianID, Customer customer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendCustomer", new object[] {
                        TechnicianID,
                        customer}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSendCustomer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SendCustomerAsync(string TechnicianID, Customer customer) {
            this.SendCustomerAsync(TechnicianID, customer, null);
        }
        
        /// <remarks/>
        public void SendCustomerAsync(string TechnicianID, Customer customer, object userState) {
            if ((this.SendCustomerOperationCompleted == null)) {
                this.SendCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendCustomerOperationCompleted);
            }
            this.InvokeAsync("SendCustomer", new object[] {
                        TechnicianID,
                        customer}, this.SendCustomerOperationCompleted, userState);
        }
        
        private void OnSendCustomerOperationCompleted(object arg) {
            if ((this.SendCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendCustomerCompleted(this, new SendCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/SendActivityLog", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendActivityLog(string TechnicianID, ActivityLog activityLog) {
            object[] results = this.Invoke("SendActivityLog", new object[] {
                        TechnicianID,
                        activityLog});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendActivityLog(string TechnicianID, ActivityLog activityLog, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendActivityLog", new object[] {
                        TechnicianID,
                        activityLog}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSendActivityLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SendActivityLogAsync(string TechnicianID, ActivityLog activityLog) {
            this.SendActivityLogAsync(TechnicianID, activityLog, null);
        }
        
        /// <remarks/>
        public void SendActivityLogAsync(string TechnicianID, ActivityLog activityLog, object userState) {
            if ((this.SendActivityLogOperationCompleted == null)) {
                this.SendActivityLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendActivityLogOperationCompleted);
            }
            this.InvokeAsync("SendActivityLog", new object[] {
                        TechnicianID,
                        activityLog}, this.SendActivityLogOperationCompleted, userState);
        }
        
        private void OnSendActivityLogOperationCompleted(object arg) {
            if ((this.SendActivityLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendActivityLogCompleted(this, new SendActivityLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/SendManufacturer", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendManufacturer(string TechnicianID, Manufacturer manufacturer) {
            object[] results = this.Invoke("SendManufacturer", new object[] {
                        TechnicianID,
                        manufacturer});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendManufacturer(string TechnicianID, Manufacturer manufacturer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendManufacturer", new object[] {
                        TechnicianID,
                        manufacturer}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndSendManufacturer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SendManufacturerAsync(string TechnicianID, Manufacturer manufacturer) {
            this.SendManufacturerAsync(TechnicianID, manufacturer, null);
        }
        
        /// <remarks/>
        public void SendManufacturerAsync(string TechnicianID, Manufacturer manufacturer, object userState) {
            if ((this.SendManufacturerOperationCompleted == null)) {
                this.SendManufacturerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendManufacturerOperationCompleted);
            }
            this.InvokeAsync("SendManufacturer", new object[] {
                        TechnicianID,
                        manufacturer}, this.SendManufacturerOperationCompleted, userState);
        }
        
        private void OnSendManufacturerOperationCompleted(object arg) {
            if ((this.SendManufacturerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendManufacturerCompleted(this, new SendManufacturerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetDeviceData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Device GetDeviceData(SequenceNumberData[] sequenceData) {
            object[] results = this.Invoke("GetDeviceData", new object[] {
                        sequenceData});
            return ((Device)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDeviceData(SequenceNumberData[] sequenceData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDeviceData", new object[] {
                        sequenceData}, callback, asyncState);
        }
        
        /// <remarks/>
        public Device EndGetDeviceData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Device)(results[0]));
        }
        
        /// <remarks/>
        public void GetDeviceDataAsync(SequenceNumberData[] sequenceData) {
            this.GetDeviceDataAsync(sequenceData, null);
        }
        
        /// <remarks/>
        public void GetDeviceDataAsync(SequenceNumberData[] sequenceData, object userState) {
            if ((this.GetDeviceDataOperationCompleted == null)) {
                this.GetDeviceDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeviceDataOperationCompleted);
            }
            this.InvokeAsync("GetDeviceData", new object[] {
                        sequenceData}, this.GetDeviceDataOperationCompleted, userState);
        }
        
        private void OnGetDeviceDataOperationCompleted(object arg) {
            if ((this.GetDeviceDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeviceDataCompleted(this, new GetDeviceDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetServiceEventData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceEvent GetServiceEventData(SequenceNumberData[] sequenceData) {
            object[] results = this.Invoke("GetServiceEventData", new object[] {
                        sequenceData});
            return ((ServiceEvent)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetServiceEventData(SequenceNumberData[] sequenceData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServiceEventData", new object[] {
                        sequenceData}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServiceEvent EndGetServiceEventData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceEvent)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceEventDataAsync(SequenceNumberData[] sequenceData) {
            this.GetServiceEventDataAsync(sequenceData, null);
        }
        
        /// <remarks/>
        public void GetServiceEventDataAsync(SequenceNumberData[] sequenceData, object userState) {
            if ((this.GetServiceEventDataOperationCompleted == null)) {
                this.GetServiceEventDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceEventDataOperationCompleted);
            }
            this.InvokeAsync("GetServiceEventData", new object[] {
                        sequenceData}, this.GetServiceEventDataOperationCompleted, userState);
        }
        
        private void OnGetServiceEventDataOperationCompleted(object arg) {
            if ((this.GetServiceEventDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceEventDataCompleted(this, new GetServiceEventDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetTasks", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceTask[] GetTasks(int serviceEventSequenceNumber) {
            object[] results = this.Invoke("GetTasks", new object[] {
                        serviceEventSequenceNumber});
            return ((ServiceTask[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTasks(int serviceEventSequenceNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTasks", new object[] {
                        serviceEventSequenceNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServiceTask[] EndGetTasks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceTask[])(results[0]));
        }
        
        /// <remarks/>
        public void GetTasksAsync(int serviceEventSequenceNumber) {
            this.GetTasksAsync(serviceEventSequenceNumber, null);
        }
        
        /// <remarks/>
        public void GetTasksAsync(int serviceEventSequenceNumber, object userState) {
            if ((this.GetTasksOperationCompleted == null)) {
                this.GetTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTasksOperationCompleted);
            }
            this.InvokeAsync("GetTasks", new object[] {
                        serviceEventSequenceNumber}, this.GetTasksOperationCompleted, userState);
        }
        
        private void OnGetTasksOperationCompleted(object arg) {
            if ((this.GetTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTasksCompleted(this, new GetTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetApprovedServiceEvent", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceEvent GetApprovedServiceEvent(SequenceNumberData[] sequenceData) {
            object[] results = this.Invoke("GetApprovedServiceEvent", new object[] {
                        sequenceData});
            return ((ServiceEvent)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetApprovedServiceEvent(SequenceNumberData[] sequenceData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetApprovedServiceEvent", new object[] {
                        sequenceData}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServiceEvent EndGetApprovedServiceEvent(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceEvent)(results[0]));
        }
        
        /// <remarks/>
        public void GetApprovedServiceEventAsync(SequenceNumberData[] sequenceData) {
            this.GetApprovedServiceEventAsync(sequenceData, null);
        }
        
        /// <remarks/>
        public void GetApprovedServiceEventAsync(SequenceNumberData[] sequenceData, object userState) {
            if ((this.GetApprovedServiceEventOperationCompleted == null)) {
                this.GetApprovedServiceEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApprovedServiceEventOperationCompleted);
            }
            this.InvokeAsync("GetApprovedServiceEvent", new object[] {
                        sequenceData}, this.GetApprovedServiceEventOperationCompleted, userState);
        }
        
        private void OnGetApprovedServiceEventOperationCompleted(object arg) {
            if ((this.GetApprovedServiceEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApprovedServiceEventCompleted(this, new GetApprovedServiceEventCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetNumberOfServiceEvents", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfServiceEvents(SequenceNumberData[] sequenceData) {
            object[] results = this.Invoke("GetNumberOfServiceEvents", new object[] {
                        sequenceData});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNumberOfServiceEvents(SequenceNumberData[] sequenceData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNumberOfServiceEvents", new object[] {
                        sequenceData}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetNumberOfServiceEvents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumberOfServiceEventsAsync(SequenceNumberData[] sequenceData) {
            this.GetNumberOfServiceEventsAsync(sequenceData, null);
        }
        
        /// <remarks/>
        public void GetNumberOfServiceEventsAsync(SequenceNumberData[] sequenceData, object userState) {
            if ((this.GetNumberOfServiceEventsOperationCompleted == null)) {
                this.GetNumberOfServiceEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfServiceEventsOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfServiceEvents", new object[] {
                        sequenceData}, this.GetNumberOfServiceEventsOperationCompleted, userState);
        }
        
        private void OnGetNumberOfServiceEventsOperationCompleted(object arg) {
            if ((this.GetNumberOfServiceEventsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfServiceEventsCompleted(this, new GetNumberOfServiceEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetCustomerData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Customer GetCustomerData(SequenceNumberData[] sequenceData) {
            object[] results = this.Invoke("GetCustomerData", new object[] {
                        sequenceData});
            return ((Customer)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCustomerData(SequenceNumberData[] sequenceData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCustomerData", new object[] {
                        sequenceData}, callback, asyncState);
        }
        
        /// <remarks/>
        public Customer EndGetCustomerData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Customer)(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomerDataAsync(SequenceNumberData[] sequenceData) {
            this.GetCustomerDataAsync(sequenceData, null);
        }
        
        /// <remarks/>
        public void GetCustomerDataAsync(SequenceNumberData[] sequenceData, object userState) {
            if ((this.GetCustomerDataOperationCompleted == null)) {
                this.GetCustomerDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomerDataOperationCompleted);
            }
            this.InvokeAsync("GetCustomerData", new object[] {
                        sequenceData}, this.GetCustomerDataOperationCompleted, userState);
        }
        
        private void OnGetCustomerDataOperationCompleted(object arg) {
            if ((this.GetCustomerDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomerDataCompleted(this, new GetCustomerDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetModelData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Model[] GetModelData(int sequenceNumber) {
            object[] results = this.Invoke("GetModelData", new object[] {
                        sequenceNumber});
            return ((Model[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetModelData(int sequenceNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetModelData", new object[] {
                        sequenceNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public Model[] EndGetModelData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Model[])(results[0]));
        }
        
        /// <remarks/>
        public void GetModelDataAsync(int sequenceNumber) {
            this.GetModelDataAsync(sequenceNumber, null);
        }
        
        /// <remarks/>
        public void GetModelDataAsync(int sequenceNumber, object userState) {
            if ((this.GetModelDataOperationCompleted == null)) {
                this.GetModelDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetModelDataOperationCompleted);
            }
            this.InvokeAsync("GetModelData", new object[] {
                        sequenceNumber}, this.GetModelDataOperationCompleted, userState);
        }
        
        private void OnGetModelDataOperationCompleted(object arg) {
            if ((this.GetModelDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetModelDataCompleted(this, new GetModelDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetManufacturerData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Manufacturer GetManufacturerData(int sequenceNumber) {
            object[] results = this.Invoke("GetManufacturerData", new object[] {
                        sequenceNumber});
            return ((Manufacturer)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetManufacturerData(int sequenceNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetManufacturerData", new object[] {
                        sequenceNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public Manufacturer EndGetManufacturerData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Manufacturer)(results[0]));
        }
        
        /// <remarks/>
        public void GetManufacturerDataAsync(int sequenceNumber) {
            this.GetManufacturerDataAsync(sequenceNumber, null);
        }
        
        /// <remarks/>
        public void GetManufacturerDataAsync(int sequenceNumber, object userState) {
            if ((this.GetManufacturerDataOperationCompleted == null)) {
                this.GetManufacturerDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetManufacturerDataOperationCompleted);
            }
            this.InvokeAsync("GetManufacturerData", new object[] {
                        sequenceNumber}, this.GetManufacturerDataOperationCompleted, userState);
        }
        
        private void OnGetManufacturerDataOperationCompleted(object arg) {
            if ((this.GetManufacturerDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetManufacturerDataCompleted(this, new GetManufacturerDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetNumberOfManufacturers", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfManufacturers(int sequenceNumber) {
            object[] results = this.Invoke("GetNumberOfManufacturers", new object[] {
                        sequenceNumber});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNumberOfManufacturers(int sequenceNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNumberOfManufacturers", new object[] {
                        sequenceNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetNumberOfManufacturers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumberOfManufacturersAsync(int sequenceNumber) {
            this.GetNumberOfManufacturersAsync(sequenceNumber, null);
        }
        
        /// <remarks/>
        public void GetNumberOfManufacturersAsync(int sequenceNumber, object userState) {
            if ((this.GetNumberOfManufacturersOperationCompleted == null)) {
                this.GetNumberOfManufacturersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfManufacturersOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfManufacturers", new object[] {
                        sequenceNumber}, this.GetNumberOfManufacturersOperationCompleted, userState);
        }
        
        private void OnGetNumberOfManufacturersOperationCompleted(object arg) {
            if ((this.GetNumberOfManufacturersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfManufacturersCompleted(this, new GetNumberOfManufacturersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetNumberOfModels", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfModels(int sequenceNumber) {
            object[] results = this.Invoke("GetNumberOfModels", new object[] {
                        sequenceNumber});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNumberOfModels(int sequenceNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNumberOfModels", new object[] {
                        sequenceNumber}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetNumberOfModels(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumberOfModelsAsync(int sequenceNumber) {
            this.GetNumberOfModelsAsync(sequenceNumber, null);
        }
        
        /// <remarks/>
        public void GetNumberOfModelsAsync(int sequenceNumber, object userState) {
            if ((this.GetNumberOfModelsOperationCompleted == null)) {
                this.GetNumberOfModelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfModelsOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfModels", new object[] {
                        sequenceNumber}, this.GetNumberOfModelsOperationCompleted, userState);
        }
        
        private void OnGetNumberOfModelsOperationCompleted(object arg) {
            if ((this.GetNumberOfModelsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfModelsCompleted(this, new GetNumberOfModelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetNumberOfCustomers", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfCustomers(SequenceNumberData[] sequenceData) {
            object[] results = this.Invoke("GetNumberOfCustomers", new object[] {
                        sequenceData});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNumberOfCustomers(SequenceNumberData[] sequenceData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNumberOfCustomers", new object[] {
                        sequenceData}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetNumberOfCustomers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumberOfCustomersAsync(SequenceNumberData[] sequenceData) {
            this.GetNumberOfCustomersAsync(sequenceData, null);
        }
        
        /// <remarks/>
        public void GetNumberOfCustomersAsync(SequenceNumberData[] sequenceData, object userState) {
            if ((this.GetNumberOfCustomersOperationCompleted == null)) {
                this.GetNumberOfCustomersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfCustomersOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfCustomers", new object[] {
                        sequenceData}, this.GetNumberOfCustomersOperationCompleted, userState);
        }
        
        private void OnGetNumberOfCustomersOperationCompleted(object arg) {
            if ((this.GetNumberOfCustomersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfCustomersCompleted(this, new GetNumberOfCustomersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetNumberOfDevices", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfDevices(SequenceNumberData[] sequenceData) {
            object[] results = this.Invoke("GetNumberOfDevices", new object[] {
                        sequenceData});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNumberOfDevices(SequenceNumberData[] sequenceData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNumberOfDevices", new object[] {
                        sequenceData}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetNumberOfDevices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumberOfDevicesAsync(SequenceNumberData[] sequenceData) {
            this.GetNumberOfDevicesAsync(sequenceData, null);
        }
        
        /// <remarks/>
        public void GetNumberOfDevicesAsync(SequenceNumberData[] sequenceData, object userState) {
            if ((this.GetNumberOfDevicesOperationCompleted == null)) {
                this.GetNumberOfDevicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfDevicesOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfDevices", new object[] {
                        sequenceData}, this.GetNumberOfDevicesOperationCompleted, userState);
        }
        
        private void OnGetNumberOfDevicesOperationCompleted(object arg) {
            if ((this.GetNumberOfDevicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfDevicesCompleted(this, new GetNumberOfDevicesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/SetFileUploadData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetFileUploadData(string technicianID, string fileName, string serviceTool) {
            this.Invoke("SetFileUploadData", new object[] {
                        technicianID,
                        fileName,
                        serviceTool});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetFileUploadData(string technicianID, string fileName, string serviceTool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetFileUploadData", new object[] {
                        technicianID,
                        fileName,
                        serviceTool}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetFileUploadData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetFileUploadDataAsync(string technicianID, string fileName, string serviceTool) {
            this.SetFileUploadDataAsync(technicianID, fileName, serviceTool, null);
        }
        
        /// <remarks/>
        public void SetFileUploadDataAsync(string technicianID, string fileName, string serviceTool, object userState) {
            if ((this.SetFileUploadDataOperationCompleted == null)) {
                this.SetFileUploadDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFileUploadDataOperationCompleted);
            }
            this.InvokeAsync("SetFileUploadData", new object[] {
                        technicianID,
                        fileName,
                        serviceTool}, this.SetFileUploadDataOperationCompleted, userState);
        }
        
        private void OnSetFileUploadDataOperationCompleted(object arg) {
            if ((this.SetFileUploadDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetFileUploadDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/MakeUploadDataAvailableForDownload", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MakeUploadDataAvailableForDownload(string technicianID, string fileName, string serviceTool, string FilePath) {
            this.Invoke("MakeUploadDataAvailableForDownload", new object[] {
                        technicianID,
                        fileName,
                        serviceTool,
                        FilePath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMakeUploadDataAvailableForDownload(string technicianID, string fileName, string serviceTool, string FilePath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MakeUploadDataAvailableForDownload", new object[] {
                        technicianID,
                        fileName,
                        serviceTool,
                        FilePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMakeUploadDataAvailableForDownload(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MakeUploadDataAvailableForDownloadAsync(string technicianID, string fileName, string serviceTool, string FilePath) {
            this.MakeUploadDataAvailableForDownloadAsync(technicianID, fileName, serviceTool, FilePath, null);
        }
        
        /// <remarks/>
        public void MakeUploadDataAvailableForDownloadAsync(string technicianID, string fileName, string serviceTool, string FilePath, object userState) {
            if ((this.MakeUploadDataAvailableForDownloadOperationCompleted == null)) {
                this.MakeUploadDataAvailableForDownloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakeUploadDataAvailableForDownloadOperationCompleted);
            }
            this.InvokeAsync("MakeUploadDataAvailableForDownload", new object[] {
                        technicianID,
                        fileName,
                        serviceTool,
                        FilePath}, this.MakeUploadDataAvailableForDownloadOperationCompleted, userState);
        }
        
        private void OnMakeUploadDataAvailableForDownloadOperationCompleted(object arg) {
            if ((this.MakeUploadDataAvailableForDownloadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MakeUploadDataAvailableForDownloadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetDSMRightsManagement", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDSMRightsManagement(string username) {
            object[] results = this.Invoke("GetDSMRightsManagement", new object[] {
                        username});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDSMRightsManagement(string username, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDSMRightsManagement", new object[] {
                        username}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetDSMRightsManagement(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDSMRightsManagementAsync(string username) {
            this.GetDSMRightsManagementAsync(username, null);
        }
        
        /// <remarks/>
        public void GetDSMRightsManagementAsync(string username, object userState) {
            if ((this.GetDSMRightsManagementOperationCompleted == null)) {
                this.GetDSMRightsManagementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDSMRightsManagementOperationCompleted);
            }
            this.InvokeAsync("GetDSMRightsManagement", new object[] {
                        username}, this.GetDSMRightsManagementOperationCompleted, userState);
        }
        
        private void OnGetDSMRightsManagementOperationCompleted(object arg) {
            if ((this.GetDSMRightsManagementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDSMRightsManagementCompleted(this, new GetDSMRightsManagementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/CheckForDRMData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckForDRMData(string userName) {
            object[] results = this.Invoke("CheckForDRMData", new object[] {
                        userName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckForDRMData(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckForDRMData", new object[] {
                        userName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckForDRMData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckForDRMDataAsync(string userName) {
            this.CheckForDRMDataAsync(userName, null);
        }
        
        /// <remarks/>
        public void CheckForDRMDataAsync(string userName, object userState) {
            if ((this.CheckForDRMDataOperationCompleted == null)) {
                this.CheckForDRMDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckForDRMDataOperationCompleted);
            }
            this.InvokeAsync("CheckForDRMData", new object[] {
                        userName}, this.CheckForDRMDataOperationCompleted, userState);
        }
        
        private void OnCheckForDRMDataOperationCompleted(object arg) {
            if ((this.CheckForDRMDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckForDRMDataCompleted(this, new CheckForDRMDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/CheckConnectionStatusForTools", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckConnectionStatusForTools(string userName, string[] serviceTools) {
            object[] results = this.Invoke("CheckConnectionStatusForTools", new object[] {
                        userName,
                        serviceTools});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckConnectionStatusForTools(string userName, string[] serviceTools, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckConnectionStatusForTools", new object[] {
                        userName,
                        serviceTools}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckConnectionStatusForTools(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckConnectionStatusForToolsAsync(string userName, string[] serviceTools) {
            this.CheckConnectionStatusForToolsAsync(userName, serviceTools, null);
        }
        
        /// <remarks/>
        public void CheckConnectionStatusForToolsAsync(string userName, string[] serviceTools, object userState) {
            if ((this.CheckConnectionStatusForToolsOperationCompleted == null)) {
                this.CheckConnectionStatusForToolsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckConnectionStatusForToolsOperationCompleted);
            }
            this.InvokeAsync("CheckConnectionStatusForTools", new object[] {
                        userName,
                        serviceTools}, this.CheckConnectionStatusForToolsOperationCompleted, userState);
        }
        
        private void OnCheckConnectionStatusForToolsOperationCompleted(object arg) {
            if ((this.CheckConnectionStatusForToolsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckConnectionStatusForToolsCompleted(this, new CheckConnectionStatusForToolsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/CheckConnectionStatus", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckConnectionStatus(string userName) {
            object[] results = this.Invoke("CheckConnectionStatus", new object[] {
                        userName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckConnectionStatus(string userName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckConnectionStatus", new object[] {
                        userName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckConnectionStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckConnectionStatusAsync(string userName) {
            this.CheckConnectionStatusAsync(userName, null);
        }
        
        /// <remarks/>
        public void CheckConnectionStatusAsync(string userName, object userState) {
            if ((this.CheckConnectionStatusOperationCompleted == null)) {
                this.CheckConnectionStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckConnectionStatusOperationCompleted);
            }
            this.InvokeAsync("CheckConnectionStatus", new object[] {
                        userName}, this.CheckConnectionStatusOperationCompleted, userState);
        }
        
        private void OnCheckConnectionStatusOperationCompleted(object arg) {
            if ((this.CheckConnectionStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckConnectionStatusCompleted(this, new CheckConnectionStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/AuthenticateADUser", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AuthenticateADUser(string technicianID, string ADUserName, string password) {
            object[] results = this.Invoke("AuthenticateADUser", new object[] {
                        technicianID,
                        ADUserName,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthenticateADUser(string technicianID, string ADUserName, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateADUser", new object[] {
                        technicianID,
                        ADUserName,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAuthenticateADUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AuthenticateADUserAsync(string technicianID, string ADUserName, string password) {
            this.AuthenticateADUserAsync(technicianID, ADUserName, password, null);
        }
        
        /// <remarks/>
        public void AuthenticateADUserAsync(string technicianID, string ADUserName, string password, object userState) {
            if ((this.AuthenticateADUserOperationCompleted == null)) {
                this.AuthenticateADUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateADUserOperationCompleted);
            }
            this.InvokeAsync("AuthenticateADUser", new object[] {
                        technicianID,
                        ADUserName,
                        password}, this.AuthenticateADUserOperationCompleted, userState);
        }
        
        private void OnAuthenticateADUserOperationCompleted(object arg) {
            if ((this.AuthenticateADUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateADUserCompleted(this, new AuthenticateADUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/MatchUserToAnyServiceTool", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MatchUserToAnyServiceTool(string technicianID) {
            object[] results = this.Invoke("MatchUserToAnyServiceTool", new object[] {
                        technicianID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMatchUserToAnyServiceTool(string technicianID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MatchUserToAnyServiceTool", new object[] {
                        technicianID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndMatchUserToAnyServiceTool(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void MatchUserToAnyServiceToolAsync(string technicianID) {
            this.MatchUserToAnyServiceToolAsync(technicianID, null);
        }
        
        /// <remarks/>
        public void MatchUserToAnyServiceToolAsync(string technicianID, object userState) {
            if ((this.MatchUserToAnyServiceToolOperationCompleted == null)) {
                this.MatchUserToAnyServiceToolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMatchUserToAnyServiceToolOperationCompleted);
            }
            this.InvokeAsync("MatchUserToAnyServiceTool", new object[] {
                        technicianID}, this.MatchUserToAnyServiceToolOperationCompleted, userState);
        }
        
        private void OnMatchUserToAnyServiceToolOperationCompleted(object arg) {
            if ((this.MatchUserToAnyServiceToolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MatchUserToAnyServiceToolCompleted(this, new MatchUserToAnyServiceToolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/ForgotPassword", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ForgotPassword(string userID) {
            this.Invoke("ForgotPassword", new object[] {
                        userID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginForgotPassword(string userID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ForgotPassword", new object[] {
                        userID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndForgotPassword(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ForgotPasswordAsync(string userID) {
            this.ForgotPasswordAsync(userID, null);
        }
        
        /// <remarks/>
        public void ForgotPasswordAsync(string userID, object userState) {
            if ((this.ForgotPasswordOperationCompleted == null)) {
                this.ForgotPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForgotPasswordOperationCompleted);
            }
            this.InvokeAsync("ForgotPassword", new object[] {
                        userID}, this.ForgotPasswordOperationCompleted, userState);
        }
        
        private void OnForgotPasswordOperationCompleted(object arg) {
            if ((this.ForgotPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForgotPasswordCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/ForgotPasswordDRM", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ForgotPasswordDRM(string TechnicianID, string Code, string newPassword) {
            object[] results = this.Invoke("ForgotPasswordDRM", new object[] {
                        TechnicianID,
                        Code,
                        newPassword});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginForgotPasswordDRM(string TechnicianID, string Code, string newPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ForgotPasswordDRM", new object[] {
                        TechnicianID,
                        Code,
                        newPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndForgotPasswordDRM(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ForgotPasswordDRMAsync(string TechnicianID, string Code, string newPassword) {
            this.ForgotPasswordDRMAsync(TechnicianID, Code, newPassword, null);
        }
        
        /// <remarks/>
        public void ForgotPasswordDRMAsync(string TechnicianID, string Code, string newPassword, object userState) {
            if ((this.ForgotPasswordDRMOperationCompleted == null)) {
                this.ForgotPasswordDRMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForgotPasswordDRMOperationCompleted);
            }
            this.InvokeAsync("ForgotPasswordDRM", new object[] {
                        TechnicianID,
                        Code,
                        newPassword}, this.ForgotPasswordDRMOperationCompleted, userState);
        }
        
        private void OnForgotPasswordDRMOperationCompleted(object arg) {
            if ((this.ForgotPasswordDRMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForgotPasswordDRMCompleted(this, new ForgotPasswordDRMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetServiceProviderData", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceProvider GetServiceProviderData(string ServiceProviderID) {
            object[] results = this.Invoke("GetServiceProviderData", new object[] {
                        ServiceProviderID});
            return ((ServiceProvider)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetServiceProviderData(string ServiceProviderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServiceProviderData", new object[] {
                        ServiceProviderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServiceProvider EndGetServiceProviderData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceProvider)(results[0]));
        }
        
        /// <remarks/>
        public void GetServiceProviderDataAsync(string ServiceProviderID) {
            this.GetServiceProviderDataAsync(ServiceProviderID, null);
        }
        
        /// <remarks/>
        public void GetServiceProviderDataAsync(string ServiceProviderID, object userState) {
            if ((this.GetServiceProviderDataOperationCompleted == null)) {
                this.GetServiceProviderDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceProviderDataOperationCompleted);
            }
            this.InvokeAsync("GetServiceProviderData", new object[] {
                        ServiceProviderID}, this.GetServiceProviderDataOperationCompleted, userState);
        }
        
        private void OnGetServiceProviderDataOperationCompleted(object arg) {
            if ((this.GetServiceProviderDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceProviderDataCompleted(this, new GetServiceProviderDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/AuthenticateADUserForDSM", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AuthenticateADUserForDSM(string technicianID, string ADUserName, string password, string serviceTool) {
            object[] results = this.Invoke("AuthenticateADUserForDSM", new object[] {
                        technicianID,
                        ADUserName,
                        password,
                        serviceTool});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthenticateADUserForDSM(string technicianID, string ADUserName, string password, string serviceTool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateADUserForDSM", new object[] {
                        technicianID,
                        ADUserName,
                        password,
                        serviceTool}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAuthenticateADUserForDSM(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AuthenticateADUserForDSMAsync(string technicianID, string ADUserName, string password, string serviceTool) {
            this.AuthenticateADUserForDSMAsync(technicianID, ADUserName, password, serviceTool, null);
        }
        
        /// <remarks/>
        public void AuthenticateADUserForDSMAsync(string technicianID, string ADUserName, string password, string serviceTool, object userState) {
            if ((this.AuthenticateADUserForDSMOperationCompleted == null)) {
                this.AuthenticateADUserForDSMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateADUserForDSMOperationCompleted);
            }
            this.InvokeAsync("AuthenticateADUserForDSM", new object[] {
                        technicianID,
                        ADUserName,
                        password,
                        serviceTool}, this.AuthenticateADUserForDSMOperationCompleted, userState);
        }
        
        private void OnAuthenticateADUserForDSMOperationCompleted(object arg) {
            if ((this.AuthenticateADUserForDSMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateADUserForDSMCompleted(this, new AuthenticateADUserForDSMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/AuthenticateNonADUser", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AuthenticateNonADUser(string LoginName, string LoginPassword) {
            object[] results = this.Invoke("AuthenticateNonADUser", new object[] {
                        LoginName,
                        LoginPassword});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthenticateNonADUser(string LoginName, string LoginPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateNonADUser", new object[] {
                        LoginName,
                        LoginPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAuthenticateNonADUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AuthenticateNonADUserAsync(string LoginName, string LoginPassword) {
            this.AuthenticateNonADUserAsync(LoginName, LoginPassword, null);
        }
        
        /// <remarks/>
        public void AuthenticateNonADUserAsync(string LoginName, string LoginPassword, object userState) {
            if ((this.AuthenticateNonADUserOperationCompleted == null)) {
                this.AuthenticateNonADUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateNonADUserOperationCompleted);
            }
            this.InvokeAsync("AuthenticateNonADUser", new object[] {
                        LoginName,
                        LoginPassword}, this.AuthenticateNonADUserOperationCompleted, userState);
        }
        
        private void OnAuthenticateNonADUserOperationCompleted(object arg) {
            if ((this.AuthenticateNonADUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateNonADUserCompleted(this, new AuthenticateNonADUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/AuthenticateNonADUserForDSM", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AuthenticateNonADUserForDSM(string LoginName, string LoginPassword, string serviceTool) {
            object[] results = this.Invoke("AuthenticateNonADUserForDSM", new object[] {
                        LoginName,
                        LoginPassword,
                        serviceTool});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthenticateNonADUserForDSM(string LoginName, string LoginPassword, string serviceTool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateNonADUserForDSM", new object[] {
                        LoginName,
                        LoginPassword,
                        serviceTool}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAuthenticateNonADUserForDSM(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AuthenticateNonADUserForDSMAsync(string LoginName, string LoginPassword, string serviceTool) {
            this.AuthenticateNonADUserForDSMAsync(LoginName, LoginPassword, serviceTool, null);
        }
        
        /// <remarks/>
        public void AuthenticateNonADUserForDSMAsync(string LoginName, string LoginPassword, string serviceTool, object userState) {
            if ((this.AuthenticateNonADUserForDSMOperationCompleted == null)) {
                this.AuthenticateNonADUserForDSMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateNonADUserForDSMOperationCompleted);
            }
            this.InvokeAsync("AuthenticateNonADUserForDSM", new object[] {
                        LoginName,
                        LoginPassword,
                        serviceTool}, this.AuthenticateNonADUserForDSMOperationCompleted, userState);
        }
        
        private void OnAuthenticateNonADUserForDSMOperationCompleted(object arg) {
            if ((this.AuthenticateNonADUserForDSMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateNonADUserForDSMCompleted(this, new AuthenticateNonADUserForDSMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/MatchUserToServiceTool", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MatchUserToServiceTool(string technicianID, string serviceTool, string sessionID) {
            object[] results = this.Invoke("MatchUserToServiceTool", new object[] {
                        technicianID,
                        serviceTool,
                        sessionID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMatchUserToServiceTool(string technicianID, string serviceTool, string sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MatchUserToServiceTool", new object[] {
                        technicianID,
                        serviceTool,
                        sessionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndMatchUserToServiceTool(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void MatchUserToServiceToolAsync(string technicianID, string serviceTool, string sessionID) {
            this.MatchUserToServiceToolAsync(technicianID, serviceTool, sessionID, null);
        }
        
        /// <remarks/>
        public void MatchUserToServiceToolAsync(string technicianID, string serviceTool, string sessionID, object userState) {
            if ((this.MatchUserToServiceToolOperationCompleted == null)) {
                this.MatchUserToServiceToolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMatchUserToServiceToolOperationCompleted);
            }
            this.InvokeAsync("MatchUserToServiceTool", new object[] {
                        technicianID,
                        serviceTool,
                        sessionID}, this.MatchUserToServiceToolOperationCompleted, userState);
        }
        
        private void OnMatchUserToServiceToolOperationCompleted(object arg) {
            if ((this.MatchUserToServiceToolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MatchUserToServiceToolCompleted(this, new MatchUserToServiceToolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/ADID_TechID_Match", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ADID_TechID_Match(string TechID, string ADid) {
            object[] results = this.Invoke("ADID_TechID_Match", new object[] {
                        TechID,
                        ADid});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginADID_TechID_Match(string TechID, string ADid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ADID_TechID_Match", new object[] {
                        TechID,
                        ADid}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndADID_TechID_Match(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ADID_TechID_MatchAsync(string TechID, string ADid) {
            this.ADID_TechID_MatchAsync(TechID, ADid, null);
        }
        
        /// <remarks/>
        public void ADID_TechID_MatchAsync(string TechID, string ADid, object userState) {
            if ((this.ADID_TechID_MatchOperationCompleted == null)) {
                this.ADID_TechID_MatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnADID_TechID_MatchOperationCompleted);
            }
            this.InvokeAsync("ADID_TechID_Match", new object[] {
                        TechID,
                        ADid}, this.ADID_TechID_MatchOperationCompleted, userState);
        }
        
        private void OnADID_TechID_MatchOperationCompleted(object arg) {
            if ((this.ADID_TechID_MatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ADID_TechID_MatchCompleted(this, new ADID_TechID_MatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/DistributorAuthenticate", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DistributorAuthenticate(string LoginName, string LoginPassword) {
            object[] results = this.Invoke("DistributorAuthenticate", new object[] {
                        LoginName,
                        LoginPassword});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDistributorAuthenticate(string LoginName, string LoginPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DistributorAuthenticate", new object[] {
                        LoginName,
                        LoginPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndDistributorAuthenticate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DistributorAuthenticateAsync(string LoginName, string LoginPassword) {
            this.DistributorAuthenticateAsync(LoginName, LoginPassword, null);
        }
        
        /// <remarks/>
        public void DistributorAuthenticateAsync(string LoginName, string LoginPassword, object userState) {
            if ((this.DistributorAuthenticateOperationCompleted == null)) {
                this.DistributorAuthenticateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDistributorAuthenticateOperationCompleted);
            }
            this.InvokeAsync("DistributorAuthenticate", new object[] {
                        LoginName,
                        LoginPassword}, this.DistributorAuthenticateOperationCompleted, userState);
        }
        
        private void OnDistributorAuthenticateOperationCompleted(object arg) {
            if ((this.DistributorAuthenticateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DistributorAuthenticateCompleted(this, new DistributorAuthenticateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/AddAuditLogEntry", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddAuditLogEntry(string technicianID, string message, string serviceTool, bool IsError, string areaOccurred) {
            this.Invoke("AddAuditLogEntry", new object[] {
                        technicianID,
                        message,
                        serviceTool,
                        IsError,
                        areaOccurred});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddAuditLogEntry(string technicianID, string message, string serviceTool, bool IsError, string areaOccurred, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddAuditLogEntry", new object[] {
                        technicianID,
                        message,
                        serviceTool,
                        IsError,
                        areaOccurred}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddAuditLogEntry(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddAuditLogEntryAsync(string technicianID, string message, string serviceTool, bool IsError, string areaOccurred) {
            this.AddAuditLogEntryAsync(technicianID, message, serviceTool, IsError, areaOccurred, null);
        }
        
        /// <remarks/>
        public void AddAuditLogEntryAsync(string technicianID, string message, string serviceTool, bool IsError, string areaOccurred, object userState) {
            if ((this.AddAuditLogEntryOperationCompleted == null)) {
                this.AddAuditLogEntryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAuditLogEntryOperationCompleted);
            }
            this.InvokeAsync("AddAuditLogEntry", new object[] {
                        technicianID,
                        message,
                        serviceTool,
                        IsError,
                        areaOccurred}, this.AddAuditLogEntryOperationCompleted, userState);
        }
        
        private void OnAddAuditLogEntryOperationCompleted(object arg) {
            if ((this.AddAuditLogEntryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddAuditLogEntryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetDirectoryContents", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetDirectoryContents(string password, string serviceTool, string subdirectory) {
            object[] results = this.Invoke("GetDirectoryContents", new object[] {
                        password,
                        serviceTool,
                        subdirectory});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDirectoryContents(string password, string serviceTool, string subdirectory, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDirectoryContents", new object[] {
                        password,
                        serviceTool,
                        subdirectory}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetDirectoryContents(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDirectoryContentsAsync(string password, string serviceTool, string subdirectory) {
            this.GetDirectoryContentsAsync(password, serviceTool, subdirectory, null);
        }
        
        /// <remarks/>
        public void GetDirectoryContentsAsync(string password, string serviceTool, string subdirectory, object userState) {
            if ((this.GetDirectoryContentsOperationCompleted == null)) {
                this.GetDirectoryContentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDirectoryContentsOperationCompleted);
            }
            this.InvokeAsync("GetDirectoryContents", new object[] {
                        password,
                        serviceTool,
                        subdirectory}, this.GetDirectoryContentsOperationCompleted, userState);
        }
        
        private void OnGetDirectoryContentsOperationCompleted(object arg) {
            if ((this.GetDirectoryContentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDirectoryContentsCompleted(this, new GetDirectoryContentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetFileServiceTool", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFileServiceTool(string file) {
            object[] results = this.Invoke("GetFileServiceTool", new object[] {
                        file});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileServiceTool(string file, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileServiceTool", new object[] {
                        file}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetFileServiceTool(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileServiceToolAsync(string file) {
            this.GetFileServiceToolAsync(file, null);
        }
        
        /// <remarks/>
        public void GetFileServiceToolAsync(string file, object userState) {
            if ((this.GetFileServiceToolOperationCompleted == null)) {
                this.GetFileServiceToolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileServiceToolOperationCompleted);
            }
            this.InvokeAsync("GetFileServiceTool", new object[] {
                        file}, this.GetFileServiceToolOperationCompleted, userState);
        }
        
        private void OnGetFileServiceToolOperationCompleted(object arg) {
            if ((this.GetFileServiceToolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileServiceToolCompleted(this, new GetFileServiceToolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://localhost/DSMService/GetFileList", RequestNamespace="https://localhost/DSMService/", ResponseNamespace="https://localhost/DSMService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetFileList(string password, string serviceTool, string subdirectory, string fileName) {
            object[] results = this.Invoke("GetFileList", new object[] {
                        password,
                        serviceTool,
                        subdirectory,
                        fileName});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileList(string password, string serviceTool, string subdirectory, string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFileList", new object[] {
                        password,
                        serviceTool,
                        subdirectory,
                        fileName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetFileList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void GetFileListAsync(string password, string serviceTool, string subdirectory, string fileName) {
            this.GetFileListAsync(password, serviceTool, subdirectory, fileName, null);
        }
        
        /// <remarks/>
        public void GetFileListAsync(string password, string serviceTool, string subdirectory, string fileName, object userState) {
            if ((this.GetFileListOperationCompleted == null)) {
                this.GetFileListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileListOperationCompleted);
            }
            this.InvokeAsync("GetFileList", new object[] {
                        password,
                        serviceTool,
                        subdirectory,
                        fileName}, this.GetFileListOperationCompleted, userState);
        }
        
        private void OnGetFileListOperationCompleted(object arg) {
            if ((this.GetFileListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileListCompleted(this, new GetFileListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}

#pragma warning restore 1591
