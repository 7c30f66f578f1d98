// Stand-in for the local DSM agent, the service manager that runs beside LARS II on the technician's
// PC and that the program reaches through its ArmService and UtilitiesService clients. The real
// agent can't be had here, so this program serves both contracts over plain SOAP (basicHttpBinding)
// on 127.0.0.1 and answers every call from the files in its folder (data/ beside the program, or the
// folder given):
//
//   technician.txt                         the logged-in DSM user (GetDsmUserName)
//   users/<technician>.xml                 UserInformation (GetUserInformation)
//   rights/<technician>.xml                the DRM rights XML (GetRightsManagementData)
//   config/<technician>.xml                the rights as the program rewrites them, encrypted by this
//                                          agent (served instead of rights/ when there; made at start)
//   models/<manufacturer>/<model>.xml      Model (GetModel, GetManufacturerList)
//   configurations/<manufacturer>/<model>.xml  ConfigurationWeighing[] (GetConfigurationsByModel,
//                                          GetModelWeighingConfiguration, GetModelListByGodot)
//   devices/<serial number>.xml            Device[] (GetDevices, GetDevice)
//   customers/<customer id>.xml            Customer (GetCustomerById)
//   documenttypes/<code>.xml               ServiceDocumentType (GetServiceDocumentType)
//   files/<tool>/...                       the DSM file store (GetDirectoryContents, DownloadSpecificFile)
//
// It writes what the program hands in into the same folder: uploads/<tool>/<server path>/ (upload
// queue), servicefiles/<serial number>/ (service files and their document types), events/ (service
// events) and activity.log. The contract files are the ones the program uses (DataContractSerializer
// XML). Names are matched without regard to case. Encrypt and Decrypt use a scheme of the stand-in's
// own (its marker, then Base64 of the scrambled UTF-8 bytes); Decrypt refuses anything else, so the
// plain XML data files it serves are never taken for its own.
//
//   mono DsmAgent.exe [port] [folder]      (port default: the Port setting in DsmAgent.exe.config)
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Threading;
using PRIRONOR.Lars.Core.ArmService;
using UtilitiesServiceTools = PRIRONOR.Lars.Core.UtilitiesService.ServiceTools;

namespace DsmAgent
{
    /// <summary>The operations of the DSM utility service that the program calls.</summary>
    [ServiceContract(Name = "IUtilitiesService", Namespace = "http://tempuri.org/")]
    public interface IUtilitiesService
    {
        [OperationContract]
        string GetDsmUserName();

        [OperationContract]
        string GetLocalUserAppDataPath();

        [OperationContract]
        string GetSoftwareVersion(UtilitiesServiceTools serviceTool);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class Agent : IArmService, IUtilitiesService
    {
        readonly string folder;

        public Agent(string folder)
        {
            this.folder = folder;
        }

        static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            Agent agent = new Agent(folder);
            Directory.CreateDirectory(Path.Combine(folder, "config"));
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            // One host per contract: Mono's host answers only the first of two endpoints.
            ServiceHost arm = new ServiceHost(agent, new Uri("http://127.0.0.1:" + port + "/ArmService"));
            arm.AddServiceEndpoint(typeof(IArmService), binding, "");
            arm.Open();
            ServiceHost utilities = new ServiceHost(agent, new Uri("http://127.0.0.1:" + port + "/UtilitiesService"));
            utilities.AddServiceEndpoint(typeof(IUtilitiesService), binding, "");
            utilities.Open();
            Console.WriteLine("DSM agent stand-in on http://127.0.0.1:{0}/ serving {1}", port, folder);
            Thread.Sleep(Timeout.Infinite);
        }

        #region Files

        /// <summary>The entry of a folder with the given name, compared without regard to case; null if none.</summary>
        static string Find(string directory, string name)
        {
            if (directory == null || name == null || !Directory.Exists(directory))
                return null;
            return Directory.EnumerateFileSystemEntries(directory)
                .FirstOrDefault(e => string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase));
        }

        string Entry(string kind, string name)
        {
            return Find(Path.Combine(folder, kind), name + ".xml");
        }

        string Entry(string kind, string manufacturer, string model)
        {
            return Find(Find(Path.Combine(folder, kind), manufacturer), model + ".xml");
        }

        static T Read<T>(string file) where T : class
        {
            if (file == null)
                return null;
            using (FileStream stream = File.OpenRead(file))
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
        }

