using System;
using System.IO;
using PRIRONOR.Sequoia.ServiceModel.Channels;

namespace PRIRONOR.Lance.Platform.MyComp
{
	/// <summary>
	/// Serial link to the instrument that carries whole messages. Each message goes as a SLIP frame
	/// (RFC 1055): END, the bytes with END and ESC escaped, END.
	/// </summary>
	public class MyComPort
	{
		private const byte End = 0xC0, Esc = 0xDB, EscEnd = 0xDC, EscEsc = 0xDD;
		private readonly string _portName;
		private ComPort _port;

		/// <summary>Milliseconds ReadMessage waits for a byte.</summary>
		public int ReadTimeout = 10000;

		public MyComPort(string portName)
		{
			_portName = portName;
		}

		public void Open() { _port = new ComPort(_portName); }

		public void Close() { _port.Close(); }

		public void WriteMessage(byte[] message)
		{
			MemoryStream frame = new MemoryStream();
			frame.WriteByte(End);
			foreach (byte b in message)
			{
				if (b == End) { frame.WriteByte(Esc); frame.WriteByte(EscEnd); }
				else if (b == Esc) { frame.WriteByte(Esc); frame.WriteByte(EscEsc); }
				else { frame.WriteByte(b); }
			}
			frame.WriteByte(End);
			_port.Write(frame.GetBuffer(), (int) frame.Length);
		}

		/// <summary>Reads the next non-empty frame; false when none arrives within the read timeout.</summary>
		public bool ReadMessage(out byte[] message)
		{
			MemoryStream content = new MemoryStream();
			try
			{
				while (true)
				{
					int b = _port.ReadByte(ReadTimeout);
					if (b == End)
					{
						if (content.Length > 0) { break; }
						continue;
					}
					if (b == Esc) { b = _port.ReadByte(ReadTimeout) == EscEnd ? End : Esc; }
					content.WriteByte((byte) b);
				}
			}
			catch (TimeoutException)
			{
				message = null;
				return false;
			}
			message = content.ToArray();
			return true;
		}
	}
}
