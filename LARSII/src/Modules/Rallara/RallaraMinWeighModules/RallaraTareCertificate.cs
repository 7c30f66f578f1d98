/*
 * Reuses the online tare certificate view for the given test result and data collection, hiding
 * panelControl1 once the base constructor has run.
 */
using System.Windows.Forms;

using PRIRONOR.Lars.Core.Tests.MinWeigh;

namespace LARSII.Modules.Rallara.RallaraMinWeighModules
{
    public class RallaraTareCertificate : LARSII.Modules.TareCertificateOnline
    {
        public RallaraTareCertificate(MinWeighOnlineTestResult settings, TestDataCollection testDataCollection)
            :base(settings, testDataCollection)
        {
            panelControl1.Visible = false;
        }
    }
}
