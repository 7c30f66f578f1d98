using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PRIRONOR.Sequoia.ServiceModel.Channels;

namespace PRIRONOR.Lance.Platform.Services
{
	class LarsComClientSoap : ILarsComClient
	{
		private LarsServiceSoap12 _channel = null;
		private ChannelFactory<LarsServiceSoap12> _factory = null;
		private Uri _activeUrl;
		
		
		public bool isActive()
		{
			return _activeUrl != null && DispatcherManager.GetMessageDispatcher(_activeUrl) != null;
		}

		private LarsServiceSoap12 Channel
		{
			get { return _channel; }
		}

		public int Timeout { get; set; }

		/// <summary>
		/// Constructor for a client that communicates with the MACSS via the COM port
		/// </summary>
		/// <param name="port">uri to find the client</param>
		public LarsComClientSoap(Uri port)
		{
			_activeUrl = port;
			Timeout = 10; // 10 sec max
		}

		/// <summary>
		/// Communcation startup of the client
		/// </summary>
		public void Startup()
		{
			DispatcherManager.StartMessgeDispatcher(_activeUrl);
			if (DispatcherManager.GetMessageDispatcher(_activeUrl) == null)
				throw new Exception("No Dispatcher running!");

			ComTransportBinding binding = new ComTransportBinding();
            binding.OpenTimeout = new TimeSpan(0, 0, Timeout);
            binding.CloseTimeout = new TimeSpan(0, 0, Timeout);
            binding.SendTimeout = new TimeSpan(0, 0, Timeout);
			binding.ReceiveTimeout = new TimeSpan(0, 0, Timeout);

			EndpointAddress ep = new EndpointAddress(_activeUrl);
			_factory = new ChannelFactory<LarsServiceSoap12>(binding, ep);
			_channel = _factory.CreateChannel();

		}


		/// <summary>
		/// RPC call via RS232 for a client that communicates with the MACSS via the COM port
		/// </summary>
		/// <param name="session">sessionId </param>
		/// <param name="username">name of the current windows user</param>
		/// <returns>true when function was successfully executed</returns>
		public bool enterService(string session, string username)
		{
			bool enterService = false;
			if (Channel != null)
			{
				enterService = Channel.enterService(session, username);
			}
			return enterService;
		}

		/// <summary>
		/// RPC call via RS232 for  a client that communicates with the MACSS via the COM port
		/// Please have a look to the WSDL for the detailed specification:
		///  URL=http://localhost/LarsRuntimeService/service.asmx?WSDL
		///  Input parameter: session: sessionId (=PID), 
		/// </summary>
		/// <param name="session">sessionId </param>
		/// <returns>true when the function was succssfully executed</returns>
		public bool leaveService(string session)
		{
			bool serviceLeaved = false;
			if (Channel != null)
			{
				serviceLeaved = Channel.leaveService(session);
			}

			return serviceLeaved;
		}


        /// <summary>
        /// RPC call via RS232 for  a client that communicates with the MACSS via the COM port
        /// Please have a look to the WSDL for the detailed specification:
        ///  URL=http://localhost/LarsRuntimeService/service.asmx?WSDL
        /// Input parameter: session: sessionId (=PID), 
        /// </summary>
        /// <returns>sessionId</returns>
		public string openSession()
		{
			return Channel.openSession();// better do not check for null because then you wont get an exception
		}

		/// <summary>
		/// communcation close of the client
		/// </summary>
		public void Shutdown()
		{
			ICommunicationObject channelObject = _channel as ICommunicationObject;
			if (channelObject != null)
				channelObject.Abort();
			if (_factory != null)
				_factory.Abort();
			DispatcherManager.StopMessgeDispatcher(_activeUrl);
			_factory = null;
			_channel = null;
			_activeUrl = null;
		}



		/// <summary>
		/// RPC call via RS232 for  a client that communicates with the MACSS via the COM port
		/// Please have a look to the WSDL for the detailed specification:
		///  URL=http://localhost/LarsRuntimeService/service.asmx?WSDL
		///  Output parameter: byte[] returns the content of a report. Please note that reports are not fully supported
		///  just can be downloaded and printed. 
		/// </summary>
        /// <param name="session">sessionId </param>
        /// <param name="reporttag">string of filename/path of report</param>
        /// <returns>byte[] of report file</returns>
		public byte[] getReport(string session, string reporttag)
		{
			byte[] retVal = null;
			if (Channel != null)
			{
				retVal = Channel.getReport(session, reporttag);
			}
			return retVal;
		}

