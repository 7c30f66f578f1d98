using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.IO.Ports;
using MsgPack;
using PRIRONOR.Lance.Platform.MyComp;
using log4net;


namespace PRIRONOR.Lance.Platform.Services
{
	/// <summary>
	/// Client that frames each call as a MessagePack RPC array [type, msgid, method, args] and
	/// exchanges it over a MyComPort. Every call sends one request and then reads one response
	/// while holding the shared lock, so the request and its reply always stay paired on the single
	/// line.
	/// </summary>
	class LarsComClientMsgPack : ILarsComClient
	{
		private MyComPort _port = null;
		private int _messageId = 0;
		/// <summary>
		/// Post-increment getter: each read returns the current value and advances it, so the first
		/// telegram carries 0, the next 1, and so on. Reading this property anywhere else consumes
		/// an id.
		/// </summary>
		private int MessageId { get { return _messageId++; } }

		/// <summary>
		/// Reads the reply to the request just sent; a late reply to an earlier request, which carries
		/// an older message id, is skipped.
		/// </summary>
		private bool ReadReply(out byte[] response)
		{
			while (_port.ReadMessage(out response))
			{
				MessagePackObject reply = Unpacking.UnpackObject(response).Value;
				if (!reply.IsList || reply.AsList().Count < 2 || reply.AsList()[1].AsInt32() == _messageId - 1) return true;
			}
			return false;
		}

		private static readonly ILog logger = LogManager.GetLogger(typeof(LarsComClientMsgPack));
		/// <summary>
		/// The lock object is static, so calls are serialized across all instances of this client,
		/// not just per port.
		/// </summary>
		private static readonly object _object = new object();


		/// <summary>
		/// Seconds. It is set here but not passed to the port by any code in this class.
		/// </summary>
		public int Timeout { get; set; }


