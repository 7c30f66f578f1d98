/*
 * Wraps one LarsComClient behind a process-wide singleton, so every caller shares the same
 * connection and the answers cached from it. Connect starts the client on a URI in
 * request/response mode. Each other method forwards one call to the client: open or close a
 * session, read instrument info, enter or leave a service, poll its state, list or fetch reports.
 * The answer is stored in a matching property. No method checks Connected first, so call order is
 * left to the caller. An error caught in any method other than Connect sets ErrorSet; some methods
 * then rethrow, others return false or an empty array.
 */
using System;
using System.Linq;
using System.Text;
using System.Timers;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lance.Platform.Services;
using System.IO;
using PRIRONOR.DevicePackage.IO;

namespace PRIRONOR.Lars.Core.Tests
{
    public class Galileo
    {
        /// <summary>
        /// Volatile, so a thread that skips the lock in Instance still sees a fully published
        /// object.
        /// </summary>
        private static volatile Galileo instance;
        private static object sync = new object();
        private System.Timers.Timer myTimer;
        /// <summary>
        /// The one client every method goes through; it is created with the instance and never
        /// replaced, so Disconnect followed by Connect reuses it.
        /// </summary>
        private LarsComClient larseComClient = new LarsComClient();

        #region properties

        /// <summary>
        /// True after a successful Connect; cleared by a failed Connect, by Disconnect and at the
        /// start of CloseSession.
        /// </summary>
        public bool Connected
        {
            get; internal set;
        }

        /// <summary>
        /// Last state read by GetServiceState; set to smoff or servicefailed when GetServiceState
        /// or GetListOfReports fails.
        /// </summary>
        public PRIRONOR.Lance.Platform.Services.ServiceState State
        {
            get;
            set;
        }

        public string Session
        {
            get;
            set;
        }

        public string TechnicianName
        {
            get;
            set;
        }

        public PRIRONOR.Lance.Platform.Services.InstrumentInfo InstrumentInfo
        {
            get;
            set;
        }

        public string[] ListOfReports
        {
            get;
            set;
        }

        public byte[] Report
        {
            get;
            set;
        }
        public string ReportPath
        {
            get;
            set;
        }

        public string ReportDump
        {
            get;
            set;
        }

        /// <summary>
        /// Bit set of every service state seen since the last Connect: GetServiceState ORs in bit
        /// (int)State, and Connect resets it to 0.
        /// </summary>
        public int Flags
        {
            get;
            set;
        }

        /// <summary>
        /// Set by any method other than Connect that catches an error, and cleared only by a
        /// successful Connect.
        /// </summary>
        public bool ErrorSet
        {
            get; internal set;
        }

        public String InstrumentFamily
        {
            get; internal set;
        }
        #endregion

        private Galileo() { }

        public static Galileo Instance
        {
            get
            {
                // Checked once without the lock and again inside it, so two threads racing here
                // still create just one instance.
                if (instance == null)
                {
                    lock (sync)
                    {
                        if (instance == null)
                        {
                            instance = new Galileo();
                        }
                    }
                }
                return instance;
            }
        }

        public bool Connect(String port)
        {
            try
            {
                larseComClient.Timeout = 10;
                // A string that isn't an absolute URI, such as one without a scheme, throws here
                // and Connect returns false.
                Uri uri = new Uri(port);
                larseComClient.start(uri, LarsComClient.LarsProtocol.request_response);

                // Flags and ErrorSet are reset only on this success path, so a failed Connect
                // leaves the values from the previous run.
                Connected = true;
                Flags = 0;
                ErrorSet = false;

                return true;
            }
            catch (Exception)
            {
                // Only the return value and Connected report this failure; ErrorSet is not
                // touched.
                Connected = false;

                return false;
            }
        }

        public void Disconnect()
        {
            try
            {
                larseComClient.stop();
            }
            catch (System.NullReferenceException)
            {
                // A null reference from the client's stop is absorbed: only ErrorSet records it,
                // and the caller gets no exception.
                ErrorSet = true;
            }
            catch (Exception ex)
            {
                ErrorSet = true;
                throw ex;
            }
            finally
            {
                // Runs even when the exception is rethrown, so Connected is false after every
                // Disconnect call.
                Connected = false;
            }
        }

        public void StartSession()
        {
            try
            {
                Session = larseComClient.openSession();
            }
            catch (Exception ex)
            {
                ErrorSet = true;
                throw ex;
            }
        }

        public bool CloseSession()
        {
            try
            {
                // Cleared before calling the client, so Connected is false even when closing fails
                // and false is returned.
                Connected = false;
                return larseComClient.closeSession();
            }
            catch (Exception)
            {
                ErrorSet = true;
                return false;
            }
        }

