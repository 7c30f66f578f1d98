using System.Linq;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Data;

namespace PRIRONOR.Lars.Core.Maintenance
{
    /// <summary>
    /// Class containing the result data for
    /// to write the service info to the PRIRONOR device
    /// </summary>
    public class WriteServiceDataResult : ActivityResult
    {
        /// <summary>
        /// State of the write process
        /// </summary>
        public enum WriteServiceDataState
        {
            /// <summary>
            /// this activity is executing
            /// </summary>
            Initializing = 0,
            /// <summary>
            /// read the lst service date from the device
            /// </summary>
            GetLastServiceDate,
            /// <summary>
            /// set the last service date of the device
            /// </summary>
            SetLastServiceDate,
            /// <summary>
            /// read the next service date from the device
            /// </summary>
            GetNextServiceDate,
            /// <summary>
            /// set the next service date of the device
            /// </summary>
            SetNextServiceDate,
            /// <summary>
            /// read the default language from the device
            /// </summary>
            GetDefaultLanguage,
            /// <summary>
            /// set the default language of the device
            /// </summary>
            SetDefaultLanguage,
            /// <summary>
            /// read the service technician from the device
            /// </summary>
            GetServiceTechnician,
            /// <summary>
            /// set the service technician of the device
            /// </summary>
            SetServiceTechnician,
            /// <summary>
            /// read the service provider data from the device
            /// </summary>
            GetServiceProviderData,
            /// <summary>
            /// set the service provider data of the device
            /// </summary>
            SetServiceProviderData,
            // Other spellings the callers use, with the values of the members they name.
            ReadingDefaultLanguage = GetDefaultLanguage,
            ReadingLastServiceDate = GetLastServiceDate,
            ReadingNextServiceDate = GetNextServiceDate,
            ReadingServiceProvider = GetServiceProviderData,
            ReadingServiceTech = GetServiceTechnician,
            WritingDefaultLanguage = SetDefaultLanguage,
            WritingLastServiceDate = SetLastServiceDate,
            WritingNextServiceDate = SetNextServiceDate,
            WritingServiceTech = SetServiceTechnician,
        }
        /// <summary>
        /// gets and sets the current state of the write process
        /// </summary>
        public WriteServiceDataState CurrentState { get; set; }
        /// <summary>
        /// gets and sets the data holder for the last service date
        /// </summary>
        public DateDataResult LastServiceDateResult { get; set; }
        /// <summary>
        /// gets and sets the data holder for the next service date
        /// </summary>
        public DateDataResult NextServiceDateResult { get; set; }
        /// <summary>
        /// gets and sets the data holder for the default language
        /// </summary>
        public DefaultLanguageResult DefaultLanguageResult { get; set; }
        /// <summary>
        /// gets and sets the data holder for the service provider data
        /// </summary>
        public ServiceProviderData ServiceProviderData { get; set; }
    }
}