		/// <summary>
		/// Constructor for a client that communicates with the MACSS via the COM port
		/// </summary>
		/// <param name="uri">uri to find the client</param>
		public LarsComClientMsgPack(Uri uri)
		{
			
			// Only the Host part of the uri is used as the port name; path and scheme are ignored.
			_port = new MyComPort(uri.Host);
			Timeout = 10; // 10 sec max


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

			// The write and the matching read must stay inside one lock region, or another
			// thread's reply could be taken as this call's response.
			lock (_object)
			{

				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						// Four elements: type 0 (request), message id, method name, argument
						// array. The server must read the arguments in exactly the order they are
						// packed below.
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("enterService");	// method name
						packer.PackArrayHeader(2);		// argument list
						packer.PackString(session);		// value for session parameter
						packer.PackString(username);	// value for username parameter
					}
					// The packer is disposed before ToArray so all buffered bytes are in the
					// stream when the telegram is taken.
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---

				byte[] response;
				// If no response is read, the method keeps its initial value: false here, null for
				// strings, arrays and InstrumentInfo, 0 for handles.
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								// Type and the third element are read but never checked, so a
								// non-null error value is still accepted.
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								// The result is expected as a nested array, and only its first
								// element is read as the bool. Any other shape leaves the result
								// false.
								if (unpacker.Read() && unpacker.IsArrayHeader)
								{
									// unpack 'out' parameter list
									Unpacker arrayParameter = unpacker.ReadSubtree();
									arrayParameter.Read();
									enterService = MsgPack.PackerUnpackerExtensions.Unpack<bool>(arrayParameter);
								}
							}
						}
					}
				}
				#endregion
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


			lock (_object)
			{

				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("leaveService");	// method name
						packer.PackArrayHeader(1);		// argument list
						packer.PackString(session);		// value for session parameter
					}
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader) 
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								// Here the fourth element is a plain int, not an array, and 0
								// means success. So a reply of 0 yields true, and any nonzero code
								// yields false.
								unpacker.Read(); serviceLeaved = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker) == 0 ? true : false;
							}
						}
					}
				}
			}
			#endregion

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
			string session = null;

			lock (_object)
			{
				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("openSession");	// method name
						packer.PackArrayHeader(0);		// argument list
					}
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								// The result may arrive either wrapped in an array or as a bare
								// value, and both shapes are handled. A nil value unpacks to a
								// null session.
								unpacker.Read(); 
								if (unpacker.IsArrayHeader) 
								{
									// unpack 'out' parameter list
									Unpacker arrayParameter = unpacker.ReadSubtree(); 
									session = MsgPack.PackerUnpackerExtensions.Unpack<string>(arrayParameter);
								}
								else
								{
                                    // when session is null then deserialization returns null
									session = MsgPack.PackerUnpackerExtensions.Unpack<string>(unpacker);
								}
							}
						}
					}
				}
				#endregion
			}

			return session;
		}


		/// <summary>
		/// RS232 communcation startup of the client
		/// </summary>
		public void Startup()
        {
            _port.Open();
        }

		/// <summary>
		/// RS232 communcation shutdown of the client
		/// </summary>
        public void Shutdown()
        {
            _port.Close();
        }




		/// <summary>
		/// RPC call via RS232 for  a client that communicates with the MACSS via the COM port
		/// Please have a look to the WSDL for the detailed specification:
		///  URL=http://localhost/LarsRuntimeService/service.asmx?WSDL
		/// </summary>
		/// <returns>InstrumentConfig including InstrumentName, Family, Type, Interface and List of Modules</returns>
		public InstrumentInfo getInstrumentInfo()
		{
			InstrumentInfo instrumentInfo = null;

			lock (_object)
			{
				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("getInstrumentInfo");	// method name
						packer.PackArrayHeader(0);		// argument list
					}
					byte[] arrData = memtelegram.ToArray();
					_port.WriteMessage(arrData);
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
                if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);
					
								// Positions on the fourth element. The serializer then consumes
								// its subtree as the parameter list.
								unpacker.Read();
								// unpack 'out' parameter list
								CustomInstrumentInfoSerializer serializer = new CustomInstrumentInfoSerializer();
								instrumentInfo = serializer.UnpackFrom(unpacker.ReadSubtree()); // ((array param. list)) 
							}
						}
					}
				}
				#endregion
			}
			return instrumentInfo;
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
			string propertyvalue = null;

			lock (_object)
			{
				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("getProperty");	// method name
						packer.PackArrayHeader(2);		// argument list
						packer.PackString(session);		// value for session parameter
						packer.PackString(path);		// value for path parameter
					}
					byte[] arrData = memtelegram.ToArray();
                    _port.WriteMessage(arrData);
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);
								// The fourth element is unpacked directly as a string, with no
								// array check, unlike openSession.
								unpacker.Read();
								// unpack 'out' parameter list
								propertyvalue = MsgPack.PackerUnpackerExtensions.Unpack<string>(unpacker);   // ((array param. list)) 
							}
						}
					}
				}
				#endregion
			}

			return propertyvalue;
		}

		public ServiceState getServiceState(string session)
		{
			// Disabled is what the caller receives if no response arrives or the response is not
			// an array.
			ServiceState servicestate = ServiceState.Disabled;
			logger.DebugFormat("getServiceState: wait");
			lock (_object)
			{
				logger.DebugFormat("getServiceState: start");

				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("getServiceState");	// method name
						packer.PackArrayHeader(1);		// argument list
						packer.PackString(session);
					}
					byte[] arrData = memtelegram.ToArray();
					logger.DebugFormat("Request-getServiceState");
					_port.WriteMessage(arrData);
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				logger.DebugFormat("getServiceState- wait for response ");
				byte[] response;
				if (ReadReply(out response))
				{
					logger.DebugFormat("getServiceState: Telegram of {0} Bytes", response.Length);
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								unpacker.Read();
								// unpack 'out' parameter list
								servicestate = (ServiceState)MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								logger.DebugFormat("Responded getServiceState - " + servicestate.ToString());
							}
						}
					}
				}
				#endregion
				logger.DebugFormat("getServiceState: end");
			}

			return servicestate;
		}

		public bool closeSession(string session)
		{
			bool closed = false;
			lock (_object)
			{


				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("closeSession");	// method name
						packer.PackArrayHeader(1);		// argument list
						packer.PackString(session);		// value for session parameter
					}
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								// Same convention as leaveService: an int result of 0 means the
								// session was closed.
								unpacker.Read(); closed = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker) == 0 ? true : false;
							}
						}
					}
				}
				#endregion
			}
			return closed;
		}

		public string[] getListOfReports(string session)
		{
			string[] retVal = null;
			lock (_object)
			{
				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("getListOfReports");	// method name
						packer.PackArrayHeader(1);		// argument list
						packer.PackString(session);		// value for session parameter
					}
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retval = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);
								
								// The report list is a nested array. Its item count sizes the
								// result, so an empty array gives a zero-length result, while a
								// missing or non-array element leaves the result null.
								if (unpacker.Read() && unpacker.IsArrayHeader)
								{	
									long  itemscount = unpacker.ItemsCount;
									retVal = new String[itemscount];
									// Read advances to each element before Unpack. The read after
									// the last item simply runs past the end of the array.
									unpacker.Read();
									for (int i = 0; i < itemscount; i++)
									{
										retVal[i] = MsgPack.PackerUnpackerExtensions.Unpack<string>(unpacker);  
										unpacker.Read();
									}
								}
							}
						}
					}
				}
				#endregion
			}
			return retVal;
		}

		public int openFile(string session, string filename, FileOpenMode mode)
		{
			// 0 is treated as "no handle"; getReport relies on this to skip reading.
			int handle = 0;
			lock (_object)
			{
				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("openFile");	// method name
						packer.PackArrayHeader(3);		// argument list
						packer.PackString(session);		// value for session parameter
						packer.PackString(filename);	// value for filename parameter
						// The mode is serialized through MsgPack's generic enum handling, and the
						// server must expect that same encoding.
						MsgPack.PackerUnpackerExtensions.Pack<FileOpenMode>(packer, mode);	// value for mode parameter
					}
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retVal = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								// The fourth element is the file handle as a bare int.
								unpacker.Read(); handle = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
							}
						}
					}
				}
				#endregion
			}
			return handle;
		}

		public byte[] readFile(int handle)
		{
			byte[] retVal = null;
			lock (_object)
			{
				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("readFile");	// method name
						packer.PackArrayHeader(1);		// argument list
						packer.Pack(handle);		// value for handle parameter
					}
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retval = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								// One chunk of file data per call. getReport keeps calling until
								// this returns null or an empty array.
								unpacker.Read(); retVal = MsgPack.PackerUnpackerExtensions.Unpack<byte[]>(unpacker);
							}
						}
					}
				}
				#endregion
			}
			return retVal;
		}

		/// <summary>
		/// Always returns false without sending any telegram.
		/// </summary>
		public bool writeFile(int handle, byte[] base64binary)
		{
			return false;
		}

		public bool closeFile(int handle)
		{
			// Result code from the server, where 0 means done. A missing or malformed reply
			// reports false.
			int ResultErrRetVal = 0; // ErrDone
			bool confirmed = false;
			lock (_object)
			{
				#region --- prepare the telegram ---
				using (var memtelegram = new MemoryStream())
				{
					using (var packer = MsgPack.Packer.Create(memtelegram))
					{
						packer.PackArrayHeader(4);
						packer.Pack(0);			// request
						packer.Pack(MessageId);			// MessageId
						packer.PackString("closeFile");	// method name
						packer.PackArrayHeader(1);		// argument list
						packer.Pack(handle);		// value for handle parameter
					}
					_port.WriteMessage(memtelegram.ToArray());
				}
				#endregion

				#region --- wait for response and unpack the telegram ---
				byte[] response;
				if (ReadReply(out response))
				{
					using (var memrepsonse = new MemoryStream(response))
					{
						using (Unpacker unpacker = Unpacker.Create(memrepsonse))
						{
							// unpack entire message array
							if (unpacker.Read() && unpacker.IsArrayHeader)
							{
								unpacker.Read(); int type = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); int id = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								unpacker.Read(); MessagePackObject retval = MsgPack.PackerUnpackerExtensions.Unpack<MessagePackObject>(unpacker);

								unpacker.Read(); ResultErrRetVal = MsgPack.PackerUnpackerExtensions.Unpack<int>(unpacker);
								confirmed = true;
							}
						}
					}
				}
				#endregion
			}
			// 0 is the "done" result code; any other code reports failure.
			return confirmed && (ResultErrRetVal == 0);  // ErrDone = 0
		}


		/// <summary>
		/// Downloads a report by prefixing the tag with the value of the "applicationfolder.lars"
		/// property, then reading the file chunk by chunk. If the property comes back null, the tag
		/// alone is used as the filename.
		/// </summary>
		public byte[] getReport(string session, string reporttag)
		{
			string filename = getProperty(session, "applicationfolder.lars");
			filename += reporttag;
			MemoryStream fullFile = new MemoryStream();
			// Each open, read and close step takes the lock separately, so other calls may
			// interleave between chunks.
			int handle = openFile(session, filename, FileOpenMode.FileRead);
			// A zero handle means the open failed, and an empty array is returned instead of null.
			if(handle != 0)
			{
				byte[] buffer = null;
				do{
					buffer = readFile(handle);
					if (buffer != null)
						fullFile.Write(buffer,0, buffer.Length);
					
				}while(buffer != null && buffer.Length > 0);
				
                // The handle is closed after reading, and the close result is ignored.
                closeFile(handle);
			}
			return fullFile.ToArray();
		}



    }
}