		/// <summary>
		/// RPC call via RS232 for  a client that communicates with the MACSS via the COM port
		/// Please have a look to the WSDL for the detailed specification:
		///  URL=http://localhost/LarsRuntimeService/service.asmx?WSDL
		/// </summary>
		/// <returns>InstrumentConfig including InstrumentName, Family, Type, Interface and List of Modules</returns>
		public InstrumentInfo getInstrumentInfo()
		{
			InstrumentInfo retVal = null;
			if (Channel != null)
			{
				retVal = Channel.getInstrumentInfo();
			}
			return retVal;
		}


		/// <summary>
		/// RPC call via RS232 for  a client that communicates with the MACSS via the COM port
		/// Please have a look to the WSDL for the detailed specification:
		///  URL=http://localhost/LarsRuntimeService/service.asmx?WSDL
		/// Input parameter: session: sessionId (=PID), path: path to a management property in MACSS
		/// </summary>
        /// <param name="session">sessionId </param>
        /// <param name="path">string path to a management property in MACSS</param>
        /// <returns>value string of the management property, otherwise null</returns>
        public string getProperty(string session, string path)
		{
			string property = null;
			if (Channel != null)
			{
				property = Channel.getProperty(session, path);
			}
			return property;
		}

		public ServiceState getServiceState(string session)
		{
			ServiceState servicestate = ServiceState.Disabled;
			if (Channel != null)
			{
				servicestate = Channel.getServiceState();
			}
			return servicestate;
		}

		public bool closeSession(string session)
		{
			bool closed = false;
			if (Channel != null)
			{
				closed = Channel.closeSession(session);
			}
			return closed;
		}

		public string[] getListOfReports(string session)
		{
			string[] reports = null;
			if (Channel != null)
			{
				reports = Channel.getListOfReports(session);
			}
			return reports;
		}

		public int openFile(string session, string filename, FileOpenMode mode)
		{
			int handle = 0;
			if(_channel != null)
			{
				handle = _channel.openFile(session, filename, mode);
			}
			return handle;
		}

		public byte[] readFile(int handle)
		{
			byte[] retVal = null;
			if(_channel != null)
			{
				retVal = _channel.readFile(handle);
			}
			return retVal;
		}

		public bool writeFile(int handle, byte[] base64binary)
		{
			bool retVal = false;
			if(_channel != null)
			{
				retVal = _channel.writeFile(handle, base64binary);
			}
			return retVal;
		}

		public bool closeFile(int handle)
		{
			bool retVal = false;
			if (_channel != null)
			{
				retVal = _channel.closeFile(handle);
			}
			return retVal;
		}
	}

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "LarsServiceV1")]
    public class InstrumentInfo : object
    {

        private string instrumentNameField;

        private string instrumentFamilyField;

        private string instrumentTypeField;

        private string instrumentInterfaceField;

        private ModuleInfo[] modulesField;

        /// <remarks/>
        public string instrumentName
        {
            get
            {
                return this.instrumentNameField;
            }
            set
            {
                this.instrumentNameField = value;
            }
        }

        /// <remarks/>
        public string instrumentFamily
        {
            get
            {
                return this.instrumentFamilyField;
            }
            set
            {
                this.instrumentFamilyField = value;
            }
        }

        /// <remarks/>
        public string instrumentType
        {
            get
            {
                return this.instrumentTypeField;
            }
            set
            {
                this.instrumentTypeField = value;
            }
        }

        /// <remarks/>
        public string instrumentInterface
        {
            get
            {
                return this.instrumentInterfaceField;
            }
            set
            {
                this.instrumentInterfaceField = value;
            }
        }

        /// <remarks/>
        public ModuleInfo[] modules
        {
            get
            {
                return this.modulesField;
            }
            set
            {
                this.modulesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "LarsServiceV1")]
    public class ModuleInfo : object
    {
        private short moduleIdField;

        private string moduleNameField;

        private string moduleSerialNumberField;

        private string moduleVersionSWField;

        private string moduleVersionHWField;

        public short moduleId
        {
            get
            {
                return this.moduleIdField;
            }
            set
            {
                this.moduleIdField = value;
            }
        }

        public string moduleName
        {
            get
            {
                return this.moduleNameField;
            }
            set
            {
                this.moduleNameField = value;
            }
        }

        public string moduleSerialNumber
        {
            get
            {
                return this.moduleSerialNumberField;
            }
            set
            {
                this.moduleSerialNumberField = value;
            }
        }

        public string moduleVersionSW
        {
            get
            {
                return this.moduleVersionSWField;
            }
            set
            {
                this.moduleVersionSWField = value;
            }
        }

        public string moduleVersionHW
        {
            get
            {
                return this.moduleVersionHWField;
            }
            set
            {
                this.moduleVersionHWField = value;
            }
        }
    }
}
