/*
 * Gives the rest of the program one shared access point to two remote service clients, and turns
 * their answers into plain values, flags and filled data objects. Instance lazily creates a single
 * DsmService, and its constructor adds CallWithoutSynchronizationContext to both static client
 * endpoints; the static helpers reach the clients only through Instance, so that setup happens
 * before their first remote call. Technician ID, service provider and app data path are cached in
 * static fields once a non-empty value arrives, and the report status is read once. Permission and
 * skill queries fetch the rights XML through GetDRM on every call and read single elements by
 * XPath. The GetMinWeighBalanceData overloads copy model and device configuration values into
 * balance data objects and report the outcome as 0, 1 or 2.
 */
using PRIRONOR.DevicePackage.DataTypes;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Core.UtilitiesService;
using ServiceTools = PRIRONOR.Lars.Core.ArmService.ServiceTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace PRIRONOR.Lars.Core.DSMTools
{
    /// <summary>
    /// This class has the basic functionalities of the remote service
    /// </summary>
    public class DsmService
    {
        /// <summary>
        /// The service clients are static and shared by every caller, and are created when the type
        /// is first used.
        /// </summary>
        private static ArmServiceClient armClient = new ArmServiceClient();
        /// <summary>
        /// Used only for the DSM user name in TechnicianID and for the local app data path in
        /// STMPath; every other remote call goes to the ARM client.
        /// </summary>
        private static UtilitiesServiceClient utilitiesClient = new UtilitiesServiceClient();

        /// <summary>
        /// Guards only the creation of the singleton; the cached string fields below are written
        /// without taking this lock.
        /// </summary>
        private static object syncLock = new object();
        /// <summary>
        /// Filled lazily by TechnicianID; it starts empty, so the first access always asks the
        /// utilities service.
        /// </summary>
        private static string technicianID = string.Empty;
        /// <summary>
        /// Filled lazily by STMPath from the utilities service and then reused for the rest of the
        /// process.
        /// </summary>
        private static string stmPath = string.Empty;
        /// <summary>
        /// Filled lazily by ServiceProviderID from the first provider in the user information.
        /// </summary>
        private static string serviceProviderID  = string.Empty;

        /// <summary>
        /// Double-checked locking; volatile makes the instance fully visible to other threads
        /// before the null check outside the lock passes.
        /// </summary>
        private static volatile DsmService instance;

        /// <summary>
        /// Runs once, from Instance, and adds the behavior to the shared static endpoints, so a
        /// second instance would add the same behavior to those endpoints a second time.
        /// </summary>
        private DsmService()
        {
            armClient.Endpoint.Behaviors.Add(new CallWithoutSynchronizationContext());
            utilitiesClient.Endpoint.Behaviors.Add(new CallWithoutSynchronizationContext());
        }

        public static DsmService Instance
        {
            get
            {
                // The first check avoids taking the lock on every access once the instance exists.
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        // Two threads can both see null before the lock, so this second check
                        // makes the one that enters later reuse the instance instead of building
                        // another and adding the behaviors again.
                        if (instance == null)
                            instance = new DsmService();
                    }
                }

                return instance;
            }

        }

        /// <summary>
        /// Returns the static client, so every caller of Instance shares the same client object and
        /// endpoint.
        /// </summary>
        public ArmServiceClient ArmClient
        {
            get
            {
                return armClient;
            }
        }

        public UtilitiesServiceClient UtilitiesClient
        {
            get
            {
                return utilitiesClient;
            }
        }

        #region Service Reports

        /// <summary>
        /// Returns the service's own result for the upload of a service file under the Lars2 tool,
        /// with the document type looked up by the fixed name "MassComparator".
        /// </summary>
        public static bool AddServiceFile(string serialNumber, string customerID, string fileLocation, string modelName)
        {
            bool result = false;
            try
            {
                // The document type is fetched from the service on every call; any exception,
                // including from that lookup, results in false.
                result = Instance.ArmClient.AddServiceFile(serialNumber,
                                                            customerID,
                                                            Instance.ArmClient.GetServiceDocumentType("MassComparator"),
                                                            fileLocation,
                                                            ServiceTools.Lars2,
                                                            modelName);

                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Passes the event and the updateDevice flag straight through to the service and returns
        /// its result; any exception gives false.
        /// </summary>
        public static bool AddServiceEvent(string customerId, string serialNumber, ServiceEvent serviceEvent, bool updateDevice)
        {
            bool result = false;

            try
            {
                result = Instance.ArmClient.AddServiceEvent(customerId, serialNumber, serviceEvent, updateDevice);

                return result;
            }
            catch
            {
                return false;
            }
        }

        public static bool AddFileToUploadQueue(string localFilePath, string serverFilePath)
        {
            try
            {
                // True means the request went through without an exception; any exception gives
                // false.
                Instance.ArmClient.AddFileToUploadQueue(ServiceTools.Lars2, localFilePath, serverFilePath);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The flag is set even when reading failed, so the status is read only once per process
        /// and defaults to all false.
        /// </summary>
        static bool technicianSettingsValid = false;
        /// <summary>
        /// Index 0 is ServiceDocument2.1, 1 is ServiceDocument2.2 and 2 is ServiceDocument8.
        /// </summary>
        static bool[] serviceReportsStatus = new bool[3];
        /// <summary>
        /// The shared array itself is returned rather than a copy, so a caller that writes into it
        /// changes the status seen by every later caller.
        /// </summary>
        public static bool[] ServiceReportsStatus
        {
            get
            {
                //if settings are not valid then read status correctly
                if (!technicianSettingsValid)
                {
                    // ReadServiceReportsStatus is public and can also be called directly to
                    // refresh the entries; such a call does not touch the valid flag.
                    ReadServiceReportsStatus();
                    technicianSettingsValid = true;
                }

                return serviceReportsStatus; 
            }
        }

        /// <summary>
        /// Entries that are missing keep their earlier value; all exceptions are swallowed, so a
        /// failed read leaves the array unchanged.
        /// </summary>
        public static void ReadServiceReportsStatus()
        {
            try
            {
                string tmp;
                // Elements are looked up under the Report Assignment view of the DSM application,
                // with the report name appended to this prefix.
                string prefix = "DRM/ApplicationSettings/Application[@Name='DSM']/View1[@Name='Report Assignment']/";
                // Reads the rights of the DSM tool, not the Lars2 rights used by the permission
                // methods further down; if this call throws, no entry is changed.
                XmlDocument doc = GetDRM(DSMInfo.TechnicianID, ServiceTools.DSM);
                XmlNode node;

                //Service Document 2.1
                node = doc.SelectSingleNode(prefix + "ServiceDocument2.1");
                if (node != null)
                {
                    tmp = node.InnerText;
                    // Only the exact text "True" grants the report; any other value, including
                    // "true", clears it.
                    serviceReportsStatus[0] = tmp == "True";
                }

                //Service Document 2.2
                node = doc.SelectSingleNode(prefix + "ServiceDocument2.2");
                if (node != null)
                {
                    tmp = node.InnerText;
                    serviceReportsStatus[1] = tmp == "True";
                }

                //Service Document 8
                node = doc.SelectSingleNode(prefix + "ServiceDocument8");
                if (node != null)
                {
                    tmp = node.InnerText;
                    serviceReportsStatus[2] = tmp == "True";
                }
            }
            catch { }
        }

        #endregion

        #region DSM user

        /// <summary>
        /// An empty result is not cached, so the service is asked again on the next access.
        /// </summary>
        public static string TechnicianID
        {
            get
            {
                if (technicianID == null || technicianID.Length == 0)
                {
                    // Whatever the utilities service returns as the DSM user name is stored and
                    // used as the technician ID.
                    technicianID = Instance.UtilitiesClient.GetDsmUserName();
                }
                return technicianID;
            }
        }

        /// <summary>
        /// Exceptions from the service call are not caught here. A null field appears as an empty
        /// value, because string concatenation treats null as empty.
        /// </summary>
        public static string GetUserInformation()
        {
            // Each call makes a new remote request; the result is not cached.
            UserInformation userInfo = Instance.ArmClient.GetUserInformation();
            // The text is built by concatenation and passed to Format as an argument, so braces
            // in the user data are not read as format items.
            string result = string.Format("{0}", "ActiveDirectoryName: "+ 
                userInfo.ActiveDirectoryName +
                "\r\nFirstName: " +
                userInfo.FirstName +
                "\r\nLastName: " +
                userInfo.LastName +
                "\r\nTechnicianID: " +
                userInfo.TechnicianID +
                "\r\nSapUserID: " +
                userInfo.SapUserID +
                "\r\nDSMVersion: " +
                userInfo.DSMVersion +
                "\r\n");
            // The result has one "Name: value" line per field, each ending in CRLF, including the
            // last.
            return result;
        }

        #endregion

        #region Service Provider

        public static string ServiceProviderID
        {
            get 
            {
                // An empty provider is not cached; GetServiceProvider returns empty on error, so
                // the lookup is retried on each access until it succeeds.
                if (serviceProviderID == null || serviceProviderID.Length == 0)
                {
                    serviceProviderID = GetServiceProvider();
                }
                return serviceProviderID; 
            }
        }

        public static string GetServiceProvider()
        {
            string tmp = string.Empty;
            try
            {
                // The whole user information is fetched only to read one provider ID.
                UserInformation info = Instance.ArmClient.GetUserInformation();

                // Only the first service provider of the user is used.
                if (info.ServiceProviders.Length > 0)
                {
                    // If ServiceProviders is null, reading Length throws, and that exception is
                    // logged and gives an empty string like any other failure.
                    tmp = info.ServiceProviders[0].ServiceProviderId;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Instance.LogError("Unable to get Service Provider: " + ex.Message);
                return string.Empty;
            }

            return tmp;
        }

        #endregion 

        #region DSM installation path

        /// <summary>
        /// Returns the local user app data path that STMPath gets from the utilities service, with
        /// the same caching.
        /// </summary>
        public static string GetDSMInstallationPath()
        {
            return STMPath;
        }

        public static string STMPath
        {
            get
            {
                // An empty or null path is not cached, so every access asks the service again
                // until it returns a non-empty value.
                if (stmPath == null || stmPath.Length == 0)
                {
                    stmPath = Instance.UtilitiesClient.GetLocalUserAppDataPath();
                }
                return stmPath;
            }
        }

        #endregion

        #region Encryption

        /// <summary>
        /// Any exception from the remote Encrypt call passes straight to the caller.
        /// </summary>
        public static string EncryptString(string input)
        {
            return Instance.ArmClient.Encrypt(input);
        }

        /// <summary>
        /// Only a FormatException is caught here; the result of a successful call is returned
        /// unchanged.
        /// </summary>
        public static string DecryptString(string input)
        {
            try
            {
                string text = Instance.ArmClient.Decrypt(input);
                return text;
            }
            catch (FormatException ex)
            {
                ErrorLogger.Instance.LogError("Unable to decrypt the file: " +  ex.Message);
                // Rethrowing with "throw ex" resets the stack trace to this method; only
                // FormatException is logged, other exceptions pass through unlogged.
                throw ex;
            }
        }

        #endregion

        #region Manufacturer

        /// <summary>
        /// Exceptions from the manufacturer lookup are not caught and reach the caller.
        /// </summary>
        public static string GetManufacturer(string modelName)
        {
            string[] manufacturers = Instance.ArmClient.GetManufacturerList(modelName);

            // Only the first manufacturer is used; an empty list gives an empty string.
            if (manufacturers.Length > 0)
                return manufacturers[0];

            return string.Empty;
        }
        
        #endregion

        //Get a device by serial number
        public static List<Device> GetListOfDevices(string snr)
        {
            // ToList copies the returned array into a new list, and it throws
            // ArgumentNullException if the service returns null.
            return Instance.ArmClient.GetDevices(snr).ToList();
        }

        //Get min weight balance data
        public static int GetMinWeighBalanceData(Device device, MinWeighBalanceData data)
        {
            // Returns 0 when the data is filled and Valid is set, 1 when no model or configuration
            // is found, and 2 when the device is null. On 1, CustomerName and ModelName are
            // already written, while the other fields and Valid keep their earlier values.
            if (device != null)
            {
                data.CustomerName = device.CustomerId;
                data.ModelName = device.ModelName;

                Model model = null;
                if (device.Manufacturer == "Synerex Alnolor")
                {
                    model = Instance.ArmClient.GetModel(device.ModelName, device.Manufacturer);
                }
                else
                {
                    model = Instance.ArmClient.GetModel(device.ModelName, device.Manufacturer);
                }

                // Only the model's Manufacturer is used below; a null model returns 1 before any
                // configuration is requested.
                if (model != null)
                {
                    // Configurations are requested by the device's model name and manufacturer,
                    // not taken from the model object.
                    ConfigurationWeighing[] configurations = Instance.ArmClient.GetConfigurationsByModel(device.ModelName, device.Manufacturer);

                    if (configurations != null && configurations.Length > 0)
                    {
                        // The last configuration from the service is used as the valid one.
                        int i = configurations.Length - 1;
                        //last configuration should be the valid one

                        Unit unit = Unit.Parse(configurations[i].UnitOfMeasure);

                        // The manufacturer is taken from the model record, not from the device.
                        data.Manufacturer = model.Manufacturer;
                        // Model values are divided by the unit's conversion factor, e.g. a
                        // capacity of 220 with a factor of 1000 becomes 0.22.
                        data.MaxCapacity1 = configurations[i].Capacity1 / (decimal)Unit.UnitConversionFactor[unit.Code];
                        data.Repeatability1 = configurations[i].D1 / (decimal)Unit.UnitConversionFactor[unit.Code];

                        DeviceConfigurationWeighing myData;


                        // Capacity2 and D2 are checked separately; when either is null, the
                        // matching data field keeps whatever value it held before the call.
                        if (configurations[i].Capacity2 != null)
                            data.MaxCapacity2 = configurations[i].Capacity2.Value / (decimal)Unit.UnitConversionFactor[unit.Code]; ;
                        if (configurations[i].D2 != null)
                            data.Repeatability2 = configurations[i].D2.Value / (decimal)Unit.UnitConversionFactor[unit.Code]; 
                        // The range type is reset to single before the keyword checks. Contains is
                        // case-sensitive, so a range type of "dual" stays SingleRange.
                        data.RangeType = RangeType.SingleRange;
                        // Delta is checked after Dual, so a range type that contains both words
                        // ends up as DeltaRange.
                        if (configurations[i].RangeType.Contains("Dual"))
                            data.RangeType = RangeType.DualRange;
                        if (configurations[i].RangeType.Contains("Delta"))
                            data.RangeType = RangeType.DeltaRange;

                        // Device-specific configuration overrides the model values without any
                        // unit conversion; D2 is assumed to be present whenever Capacity2 is.
                        myData = device.DeviceConfigurationWeighingData;
                        if(myData != null)
                        {
                            data.MaxCapacity1 = myData.Capacity1;
                            data.Repeatability1 = myData.D1;
                            if (myData.Capacity2 != null)
                            {
                                data.MaxCapacity2 = myData.Capacity2.Value;
                                data.Repeatability2 = myData.D2.Value;
                            }
                            // The range type is worked out again from the device configuration
                            // alone, so the model's range type is replaced completely whenever
                            // device data exists.
                            data.RangeType = RangeType.SingleRange;
                            if (myData.RangeType.Contains("Dual"))
                                data.RangeType = RangeType.DualRange;
                            if (myData.RangeType.Contains("Delta"))
                                data.RangeType = RangeType.DeltaRange;
                        }
                        // Valid is set only on this path; the returns of 1 and 2 never set it to
                        // false.
                        data.Valid = true;

                        return 0;

                    }
                }

                // Reached when the model is null or the configuration list is null or empty.
                return 1;
            }

            // A null device leaves the data object untouched.
            return 2;
        }

        //Get min weight balance data, USP41
        public static int GetMinWeighBalanceData(Device device, USP41MinWeighBalanceData data)
        {
            // No model or configuration request is made; every value comes from the device's own
            // configuration, copied without any unit conversion. Returns 0 on success, 1 when that
            // configuration is null, and 2 for a null device.
            if (device != null)
            {
                // ModelName is written before the configuration check, so a return of 1 leaves it
                // set; CustomerName is never written by this overload.
                data.ModelName = device.ModelName;

                DeviceConfigurationWeighing configuration = device.DeviceConfigurationWeighingData;
                if (configuration == null)
                    return 1;

                Unit unit = Unit.Parse(configuration.UnitOfMeasure);

                // Unlike the other overloads, the manufacturer comes from the device rather than
                // from a model record.
                data.Manufacturer = device.Manufacturer;
                data.MaxCapacity1 = configuration.Capacity1;
                data.Repeatability1 = configuration.D1;
                // Up to four ranges are copied. Each capacity is checked for null, and its
                // matching D value is read whenever the capacity is present.
                if (configuration.Capacity2 != null)
                {
                    data.MaxCapacity2 = configuration.Capacity2.Value;
                    data.Repeatability2 = configuration.D2.Value;
                }
                if (configuration.Capacity3 != null)
                {
                    data.MaxCapacity3 = configuration.Capacity3.Value;
                    data.Repeatability3 = configuration.D3.Value;
                }
                if (configuration.Capacity4 != null)
                {
                    data.MaxCapacity4 = configuration.Capacity4.Value;
                    data.Repeatability4 = configuration.D4.Value;
                }
                // Keyword examples: "Multi-Range" gives DualRange, "Multi-Interval" gives
                // DeltaRange, and any other text stays SingleRange.
                data.RangeType = RangeType.SingleRange;
                // Multi-Range maps to DualRange and Multi-Interval maps to DeltaRange; the Delta
                // check runs last and wins.
                if (configuration.RangeType.Contains("Dual") || configuration.RangeType.Contains("Multi-Range"))
                    data.RangeType = RangeType.DualRange;
                if (configuration.RangeType.Contains("Delta") || configuration.RangeType.Contains("Multi-Interval"))
                    data.RangeType = RangeType.DeltaRange;
                data.Valid = true;

                return 0;
            }

            return 2;
        }

        //Get min weight balance data
        public static int GetMinWeighBalanceData(Device device, ComparatorBalanceData data)
        {
            if (device != null)
            {
                data.CustomerName = device.CustomerId;
                data.ModelName = device.ModelName;

                Model model = null;
                if (device.Manufacturer == "Synerex Alnolor")
                    model = Instance.ArmClient.GetModel(device.ModelName, device.Manufacturer);
                else
                    model = Instance.ArmClient.GetModel(device.ModelName, device.Manufacturer);

                // A null model returns 1 with only CustomerName and ModelName written.
                if (model != null)
                {
                    ConfigurationWeighing[] configurations = Instance.ArmClient.GetConfigurationsByModel(device.ModelName, device.Manufacturer);

                    if (configurations != null && configurations.Length > 0)
                    {
                        // With three configurations, index 2 is used and the first two are
                        // ignored.
                        int i = configurations.Length - 1;
                        //last configuration should be the valid one

                        Unit unit = Unit.Parse(configurations[i].UnitOfMeasure);

                        data.Manufacturer = model.Manufacturer;
                        // Model values are scaled by the same conversion factor as in the
                        // min-weigh overload.
                        data.MaxCapacity1 = configurations[i].Capacity1 / (decimal)Unit.UnitConversionFactor[unit.Code];
                        data.Repeatability1 = configurations[i].D1 / (decimal)Unit.UnitConversionFactor[unit.Code];

                        DeviceConfigurationWeighing myData;

                        // Second-range values are copied only when present, so absent ones keep
                        // their earlier contents in data.
                        if (configurations[i].Capacity2 != null)
                            data.MaxCapacity2 = configurations[i].Capacity2.Value / (decimal)Unit.UnitConversionFactor[unit.Code]; ;
                        if (configurations[i].D2 != null)
                            data.Repeatability2 = configurations[i].D2.Value / (decimal)Unit.UnitConversionFactor[unit.Code];
                        data.RangeType = RangeType.SingleRange;
                        if (configurations[i].RangeType.Contains("Dual"))
                            data.RangeType = RangeType.DualRange;
                        if (configurations[i].RangeType.Contains("Delta"))
                            data.RangeType = RangeType.DeltaRange;

                        // Device-specific values replace the model values that were just written,
                        // without any unit conversion.
                        myData = device.DeviceConfigurationWeighingData;
                        if (myData != null)
                        {
                            data.MaxCapacity1 = myData.Capacity1;
                            data.Repeatability1 = myData.D1;
                            if (myData.Capacity2 != null)
                            {
                                data.MaxCapacity2 = myData.Capacity2.Value;
                                data.Repeatability2 = myData.D2.Value;
                            }
                            data.RangeType = RangeType.SingleRange;
                            if (myData.RangeType.Contains("Dual"))
                                data.RangeType = RangeType.DualRange;
                            if (myData.RangeType.Contains("Delta"))
                                data.RangeType = RangeType.DeltaRange;
                        }
                        // Valid is set to true only here, after every field for the chosen
                        // configuration has been written.
                        data.Valid = true;

                        return 0;

                    }
                }

                // Returned when the model or its configuration list is missing.
                return 1;
            }

            // Returned when the device is null; nothing in data changes.
            return 2;
        }

        #region DRM

        /// <summary>
        /// Nothing is caught here. A failing remote call, or text that LoadXml cannot parse, throws
        /// to the caller; the permission and skill methods below let that pass on, while
        /// ReadServiceReportsStatus swallows it.
        /// </summary>
        public static XmlDocument GetDRM(string technicianID, ServiceTools tool)
        {
            string drmData = Instance.ArmClient.GetRightsManagementData(technicianID, tool);
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the rights XML from loading external resources.
            doc.XmlResolver = null;
            // The whole rights string is parsed on each call, and the document is not cached.
            doc.LoadXml(drmData);

            return doc;
        }

        /// <summary>
        /// Only the exact text "True" grants the permission; a missing element or any other text
        /// gives false, the opposite default to GetSkillset.
        /// </summary>
        public static bool IsUserAllowedToServiceMoistureAnalyzer()
        {
            
            string prefix = "DRM/ApplicationSettings/Application[@Name='Lars II']/View2[@Name='Balance Permissions']/";
            // The rights are fetched again on every call, for the Lars2 tool and the technician ID
            // from DSMInfo.
            XmlDocument doc = GetDRM(DSMInfo.TechnicianID, ServiceTools.Lars2);

            XmlNode node = doc.SelectSingleNode(prefix + "TypeMoistureAnalyzer");

            if (node != null)
            {
                string tmp = node.InnerText;
                if (tmp == "True") return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same rule as the moisture analyzer check, but reads the TypeMassComparators
        /// element.
        /// </summary>
        public static bool IsUserAllowedToServiceComparator()
        {
            string prefix = "DRM/ApplicationSettings/Application[@Name='Lars II']/View2[@Name='Balance Permissions']/";
            XmlDocument doc = GetDRM(DSMInfo.TechnicianID, ServiceTools.Lars2);

            XmlNode node = doc.SelectSingleNode(prefix + "TypeMassComparators");

            if (node != null)
            {
                string tmp = node.InnerText;
                if (tmp == "True") return true;
            }

            return false;
        }

        /// <summary>
        /// Only the element's name is compared, not its text, so an element named Family123 counts
        /// as a match for product reference 123 even when it contains False.
        /// </summary>
        public static bool IsDeviceANA(string type)
        {
            string prefix = "DRM/ApplicationSettings/Application[@Name='Lars II']/View1[@Name='ANA Permissions']/*";
            // The rights are fetched before the reference number is checked, so a remote call is
            // made even when the type has no reference number.
            XmlDocument doc = GetDRM(DSMInfo.TechnicianID, ServiceTools.Lars2);

            // The trailing asterisk in the prefix selects every child element of the ANA
            // Permissions view.
            XmlNodeList listOfNodes = doc.SelectNodes(prefix);

            // A type without a product reference number is never ANA.
            string refno = ProductHierarchy.GetProductRefNo(type);
            if(refno == null)
            {
                return false;
            }
            // For example, a reference number of "123" is compared against element names equal to
            // "Family123".
            string refPrefix = "Family" + refno;

            bool result = false;

            if (listOfNodes != null)
            {
                foreach (XmlNode node in listOfNodes)
                {
                    if (node.Name == refPrefix)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the skillset for the founded logged DSM user
        /// </summary>
        /// <returns></returns>
        public static SkillSet GetSkillset()
        {
            // Each level element is read under the Balance Permissions view of the Lars II
            // application.
            string prefix = "DRM/ApplicationSettings/Application[@Name='Lars II']/View2[@Name='Balance Permissions']/";

            // Every level defaults to allowed, so a missing node grants it; only the exact text
            // "False" denies it.
            bool[] skillset = { true, true, true, true };

            // The rights are fetched again on every call, so a change on the server shows up on
            // the next call.
            XmlDocument doc = GetDRM(DSMInfo.TechnicianID, ServiceTools.Lars2);

            XmlNode node = doc.SelectSingleNode(prefix + "SkillSetBasic");

            if (node != null)
            {
                // Text other than "True" or "False" leaves the default of true; the "True" branch
                // only restores that default.
                if (node.InnerText == "False")
                {
                    skillset[0] = false;
                }

                if (node.InnerText == "True")
                {
                    skillset[0] = true;
                }

            }

            node = doc.SelectSingleNode(prefix + "SkillSetStandard");

            if (node != null)
            {
                if (node.InnerText == "False")
                {
                    skillset[1] = false;
                }

                if (node.InnerText == "True")
                {
                    skillset[1] = true;
                }

            }

            node = doc.SelectSingleNode(prefix + "SkillSetExpert");

            if (node != null)
            {
                if (node.InnerText == "False")
                {
                    skillset[2] = false;
                }

                if (node.InnerText == "True")
                {
                    skillset[2] = true;
                }

            }

            // The highest level that is allowed wins; the Basic flag does not change the result,
            // because Basic is returned anyway.
            if (skillset[2])
                return SkillSet.Expert;
            // Examples: Expert "False" with Standard missing gives Standard, and Expert and
            // Standard both "False" give Basic.
            if (skillset[1])
                return SkillSet.Standard;
            return SkillSet.Basic;
        }

        public static SkillSet GetSkillsetANA()
        {
            // Same rules as GetSkillset, but read from the ANA permissions view.
            string prefix = "DRM/ApplicationSettings/Application[@Name='Lars II']/View1[@Name='ANA Permissions']/";

            bool[] skillset = { true, true, true, true };

            // Uses the same technician and tool as GetSkillset; only the view in the prefix
            // differs.
            XmlDocument doc = GetDRM(DSMInfo.TechnicianID, ServiceTools.Lars2);

            XmlNode node = doc.SelectSingleNode(prefix + "SkillSetBasic");

            if (node != null)
            {
                if (node.InnerText == "False")
                {
                    skillset[0] = false;
                }

                if (node.InnerText == "True")
                {
                    skillset[0] = true;
                }

            }

            node = doc.SelectSingleNode(prefix + "SkillSetStandard");

            if (node != null)
            {
                if (node.InnerText == "False")
                {
                    skillset[1] = false;
                }

                if (node.InnerText == "True")
                {
                    skillset[1] = true;
                }

            }

            node = doc.SelectSingleNode(prefix + "SkillSetExpert");

            if (node != null)
            {
                if (node.InnerText == "False")
                {
                    skillset[2] = false;
                }

                if (node.InnerText == "True")
                {
                    skillset[2] = true;
                }

            }

            // The highest allowed level wins here in the same way as in GetSkillset.
            if (skillset[2])
                return SkillSet.Expert;
            if (skillset[1])
                return SkillSet.Standard;
            return SkillSet.Basic;
        }

        #endregion

        #region Upload

        /// <summary>
        /// Returns the service's own result; any exception gives false.
        /// </summary>
        public static bool AddDeviceFileToUploadQueue(string localFilePath, string serverFilePath, string deviceSerialNumber, string customerId)
        {
            try
            {
                // The file is queued under the Lars2 tool together with the device serial number
                // and customer ID.
                return Instance.ArmClient.AddDeviceFileToUploadQueue(ServiceTools.Lars2, localFilePath, serverFilePath, deviceSerialNumber, customerId);
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
