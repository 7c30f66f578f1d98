/*
 * Reads three accuracy-test flags from the DRM settings document that DsmService returns and keeps
 * them on one lazily created shared instance. Callers take Instance, call GetTechnicianSettings,
 * and then read the flags.
 */
namespace PRIRONOR.Lars.Usp41Certificate
{
    using System.Xml;
    using PRIRONOR.Lars.Core.DSMTools;
    using PRIRONOR.Lars.Core.ArmService;

    public class AccuracyTestSelection
    {
        private static object syncLock = new object();
        private static AccuracyTestSelection instance = null;
        public static AccuracyTestSelection Instance
        {
            get
            {
                // The lock stops two threads that reach Instance together from each creating an
                // instance.
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = new AccuracyTestSelection();
                    }
                }
                return instance;
            }
        }

        public bool EccentricitySelected { get; set; }
        public bool LinearitySelected { get; set; }
        public bool SensitivitySelected { get; set; }

        public void GetTechnicianSettings()
        {
            string xmlParameters = @"DRM/ApplicationSettings/Application[@Name='Lars II']/View3[@Name='USP Settings']/";
            XmlDocument xmlDrmDocument = DsmService.GetDRM(DsmService.Instance.UtilitiesClient.GetDsmUserName(), ServiceTools.Carrier);

            // All three flags are cleared first, so a setting missing from this document reads
            // false instead of keeping its value from an earlier call.
            EccentricitySelected = false;
            LinearitySelected = false;
            SensitivitySelected = false;

            XmlNode node = xmlDrmDocument.SelectSingleNode(xmlParameters + "Setting3.1");
            // The comparison is exact, so only the text "True" sets the flag; "true" or "1" leave
            // it false.
            if (node != null && node.InnerText == "True") EccentricitySelected = true;

            node = xmlDrmDocument.SelectSingleNode(xmlParameters + "Setting3.2");
            if (node != null && node.InnerText == "True") LinearitySelected = true;

            node = xmlDrmDocument.SelectSingleNode(xmlParameters + "Setting3.3");
            if (node != null && node.InnerText == "True") SensitivitySelected = true;
        }
    }
}
