using System;
using System.IO;

namespace PRIRONOR.DevicePackage.Kernel
{
    /// <summary>
    /// Process-wide error log: each message is appended with its time to the file given to
    /// Initialize; before that, messages go to the trace output.
    /// </summary>
    public class ErrorLogger
    {
        private static readonly ErrorLogger instance = new ErrorLogger();
        private readonly object syncLock = new object();
        private string logFile;

        public static ErrorLogger Instance
        {
            get { return instance; }
        }

        private ErrorLogger()
        {
        }

        public void Initialize(string path)
        {
            logFile = path;
        }

        public void LogError(string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message;
            lock (syncLock)
            {
                if (logFile == null)
                {
                    System.Diagnostics.Trace.WriteLine(line);
                    return;
                }
                File.AppendAllText(logFile, line + Environment.NewLine);
            }
        }
    }
}
