/*
 * Static front over DsmService that the rest of the core uses for technician, service-provider and
 * tool-path data, user permissions, skill sets, string encryption, device lookups and min-weigh
 * balance data. Most members pass straight through to DsmService. TechnicianID, ServiceProviderID
 * and STMPath cache the first non-empty value they get and keep returning it; a null or empty
 * result is fetched again on the next read. ServiceReportsStatus is read from DsmService once, on
 * first access, and the same array is returned from then on.
 */
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.ComparatorCalibration;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using System;
using System.Collections.Generic;

namespace PRIRONOR.Lars.Core.DSMTools
{
	/// <summary>
	/// This class provides in method and properties concerning the DSM Service.
	/// </summary>
	public class DSMInfo
	{
		/// <summary>
		/// Carries no message or inner exception, so callers can tell this case apart only by its
		/// type.
		/// </summary>
		public class LicenseExpiredException : Exception
		{
			public LicenseExpiredException()
			{
			}
		}

		/// <summary>
		/// Three entries, all false, until the first read of ServiceReportsStatus replaces this
		/// array with the one DsmService returns.
		/// </summary>
		private static bool[] serviceReportsStatus = new bool[3];
        private static string technicianID = string.Empty;
        private static string serviceProviderID = string.Empty;
        private static string stmPath = string.Empty;
        /// <summary>
        /// Set once by the ServiceReportsStatus getter; nothing in this class clears it, so report
        /// status is read from DsmService only once per process.
        /// </summary>
        private static bool technicianSettingsValid = false;

        /// <summary>
        /// Status of service reports.
        /// </summary>
        public static bool[] ServiceReportsStatus
        {
            get
            {
                if (!technicianSettingsValid)
                {
                    ReadServiceReportsStatus();
                    technicianSettingsValid = true;
                }

                // Returns the cached array itself, so element changes made by one caller are seen
                // by every later caller.
                return serviceReportsStatus;
            }
        }

        /// <summary>
        /// The id of the technician.
        /// </summary>
        public static string TechnicianID
        {
            get
            {
                // Only a non-empty value is kept; while DsmService returns null or empty text,
                // every read asks it again.
                if (technicianID == null || technicianID.Length == 0)
                    technicianID = DsmService.TechnicianID;

                return technicianID;
            }
        }

        /// <summary>
        /// The id of the service provider.
        /// </summary>
        public static string ServiceProviderID
        {
            get
            {
                if (serviceProviderID == null || serviceProviderID.Length == 0)
                    serviceProviderID = GetServiceProvider();

                return serviceProviderID;
            }
        }

        public static string STMPath
        {
            get
            {
                // Same caching as TechnicianID: the first non-empty path is kept for the life of
                // the process.
                if (stmPath == null || stmPath.Length == 0)
                    stmPath = DsmService.STMPath;

                return stmPath;
            }
        }

        /// <summary>
        /// Gets the 'Testwerkzeug' status about the service reports (PASS, FAIL, TUNE).
        /// </summary>
        private static void ReadServiceReportsStatus()
        {
            serviceReportsStatus = DsmService.ServiceReportsStatus;
        }


        /// <summary>
        /// Gets the installation path of the service tool manager.
        /// </summary>
        /// <returns></returns>
        public static string GetDSMInstallationPath()
        {
            // Goes through STMPath, so it shares that property's cache.
            return STMPath;
        }

        /// <summary>
        /// Gets the name of the service prideder.
        /// </summary>
        /// <returns></returns>
        private static string GetServiceProvider()
        {
            return DsmService.GetServiceProvider();
        }

        public static bool IsUserAllowedToServiceMoistureAnalyzer()
        {
            return DsmService.IsUserAllowedToServiceMoistureAnalyzer();
        }

        public static bool IsUserAllowedToServiceComparator()
        {
            return DsmService.IsUserAllowedToServiceComparator();
        }

        public static bool IsDeviceANA(string type)
        {
            return DsmService.IsDeviceANA(type);
        }

        public static SkillSet GetSkillset()
        {
            return DsmService.GetSkillset();
        }

        public static SkillSet GetSkillsetANA()
        {
            return DsmService.GetSkillsetANA();
        }

        public static string EncryptString(string input)
        {
            return DsmService.EncryptString(input);
        }

        public static string DecryptString(string input)
        {
            return DsmService.DecryptString(input);
        }

        public static string GetManufacturer(string modelName)
        {
            return DsmService.GetManufacturer(modelName);
        }

        public static List<PRIRONOR.Lars.Core.ArmService.Device> GetListOfDevices(string snr)
        {
            return DsmService.GetListOfDevices(snr);
        }

        /// <summary>
        /// The three overloads differ only in the data type, which picks the matching DsmService
        /// overload; the int result is passed back unchanged.
        /// </summary>
        public static int GetMinWeighBalanceData(Device device, MinWeighBalanceData data)
        {
            return DsmService.GetMinWeighBalanceData(device, data);
        }

        public static int GetMinWeighBalanceData(Device device, USP41MinWeighBalanceData data)
        {
            return DsmService.GetMinWeighBalanceData(device, data);
        }

        public static int GetMinWeighBalanceData(Device device, ComparatorBalanceData data)
        {
            return DsmService.GetMinWeighBalanceData(device, data);
        }


    }
}
