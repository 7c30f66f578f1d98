using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public enum MessageType
	{
		Request,
		Response
	}

	/// <summary>
	/// Carries SOAP text over one COM port. Each message goes as one frame: the message type and the
	/// TalkId on a first line, then the UTF-8 SOAP text, ended by a NUL byte. Replies are matched to
	/// their requests by TalkId; requests that arrive are queued for the listener side.
	/// </summary>
	public class MessageDispatcher
	{
		private readonly ComPort _port;
		private readonly Dictionary<string, ComMessage> _replies = new Dictionary<string, ComMessage>();
		private readonly ConcurrentQueue<ComMessage> _requests = new ConcurrentQueue<ComMessage>();
		private readonly Thread _reader;
		private volatile bool _running = true;

		public event EventHandler Stopped;

		public MessageDispatcher(Uri uri)
		{
			// The port name is the host of the com: URI, e.g. com3 for com:\\COM3.
			_port = new ComPort(uri.Host);
			_reader = new Thread(Read) { IsBackground = true };
			_reader.Start();
		}

		public void PrepareReceive(string talkId)
		{
			lock (_replies) { _replies[talkId] = null; }
		}

		public void SendRequest(string talkId, string soapMessage) { Write(MessageType.Request, talkId, soapMessage); }

		public void SendResponse(string talkId, string soapMessage) { Write(MessageType.Response, talkId, soapMessage); }

		/// <summary>Waits for the reply with this TalkId; throws OperationCanceledException on timeout or stop.</summary>
		public ComMessage ReceiveReply(string talkId, TimeSpan timeout)
		{
			DateTime end = Deadline(timeout);
			lock (_replies)
			{
				while (_replies[talkId] == null)
				{
					if (!_running || !Monitor.Wait(_replies, Remaining(end)))
					{
						_replies.Remove(talkId);
						throw new OperationCanceledException();
					}
				}
				ComMessage reply = _replies[talkId];
				_replies.Remove(talkId);
				return reply;
			}
		}

		public ComMessage ReceiveRequest(TimeSpan timeout)
		{
			DateTime end = Deadline(timeout);
			lock (_requests.SyncRoot)
			{
				while (_requests.Count == 0)
				{
					if (!_running || !Monitor.Wait(_requests.SyncRoot, Remaining(end))) { throw new OperationCanceledException(); }
				}
				return _requests.Dequeue();
			}
		}

		public void Stop()
		{
			_running = false;
			_reader.Join();
			_port.Close();
			lock (_replies) { Monitor.PulseAll(_replies); }
			lock (_requests.SyncRoot) { Monitor.PulseAll(_requests.SyncRoot); }
			if (Stopped != null) { Stopped(this, EventArgs.Empty); }
		}

		private static DateTime Deadline(TimeSpan timeout)
		{
			return timeout >= TimeSpan.FromDays(1) ? DateTime.MaxValue : DateTime.UtcNow + timeout;
		}

		private static TimeSpan Remaining(DateTime end)
		{
			if (end == DateTime.MaxValue) { return TimeSpan.FromMinutes(1); }
			TimeSpan left = end - DateTime.UtcNow;
			return left > TimeSpan.Zero ? left : TimeSpan.Zero;
		}

		private void Write(MessageType type, string talkId, string soapMessage)
		{
			byte[] frame = Encoding.UTF8.GetBytes(type + " " + talkId + "\n" + soapMessage + "\0");
			lock (_port) { _port.Write(frame, frame.Length); }
		}

		private void Read()
		{
			MemoryStream frame = new MemoryStream();
			while (_running)
			{
				int b;
				try { b = _port.ReadByte(200); }
				catch (TimeoutException) { continue; }
				if (b != 0) { frame.WriteByte((byte) b); continue; }

				string text = Encoding.UTF8.GetString(frame.ToArray());
				frame.SetLength(0);
				int header = text.IndexOf('\n');
				string[] fields = text.Substring(0, Math.Max(header, 0)).Split(' ');
				if (header < 0 || fields.Length != 2) { continue; }
				ComMessage message = new ComMessage((MessageType) Enum.Parse(typeof(MessageType), fields[0]), fields[1], text.Substring(header + 1));
				if (message.MessageType == MessageType.Response)
				{
					lock (_replies)
					{
						if (_replies.ContainsKey(message.TalkId)) { _replies[message.TalkId] = message; }
						Monitor.PulseAll(_replies);
					}
				}
				else
				{
					lock (_requests.SyncRoot)
					{
						_requests.Enqueue(message);
						Monitor.PulseAll(_requests.SyncRoot);
					}
				}
			}
		}
	}

	/// <summary>
	/// One dispatcher per com: URI, started and stopped by the clients that use it.
	/// </summary>
	public static class DispatcherManager
	{
		private static readonly Dictionary<Uri, MessageDispatcher> _dispatchers = new Dictionary<Uri, MessageDispatcher>();

		public static void StartMessgeDispatcher(Uri uri)
		{
			lock (_dispatchers)
			{
				if (!_dispatchers.ContainsKey(uri)) { _dispatchers[uri] = new MessageDispatcher(uri); }
			}
		}

		public static MessageDispatcher GetMessageDispatcher(Uri uri)
		{
			lock (_dispatchers)
			{
				MessageDispatcher dispatcher;
				return _dispatchers.TryGetValue(uri, out dispatcher) ? dispatcher : null;
			}
		}

		public static void StopMessgeDispatcher(Uri uri)
		{
			MessageDispatcher dispatcher;
			lock (_dispatchers)
			{
				if (!_dispatchers.TryGetValue(uri, out dispatcher)) { return; }
				_dispatchers.Remove(uri);
			}
			dispatcher.Stop();
		}
	}

	/// <summary>
	/// A COM port opened by name. The appSettings map a name to the device that serves it on this
	/// machine (e.g. key "COM3", value "/dev/ttyUSB0" or one end of a pty pair). A device path is
	/// read and written directly, because Mono's SerialPort can't open a pseudo-terminal; any other
	/// name is opened as a SerialPort.
	/// </summary>
	public class ComPort
	{
		public static readonly NameValueCollection DevicePaths = new NameValueCollection(StringComparer.OrdinalIgnoreCase) { ConfigurationManager.AppSettings };

		private const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;
		private readonly SerialPort _serial;
		private readonly int _fd = -1;
		private readonly byte[] _buffer = new byte[4096];
		private int _count, _next;

		public ComPort(string portName)
		{
			string device = DevicePaths[portName] ?? portName;
			if (Path.IsPathRooted(device))
			{
				_fd = open(device, O_RDWR | O_NOCTTY);
				if (_fd < 0) { throw new IOException("Can't open " + device); }
			}
			else
			{
				_serial = new SerialPort(device, 115200);
				_serial.Open();
			}
		}

		/// <summary>Throws TimeoutException when no byte arrives within the timeout.</summary>
		public int ReadByte(int timeoutMs)
		{
			if (_serial != null)
			{
				_serial.ReadTimeout = timeoutMs;
				return _serial.ReadByte();
			}
			if (_next == _count)
			{
				PollFd[] fds = { new PollFd { fd = _fd, events = POLLIN } };
				if (poll(fds, 1, timeoutMs) == 0) { throw new TimeoutException(); }
				_count = (int) read(_fd, _buffer, (IntPtr) _buffer.Length);
				_next = 0;
				if (_count <= 0) { _count = 0; throw new IOException("The device is gone"); }
			}
			return _buffer[_next++];
		}

		public void Write(byte[] data, int count)
		{
			if (_serial != null) { _serial.Write(data, 0, count); }
			else if ((int) write(_fd, data, (IntPtr) count) != count) { throw new IOException("Write failed"); }
		}

		public void Close()
		{
			if (_serial != null) { _serial.Close(); }
			else { close(_fd); }
		}

		private struct PollFd
		{
			public int fd;
			public short events;
			public short revents;
		}

		[DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
		[DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] PollFd[] fds, uint nfds, int timeout);
		[DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
		[DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
		[DllImport("libc")] private static extern int close(int fd);
	}
}