        static void Write<T>(string file, T data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream stream = File.Create(file))
                new DataContractSerializer(typeof(T)).WriteObject(stream, data);
        }

        /// <summary>A path the program names (backslashes, as on Windows) below a folder of the agent.</summary>
        static string Below(string root, string path)
        {
            string[] parts = (path ?? string.Empty).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(p => p != "." && p != "..").ToArray();
            return Path.Combine(new[] { root }.Concat(parts).ToArray());
        }

        /// <summary>The folder of a service tool: its name in the contract.</summary>
        static string Tool(ServiceTools serviceTool)
        {
            return typeof(ServiceTools).GetFields(BindingFlags.Public | BindingFlags.Static)
                .First(f => f.IsDefined(typeof(EnumMemberAttribute), false) && serviceTool.Equals(f.GetValue(null))).Name;
        }

        void Log(string file, string line)
        {
            File.AppendAllText(Path.Combine(folder, file), DateTime.Now.ToString("s") + "\t" + line + Environment.NewLine);
        }

        /// <summary>A local path the program hands in, written as on Windows.</summary>
        static string Local(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        static void Copy(string source, string target)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(source, target, true);
        }

        #endregion

        #region Models and tolerances

        public Model GetModel(string modelName, string manufacturer)
        {
            return Read<Model>(Entry("models", manufacturer, modelName));
        }

        public string[] GetManufacturerList(string modelName)
        {
            string models = Path.Combine(folder, "models");
            if (!Directory.Exists(models))
                return new string[0];
            return Directory.GetDirectories(models)
                .Select(d => Read<Model>(Find(d, modelName + ".xml")))
                .Where(m => m != null).Select(m => m.Manufacturer).ToArray();
        }

        public ConfigurationWeighing[] GetConfigurationsByModel(string modelName, string manufacturer)
        {
            return Read<ConfigurationWeighing[]>(Entry("configurations", manufacturer, modelName)) ?? new ConfigurationWeighing[0];
        }

        public Model GetModelWeighingConfiguration(string modelName, string configuration, string manufacturer)
        {
            if (!GetConfigurationsByModel(modelName, manufacturer).Any(c => c.Configuration == configuration))
                return null;
            return GetModel(modelName, manufacturer);
        }

        public string[] GetModelListByGodot()
        {
            string configurations = Path.Combine(folder, "configurations");
            if (!Directory.Exists(configurations))
                return new string[0];
            return Directory.GetFiles(configurations, "*.xml", SearchOption.AllDirectories)
                .Select(Path.GetFileNameWithoutExtension).Distinct().ToArray();
        }

        #endregion

        #region Devices, customers, user

        public Device[] GetDevices(string serialNumber)
        {
            return Read<Device[]>(Entry("devices", serialNumber)) ?? new Device[0];
        }

        public Device GetDevice(string customerId, string serialNumber)
        {
            return GetDevices(serialNumber).FirstOrDefault(d => d.CustomerId == customerId);
        }

        public Customer GetCustomerById(string customerId)
        {
            return Read<Customer>(Entry("customers", customerId));
        }

        public UserInformation GetUserInformation()
        {
            return Read<UserInformation>(Entry("users", GetDsmUserName()));
        }

        public string GetRightsManagementData(string technicianId, ServiceTools serviceTool)
        {
            string file = Entry("config", technicianId);
            if (file != null)
                return Decrypt(File.ReadAllText(file));
            file = Entry("rights", technicianId);
            if (file == null)
                throw new FaultException("No rights are registered for technician " + technicianId);
            return File.ReadAllText(file);
        }

        public string GetDsmUserName()
        {
            return File.ReadAllText(Path.Combine(folder, "technician.txt")).Trim();
        }

        public string GetLocalUserAppDataPath()
        {
            return folder;
        }

        public string GetSoftwareVersion(UtilitiesServiceTools serviceTool)
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #endregion

        #region Service files and events

        public ServiceDocumentType GetServiceDocumentType(string documentTypeCode)
        {
            return Read<ServiceDocumentType>(Entry("documenttypes", documentTypeCode));
        }

        public bool AddServiceFile(string serialNumber, string customerId, ServiceDocumentType documentType, string fileLocation, ServiceTools serviceTool, string modelName)
        {
            fileLocation = Local(fileLocation);
            if (documentType == null || !File.Exists(fileLocation))
                return false;
            string target = Below(Path.Combine(folder, "servicefiles"), serialNumber + "\\" + Path.GetFileName(fileLocation));
            Copy(fileLocation, target);
            Write(target + ".documenttype.xml", documentType);
            Log("servicefiles.log", string.Join("\t", serialNumber, customerId, modelName, Tool(serviceTool), target));
            return true;
        }

        /// <summary>Records the event; with updateDevice the device's record gets it and its last maintenance.</summary>
        public bool AddServiceEvent(string customerId, string serialNumber, ServiceEvent serviceEvent, bool updateDevice)
        {
            Write(Path.Combine(folder, "events", serialNumber + "_" + serviceEvent.TimeStamp.ToString("yyyyMMddHHmmssfff") + ".xml"), serviceEvent);
            if (updateDevice)
            {
                Device[] devices = GetDevices(serialNumber);
                Device device = devices.FirstOrDefault(d => d.CustomerId == customerId);
                if (device == null)
                    return false;
                device.ServiceEvents = (device.ServiceEvents ?? new ServiceEvent[0]).Concat(new[] { serviceEvent }).ToArray();
                device.LastMaintenanceDate = serviceEvent.TimeStamp;
                device.LastMaintenanceTechnician = serviceEvent.TechnicianId;
                Write(Entry("devices", serialNumber), devices);
            }
            return true;
        }

        #endregion

        #region File transfers

        public void AddFileToUploadQueue(ServiceTools serviceTool, string localFilePath, string serverFilePath)
        {
            localFilePath = Local(localFilePath);
            Copy(localFilePath, Below(Path.Combine(folder, "uploads", Tool(serviceTool)), serverFilePath + "\\" + Path.GetFileName(localFilePath)));
            Log("activity.log", Tool(serviceTool) + "\tUpload queued\t" + localFilePath + " -> " + serverFilePath);
        }

        public bool AddDeviceFileToUploadQueue(ServiceTools serviceTool, string localFilePath, string serverFilePath, string deviceSerialNumber, string customerId)
        {
            if (!File.Exists(Local(localFilePath)))
                return false;
            AddFileToUploadQueue(serviceTool, localFilePath, serverFilePath);
            Log("activity.log", Tool(serviceTool) + "\tDevice file\t" + deviceSerialNumber + " " + customerId + "\t" + localFilePath);
            return true;
        }

        public void DownloadSpecificFile(ServiceTools serviceTool, string localFilePath, string serverFilePath)
        {
            string source = Below(Path.Combine(folder, "files", Tool(serviceTool)), serverFilePath);
            if (!File.Exists(source))
                throw new FaultException("No file " + serverFilePath + " for " + Tool(serviceTool));
            Copy(source, Local(localFilePath));
        }

        public string[] GetDirectoryContents(ServiceTools serviceTool, string serverPath)
        {
            string directory = Below(Path.Combine(folder, "files", Tool(serviceTool)), serverPath);
            if (!Directory.Exists(directory))
                return new string[0];
            return Directory.GetFiles(directory).Select(Path.GetFileName).ToArray();
        }

        public void StartDsmTransfers()
        {
            Log("activity.log", "Transfers started");
        }

        public bool IsDsmConnected()
        {
            return true;
        }

        public void WriteActivityLog(ServiceTools serviceTool, string message, string areaOccurred, bool isError)
        {
            Log("activity.log", Tool(serviceTool) + "\t" + areaOccurred + "\t" + (isError ? "Error\t" : "") + message);
        }

        #endregion

        #region Encryption

        const string Marker = "DsmAgentStandIn:";

        public string Encrypt(string input)
        {
            return Marker + Convert.ToBase64String(Scramble(Encoding.UTF8.GetBytes(input)));
        }

        /// <summary>Reverses Encrypt; anything not in its form is refused, never handed back as it came.</summary>
        public string Decrypt(string input)
        {
            if (input == null || !input.StartsWith(Marker, StringComparison.Ordinal))
                throw new FaultException("Not encrypted by the DSM agent stand-in");
            return Encoding.UTF8.GetString(Scramble(Convert.FromBase64String(input.Substring(Marker.Length))));
        }

        /// <summary>Flips each byte with one that changes along the text; applied twice it gives the bytes back.</summary>
        static byte[] Scramble(byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
                data[i] ^= (byte)(0xA5 + 7 * i);
            return data;
        }

        #endregion
    }
}
