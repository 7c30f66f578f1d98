namespace PRIRONOR.Lance.Platform.Services {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LarsServiceSoap12Client : System.ServiceModel.ClientBase<PRIRONOR.Lance.Platform.Services.LarsServiceSoap12>, PRIRONOR.Lance.Platform.Services.LarsServiceSoap12 {
        
        public LarsServiceSoap12Client() {
        }
        public LarsServiceSoap12Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        public LarsServiceSoap12Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        public LarsServiceSoap12Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        public LarsServiceSoap12Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public PRIRONOR.Lance.Platform.Services.InstrumentInfo getInstrumentInfo() {
            return base.Channel.getInstrumentInfo();
        }
        
        public string openSession() {
            return base.Channel.openSession();
        }
        
        public bool enterService(string session, string username) {
            return base.Channel.enterService(session, username);
        }
        
        public bool leaveService(string session) {
            return base.Channel.leaveService(session);
        }
        
        public bool setProperty(string session, string path, string value) {
            return base.Channel.setProperty(session, path, value);
        }
        
        public string getProperty(string session, string path) {
            return base.Channel.getProperty(session, path);
        }
        
        public PRIRONOR.Lance.Platform.Services.ServiceState getServiceState() {
            return base.Channel.getServiceState();
        }
        
        public string[] getListOfReports(string session) {
            return base.Channel.getListOfReports(session);
        }
        
        public byte[] getReport(string session, string reporttag) {
            return base.Channel.getReport(session, reporttag);
        }
        
        public int openFile(string session, string filename, PRIRONOR.Lance.Platform.Services.FileOpenMode mode) {
            return base.Channel.openFile(session, filename, mode);
        }
        
        public byte[] readFile(int handle) {
            return base.Channel.readFile(handle);
        }
        
        public bool writeFile(int handle, byte[] base64binary) {
            return base.Channel.writeFile(handle, base64binary);
        }
        
        public bool closeFile(int handle) {
            return base.Channel.closeFile(handle);
        }
        
        public bool closeSession(string session) {
            return base.Channel.closeSession(session);
        }
    }
}
namespace PRIRONOR.Lance.Platform.Services {
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="LarsServiceV1")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    public enum FileOpenMode {
        FileRead = 0,
        FileWrite = 1,
        FileAppend = 2,
    }
    
    public interface ILarsComClient {
        
        void Startup();
        
        void Shutdown();

        int Timeout { get; set; }
        
        PRIRONOR.Lance.Platform.Services.InstrumentInfo getInstrumentInfo();
        
        string openSession();
        
        bool closeSession(string session);
        
        bool enterService(string session, string username);
        
        bool leaveService(string session);

        byte[] getReport(string session, string reporttag);
        
        string getProperty(string session, string path);
        
        PRIRONOR.Lance.Platform.Services.ServiceState getServiceState(string session);
        
        string[] getListOfReports(string session);
        
        int openFile(string session, string filename, PRIRONOR.Lance.Platform.Services.FileOpenMode mode);
        
        byte[] readFile(int handle);
        
        bool writeFile(int handle, byte[] buffer);
        
        bool closeFile(int handle);
    }
}
namespace PRIRONOR.Lance.Platform.Services {
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="LarsServiceV1")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    public enum ServiceState {
        Disabled = 0,
        Enabled = 1,
        SessionRunning = 2,
        ReadyForService = 3,
        ServicePerformed = 4,
        Error = 5,
        // Names the callers use, numbered on from the members above.
        smoff,
        // Other spellings the callers use, with the values of the members they name.
        Active = SessionRunning,
        Ready = ReadyForService,
        servicefailed = Error,
    }
}
