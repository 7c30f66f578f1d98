using System.IO;
using System.Windows.Forms;
using System.Xml;
using LARSII.Language;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using Xunit;

namespace LARSII.Tests.LarsII
{
    /// <summary>
    /// The service report as Read data fills it: a new report for the device, one entry per data
    /// item, saved to a file and opened again. The report header asks the DSM agent stand-in for
    /// the DSM version and the technician.
    /// </summary>
    [Collection("DSM agent")]
    public class ServiceReportTests
    {
        /// <summary>A new report, the only one, for a virtual XPE205, with English captions.</summary>
        internal static ServiceReport NewReport()
        {
            LanguageHelper.LoadLanguageXML("English");
            DeviceManager.Instance.CreateVirtualDevice("XPE205");
            ServiceReport report = ServiceReport.Instance;
            report.WebBrowser = new WebBrowser();
            ServiceReport.Reset();
            ServiceReport.AppendeNewReport();
            return report;
        }

        [Fact]
        public void ReportOfADeviceReadIsSavedAndOpenedAgain()
        {
            ServiceReport report = NewReport();
            report.Update(new DataItem(DataID.SerialNumber, "B123456789", DataItemState.OK));
            Assert.True(report.Modified);

            string file = Path.Combine(Path.GetTempPath(), "LarsServiceReportTest.xml");
            report.FileName = file;
            report.Save(false);
            Assert.False(report.Modified);

            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("B123456789", saved.SelectSingleNode("mainreport/servicereport1/snr//value").InnerText);

            ServiceReport.Reset();
            Assert.Equal(0, report.GetXMLDocumentChildrenCount());
            report.OpenServiceReportFile(file);
            Assert.Equal(1, report.GetXMLDocumentChildrenCount());
            Assert.Equal(file, report.FileName);

            // A later item goes into the opened report, not into a new one.
            report.Update(new DataItem(DataID.SerialNumberMainPCBA, "P00112233", DataItemState.OK));
            report.Save(false);
            saved.Load(file);
            Assert.Equal(1, saved.DocumentElement.ChildNodes.Count);
            File.Delete(file);
        }

        [Fact]
        public void ASectionReadAgainReplacesTheOldOne()
        {
            ServiceReport report = NewReport();
            report.Update(new DataItem(DataID.DeviceRevision, "1.0", DataItemState.OK));
            report.Update(new DataItem(DataID.DeviceRevision, "2.0", DataItemState.OK));

            string file = Path.Combine(Path.GetTempPath(), "LarsServiceReportRevisionTest.xml");
            report.FileName = file;
            report.Save(false);
            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            XmlNodeList sections = saved.SelectNodes("mainreport/servicereport1/ProductRevision");
            Assert.Equal(1, sections.Count);
            Assert.Equal("2.0", sections[0].SelectSingleNode(".//value").InnerText);
            File.Delete(file);
        }

        [Fact]
        public void AnAdjustmentResultIsCaptionedByItsKind()
        {
            ServiceReport report = NewReport();
            DataItem item = new DataItem(DataID.AdjustmentResultLin5, "OK", DataItemState.OK);
            report.Update(item);
            Assert.Equal("Lin5", report.GetLabel(item));
        }
    }
}