        public InstrumentInfo GetInstrumentInfo()
        {
            try
            {
                InstrumentInfo = larseComClient.getInstrumentInfo();
                // Builds a readable dump of the info, one field per line, with a blank line after
                // each module.
                String message = "===Instrument info===" + Environment.NewLine;

                message += "instrumentFamily: " + InstrumentInfo.instrumentFamily + Environment.NewLine;
                message += "instrumentInterface: " + InstrumentInfo.instrumentInterface + Environment.NewLine;
                message += "instrumentName: " + InstrumentInfo.instrumentName + Environment.NewLine;
                message += "instrumentType: " + InstrumentInfo.instrumentType + Environment.NewLine;
                message += "=== Modules====" + Environment.NewLine;

                for (int i = 0; i < InstrumentInfo.modules.Length; i++)
                {
                    message += "  moduleId: " + InstrumentInfo.modules[i].moduleId + Environment.NewLine;
                    message += "  moduleName: " + InstrumentInfo.modules[i].moduleName + Environment.NewLine;
                    message += "  moduleSerialNumber: " + InstrumentInfo.modules[i].moduleSerialNumber + Environment.NewLine;
                    message += "  moduleVersionHW: " + InstrumentInfo.modules[i].moduleVersionHW + Environment.NewLine;
                    message += "  moduleVersionSW: " + InstrumentInfo.modules[i].moduleVersionSW + Environment.NewLine;
                    message += Environment.NewLine;
                }
                message += "=====================" + Environment.NewLine;

                // Written through the error logger on every successful read.
                ErrorLogger.Instance.LogError(message);
                this.InstrumentFamily = InstrumentInfo.instrumentFamily;
                return InstrumentInfo;
            }
            catch (Exception ex)
            {
                ErrorSet = true;
                throw ex;
            }
        }

        public void EnterService(string name)
        {
            try
            {
                larseComClient.enterService(name);
            }
            catch (Exception ex)
            {
                ErrorSet = true;
                throw ex;
            }
        }

        public bool LeaveService()
        {
            try
            {
                return larseComClient.leaveService();
            }
            catch (Exception)
            {
                ErrorSet = true;
                return false;
            }
        }

        public PRIRONOR.Lance.Platform.Services.ServiceState GetServiceState()
        {
            try
            {
                State = larseComClient.getServiceState();
                // Example: after Connect, Flags is 0. A state whose integer value is 2 adds 1 << 2
                // = 4, and a later state of value 5 gives 4 | 32 = 36. Bits are never cleared
                // here, so Flags keeps every state seen.
                Flags |= 1 << (int)State;
                Console.WriteLine("Galileo.GetServiceState() = Flags= {0} > {1}", Flags, DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                return State;
            }
            catch (Exception ex)
            {
                ErrorSet = true;
                // State is forced to smoff before the exception propagates, so State does not keep
                // the last good value.
                State = ServiceState.smoff;
                throw ex;
            }
        }

        public String[] GetListOfReports()
        {
            try
            {
                ListOfReports = larseComClient.getListOfReports();
                return ListOfReports;
            }
            catch (Exception ex)
            {
                ErrorSet = true;
                // A failed listing marks State as servicefailed, while ListOfReports keeps its
                // previous array.
                State = ServiceState.servicefailed;
                throw ex;
            }
        }

        /// <summary>
        /// Reads a report file from the application folder of the device
        /// </summary>
        /// <param name="type">Device type</param>
        /// <param name="reporttag">Device action associated with report</param>
        public byte[] GetReport(DeviceType type, string reporttag)
        {
            try
            {
                byte[] dt = new byte[0];
                string path = string.Empty;
                path = larseComClient.getProperty("applicationfolder.lars");

                //When no application folder is reported, the default folder is used
                if (path == string.Empty) path = "/SD Card/application/lars/";

                // Path.Combine adds the platform separator only when the folder doesn't already
                // end in one; the default folder ends in '/', so it joins as that folder followed
                // directly by reporttag.
                path = Path.Combine(path, reporttag); //instead of hardcording "/"
                dt = larseComClient.getFile(path);
                // ReportPath and ReportDump are set only when getFile succeeds; on failure they
                // keep the previous report's values.
                ReportPath = path;
                // Keeps a short preview: the first min(10, length) bytes decoded as UTF-8, for
                // example all 4 bytes of a 4-byte file, or "no data" when the file is empty.
                ReportDump = dt.Length > 0 ? Encoding.UTF8.GetString(dt, 0, Math.Min(10, dt.Length)) : "no data";
                return dt;
            }
            catch (Exception)
            {
                ErrorSet = true;
                // An empty result alone doesn't tell a failure from an empty file; ErrorSet does.
                return new byte[0];
            }
        }

        /// <summary>
        /// Passes the value unchanged to the client's Timeout, the same property Connect sets to
        /// 10; there is no range check and no catch here.
        /// </summary>
        public void SetTimeout(int sec)
        {
            larseComClient.Timeout = sec;
        }
    }
}
