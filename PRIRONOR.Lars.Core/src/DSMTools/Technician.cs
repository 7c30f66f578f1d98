namespace PRIRONOR.Lars.Core.DSMTools
{

    /// <summary>
    /// This class provides the basic information of a technician, e.g. skillset, technician id and service provider id
    /// </summary>
    public class Technician
    {
        /// <summary>
        /// Every property queries the service or DRM on each access, except the report status,
        /// which DsmService caches.
        /// </summary>
        private static Technician instance;

        private static object syncLock = new object();

        public static Technician Instance
        {
            get 
            { 
                if (instance == null) 
                {
                    lock (syncLock)
                    {
                        if (instance == null)
                            instance = new Technician();
                    }
                }

                return instance;  
            }
        }

        private Technician()
        {
        }

        /// <summary>
        /// Technicians Id
        /// </summary>
        public string TechnicianID
        {
            get { return DSMInfo.TechnicianID; }
        }

        /// <summary>
        /// Service provider ID
        /// </summary>
        public string ServiceProvider
        {
            get { return DSMInfo.ServiceProviderID; }
        }

        /// <summary>
        /// Skillset of technician
        /// </summary>
        public SkillSet Skillset
        {
            get { return DSMInfo.GetSkillset(); }
        }

        /// <summary>
        /// Skillset of technician
        /// </summary>
        public SkillSet SkillsetANA
        {
            get { return DSMInfo.GetSkillsetANA(); }
        }

        /// <summary>
        /// You can service Moisture analyzer
        /// </summary>
        public bool CanServiceMoistureAnalyzer
        {
            get { return DSMInfo.IsUserAllowedToServiceMoistureAnalyzer(); }
        }

        /// <summary>
        /// You can service Comparator
        /// </summary>
        public bool CanServiceComparator
        {
            get { return DSMInfo.IsUserAllowedToServiceComparator(); }
        }

        /// <summary>
        /// Service report - Min Weigh USP 41
        /// </summary>
        public bool ServiceReportMinWeighAllowed
        {
            // Maps to index 0, the ServiceDocument2.1 entry.
            get { return DsmService.ServiceReportsStatus[0]; }
        }

        /// <summary>
        /// Service report - Min Weigh USP 1251
        /// </summary>
        public bool ServiceReportUSPAllowed
        {
            // Maps to index 1, the ServiceDocument2.2 entry.
            get { return DsmService.ServiceReportsStatus[1]; }
        }

        /// <summary>
        /// Service report - Min Weigh USP 41
        /// </summary>
        public bool ServiceReportUSP41Allowed
        {
            // Maps to index 2, the ServiceDocument8 entry.
            get { return DsmService.ServiceReportsStatus[2]; }
        }

    }
}
