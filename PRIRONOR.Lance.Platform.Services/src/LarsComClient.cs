using System;
using System.IO;

namespace PRIRONOR.Lance.Platform.Services
{
	/// <summary>
	/// The program's link to the instrument's LarsService over a COM port. start picks the client
	/// for the protocol: MessagePack-RPC request/response frames, or SOAP over the com transport.
	/// The session opened by openSession is kept and passed on by the calls that need it.
	/// </summary>
	public class LarsComClient
	{
		public enum LarsProtocol
		{
			request_response,
			soap
		}

		private ILarsComClient _client;
		private string _session;
		private int _timeout = 10;

		/// <summary>Seconds; passed on to the client, also while it runs.</summary>
		public int Timeout
		{
			get { return _timeout; }
			set
			{
				_timeout = value;
				if (_client != null) { _client.Timeout = value; }
			}
		}

		public void start(Uri uri, LarsProtocol protocol)
		{
			ILarsComClient client = protocol == LarsProtocol.soap ? (ILarsComClient) new LarsComClientSoap(uri) : new LarsComClientMsgPack(uri);
			client.Timeout = _timeout;
			client.Startup();
			_client = client;
		}

		public void stop()
		{
			_client.Shutdown();
			_client = null;
			_session = null;
		}

		public string openSession()
		{
			_session = _client.openSession();
			return _session;
		}

		public bool closeSession()
		{
			bool closed = _client.closeSession(_session);
			_session = null;
			return closed;
		}

		public InstrumentInfo getInstrumentInfo() { return _client.getInstrumentInfo(); }

		public bool enterService(string name) { return _client.enterService(_session, name); }

		public bool leaveService() { return _client.leaveService(_session); }

		public ServiceState getServiceState() { return _client.getServiceState(_session); }

		public string[] getListOfReports() { return _client.getListOfReports(_session); }

		public string getProperty(string path) { return _client.getProperty(_session, path); }

		/// <summary>Reads a file of the instrument in chunks until an empty one; empty when it can't be opened.</summary>
		public byte[] getFile(string path)
		{
			MemoryStream file = new MemoryStream();
			int handle = _client.openFile(_session, path, FileOpenMode.FileRead);
			if (handle != 0)
			{
				byte[] chunk;
				while ((chunk = _client.readFile(handle)) != null && chunk.Length > 0)
				{
					file.Write(chunk, 0, chunk.Length);
				}
				_client.closeFile(handle);
			}
			return file.ToArray();
		}
	}
}
