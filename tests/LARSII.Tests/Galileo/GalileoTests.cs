using System;
using System.IO;
using System.Linq;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.Lance.Platform.Services;
using Xunit;
using GalileoClient = PRIRONOR.Lars.Core.Tests.Galileo;

namespace LARSII.Tests.Galileo
{
    public class GalileoTests : IClassFixture<SimulatedGalileo>
    {
        private readonly SimulatedGalileo _instrument;

        public GalileoTests(SimulatedGalileo instrument)
        {
            _instrument = instrument;
        }

        private byte[] InstrumentFile(string name)
        {
            return File.ReadAllBytes(Path.Combine(_instrument.InstrumentFolder, "SD Card", "application", "lars", name));
        }

        [Fact]
        public void ServiceSessionEntersServiceAndFetchesAReport()
        {
            GalileoClient galileo = GalileoClient.Instance;
            Assert.True(galileo.Connect(@"com:\\COM9"));
            try
            {
                galileo.StartSession();
                Assert.False(string.IsNullOrEmpty(galileo.Session));
                Assert.Equal(ServiceState.Ready, galileo.GetServiceState());
                Assert.Equal("Excellence", galileo.GetInstrumentInfo().instrumentFamily);
                Assert.Equal("B012345678", galileo.InstrumentInfo.modules[0].moduleSerialNumber);

                galileo.EnterService("Technician");
                Assert.Equal(ServiceState.Active, galileo.GetServiceState());
                Assert.Equal(new[] { "Adjustment.csv", "ServiceReport.txt" }, galileo.GetListOfReports());
                Assert.Equal(InstrumentFile("ServiceReport.txt"), galileo.GetReport(DeviceType.USBDensity, "ServiceReport.txt"));
                Assert.Equal("/SD Card/application/lars/ServiceReport.txt", galileo.ReportPath);

                Assert.True(galileo.LeaveService());
                Assert.Equal(ServiceState.ServicePerformed, galileo.GetServiceState());
                Assert.True(galileo.CloseSession());
                Assert.False(galileo.ErrorSet);
            }
            finally
            {
                galileo.Disconnect();
            }
        }

        [Fact]
        public void AReportTheInstrumentDoesNotHoldComesBackEmpty()
        {
            GalileoClient galileo = GalileoClient.Instance;
            Assert.True(galileo.Connect(@"com:\\COM9"));
            try
            {
                galileo.StartSession();
                Assert.Empty(galileo.GetReport(DeviceType.USBDensity, "Missing.txt"));
                Assert.True(galileo.CloseSession());
            }
            finally
            {
                galileo.Disconnect();
            }
        }

        [Fact]
        public void ConnectingToAPortWithoutDeviceFails()
        {
            Assert.False(GalileoClient.Instance.Connect(@"com:\\COM8"));
            Assert.False(GalileoClient.Instance.Connected);
        }

        [Fact]
        public void SoapClientRunsASessionOverTheComTransport()
        {
            LarsComClient client = new LarsComClient();
            client.start(new Uri(@"com:\\COM9"), LarsComClient.LarsProtocol.soap);
            try
            {
                Assert.False(string.IsNullOrEmpty(client.openSession()));
                Assert.Equal("DR40", client.getInstrumentInfo().instrumentType);
                Assert.True(client.enterService("Technician"));
                Assert.Equal(ServiceState.SessionRunning, client.getServiceState());
                Assert.Equal(InstrumentFile("Adjustment.csv"), client.getFile(client.getProperty("applicationfolder.lars") + "Adjustment.csv"));
                Assert.True(client.closeSession());
            }
            finally
            {
                client.stop();
            }
        }
    }
}
