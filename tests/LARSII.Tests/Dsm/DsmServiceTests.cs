using System;
using System.Diagnostics;
using System.IO;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.ArmService;
using PRIRONOR.Lars.Core.DSMTools;
using Xunit;

namespace LARSII.Tests.Dsm
{
    /// <summary>
    /// Starts the DSM agent stand-in (stubs/DsmAgent) on the 127.0.0.1 port the program's DSM clients
    /// are configured with (LARSII.Tests.dll.config), serving a copy of its files. The clients are
    /// static, so every test class that reaches the DSM joins the collection "DSM agent" and shares
    /// this one agent.
    /// </summary>
    [CollectionDefinition("DSM agent")]
    public class DsmAgentCollection : ICollectionFixture<DsmAgentFixture>
    {
    }

    public class DsmAgentFixture : IDisposable
    {
        /// <summary>
        /// A fresh GUID in "N" form, 32 hex digits without hyphens, gives each fixture its own
        /// folder; tests read the agent's output files from here.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dsmagent-" + Guid.NewGuid().ToString("N"));
        readonly Process agent;

        public DsmAgentFixture()
        {
            // The stub's build output is found four directories above the test output directory,
            // so this depends on the repository layout.
            string stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/DsmAgent/bin/Debug"));
            foreach (string file in Directory.GetFiles(Path.Combine(stub, "data"), "*", SearchOption.AllDirectories))
            {
                // Strips the data folder prefix and keeps the rest, so stub/data/x/y.xml lands at
                // Folder/x/y.xml.
                string target = Folder + file.Substring(Path.Combine(stub, "data").Length);
                // File.Copy does not create directories, so each nested target directory is made
                // first.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // The port of the clients' configured address (127.0.0.1), so that a test outside this
            // collection that reaches the DSM first still finds this agent.
            int port = DsmService.Instance.ArmClient.Endpoint.Address.Uri.Port;
            // Arguments are the quoted executable, the port and the quoted data folder; shell
            // execution is off because standard output is redirected.
            agent = Process.Start(new ProcessStartInfo("mono", "\"" + stub + "/DsmAgent.exe\" " + port + " \"" + Folder + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the agent writes its first line, so no test reaches the DSM before that
            // point.
            agent.StandardOutput.ReadLine();
            SimulatedDevice.ReadAway(agent.StandardOutput);
        }

        public void Dispose()
        {
            agent.Kill();
            // Waits for the process to end before its folder is deleted.
            agent.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Joining the collection makes xUnit pass the shared DsmAgentFixture to the constructor and
    /// keeps these tests from running in parallel with the others in it.
    /// </summary>
    [Collection("DSM agent")]
    public class DsmServiceTests
    {
        readonly DsmAgentFixture agent;

        public DsmServiceTests(DsmAgentFixture agent)
        {
            this.agent = agent;
        }

        [Fact]
        public void ToleranceTableTakesTheLastConfigurationOfTheModel()
        {
            PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Reset(); // no device left by another test
            ToleranceTable.Instance.Initialize();

            // XS205 is known and fills ModelParams with the values below, taken from the agent's
            // data; XS204 returns false.
            Assert.True(ToleranceTable.Instance.GetModelParams("XS205"));
            ModelParams model = ToleranceTable.Instance.ModelParams;
            Assert.Equal(220m, model.Capacity1);
            Assert.Equal(0.01m, model.Resolution1);
            Assert.Equal(0.02m, model.Repeatability.Tolerance);
            Assert.Equal("E2", model.Sensitivity.WeightClass);
            Assert.Equal(RangeType.SingleRange, model.RangeType);
            Assert.False(ToleranceTable.Instance.GetModelParams("XS204"));
        }

        [Fact]
        public void TechnicianRightsComeFromTheDrm()
        {
            Technician technician = Technician.Instance;

            // These values come from the agent's copied data through the DSM clients.
            Assert.Equal("TECH001", technician.TechnicianID);
            Assert.Equal("SP01", technician.ServiceProvider);
            Assert.Equal(SkillSet.Expert, technician.Skillset);
            Assert.Equal(SkillSet.Standard, technician.SkillsetANA);
            Assert.True(technician.CanServiceMoistureAnalyzer);
            Assert.False(technician.CanServiceComparator);
            Assert.True(technician.ServiceReportMinWeighAllowed);
            Assert.False(technician.ServiceReportUSPAllowed);
            Assert.True(technician.ServiceReportUSP41Allowed);
        }

        [Fact]
        public void ServiceReportUploadLeavesItsFilesWithTheAgent()
        {
            string report = Path.Combine(agent.Folder, "report.txt");
            File.WriteAllText(report, "service report");
            ServiceEvent serviceEvent = new ServiceEvent();
            serviceEvent.CustomerId = "C1000";
            serviceEvent.SerialNumber = "1234567890";
            serviceEvent.EventName = "Service";
            serviceEvent.TimeStamp = DateTime.Now;

            // Each call returns true on success; the asserts below check where the agent put the
            // results: the service file under servicefiles/<serial>, the queued upload under
            // uploads/Lars2/ServiceEvents, and one entry in events.
            Assert.True(DsmService.AddServiceFile("1234567890", "C1000", report, "XS205"));
            Assert.True(DsmService.AddFileToUploadQueue(report, "ServiceEvents"));
            Assert.True(DsmService.AddServiceEvent("C1000", "1234567890", serviceEvent, true));

            Assert.True(File.Exists(Path.Combine(agent.Folder, "servicefiles/1234567890/report.txt")));
            Assert.True(File.Exists(Path.Combine(agent.Folder, "uploads/Lars2/ServiceEvents/report.txt")));
            // Exactly one file may be in events, so another test in this collection that adds a
            // service event would break this check.
            Assert.Single(Directory.GetFiles(Path.Combine(agent.Folder, "events")));
        }
    }
}
