namespace LARSII
{
	using System;
	using System.IO;
	using PRIRONOR.DevicePackage.IO;

	/// <summary>
	/// Communication log: while active, writes what goes to and comes from the device, with the
	/// time, to LogCommFileName. Ctrl+D in the main window switches it on and off.
	/// </summary>
	public class Logger : ITrace
	{
		private static readonly Logger instance = new Logger();
		private readonly object fileLock = new object();

		private Logger()
		{
		}

		public static Logger Instance
		{
			get { return instance; }
		}

		public bool LogActive { get; set; }

		public string LogCommFileName { get; set; }

		public void TraceInput(string incomingData)
		{
			this.Write("<< " + incomingData);
		}

		public void TraceOutput(string outgoingData)
		{
			this.Write(">> " + outgoingData);
		}

		public void TraceSettingsChanged(InterfaceParams settings)
		{
			this.Write("-- " + settings);
		}

		private void Write(string text)
		{
			if (!this.LogActive || string.IsNullOrEmpty(this.LogCommFileName))
			{
				return;
			}
			lock (this.fileLock)
			{
				File.AppendAllText(this.LogCommFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + text.TrimEnd('\r', '\n') + Environment.NewLine);
			}
		}
	}
}
