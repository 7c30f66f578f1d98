using System.ServiceModel;

namespace PRIRONOR.Lance.Platform.Services
{
	/// <summary>
	/// The instrument's LarsService as a SOAP 1.1 document/literal contract in namespace
	/// LarsServiceV1, serialized by the XmlSerializer (marked on each operation too, where Mono
	/// looks for it). Without a SOAP header the transport takes the action from the body element,
	/// so each action is "LarsServiceV1/" and the operation name.
	/// </summary>
	[ServiceContract(Namespace = "LarsServiceV1", ConfigurationName = "LarsServiceSoap12")]
	[XmlSerializerFormat]
	public interface LarsServiceSoap12
	{
		[OperationContract(Action = "LarsServiceV1/getInstrumentInfo", ReplyAction = "*"), XmlSerializerFormat]
		InstrumentInfo getInstrumentInfo();

		[OperationContract(Action = "LarsServiceV1/openSession", ReplyAction = "*"), XmlSerializerFormat]
		string openSession();

		[OperationContract(Action = "LarsServiceV1/enterService", ReplyAction = "*"), XmlSerializerFormat]
		bool enterService(string session, string username);

		[OperationContract(Action = "LarsServiceV1/leaveService", ReplyAction = "*"), XmlSerializerFormat]
		bool leaveService(string session);

		[OperationContract(Action = "LarsServiceV1/setProperty", ReplyAction = "*"), XmlSerializerFormat]
		bool setProperty(string session, string path, string value);

		[OperationContract(Action = "LarsServiceV1/getProperty", ReplyAction = "*"), XmlSerializerFormat]
		string getProperty(string session, string path);

		[OperationContract(Action = "LarsServiceV1/getServiceState", ReplyAction = "*"), XmlSerializerFormat]
		ServiceState getServiceState();

		[OperationContract(Action = "LarsServiceV1/getListOfReports", ReplyAction = "*"), XmlSerializerFormat]
		string[] getListOfReports(string session);

		[OperationContract(Action = "LarsServiceV1/getReport", ReplyAction = "*"), XmlSerializerFormat]
		byte[] getReport(string session, string reporttag);

		[OperationContract(Action = "LarsServiceV1/openFile", ReplyAction = "*"), XmlSerializerFormat]
		int openFile(string session, string filename, FileOpenMode mode);

		[OperationContract(Action = "LarsServiceV1/readFile", ReplyAction = "*"), XmlSerializerFormat]
		byte[] readFile(int handle);

		[OperationContract(Action = "LarsServiceV1/writeFile", ReplyAction = "*"), XmlSerializerFormat]
		bool writeFile(int handle, byte[] base64binary);

		[OperationContract(Action = "LarsServiceV1/closeFile", ReplyAction = "*"), XmlSerializerFormat]
		bool closeFile(int handle);

		[OperationContract(Action = "LarsServiceV1/closeSession", ReplyAction = "*"), XmlSerializerFormat]
		bool closeSession(string session);
	}
}
