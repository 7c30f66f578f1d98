using System;
using System.Windows.Forms;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Maintenance;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// The Maintenance page's screens, run through the services they start and the calls they
    /// make on them, against the simulated balance of the family each job is for.
    /// </summary>
    public class MaintenancePageTests
    {

        /// <summary>BatteryExpire: the screen reads the date, Load writes the chosen one, the next connection reads it back.</summary>
        [Fact]
        public void BatteryExpirationDateIsWrittenAndReadBack()
        {
            DateTime date = new DateTime(2029, 7, 21);
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            {
                using (DeviceSession session = new DeviceSession(device))
                {
                    Assert.Equal(ActivityEventState.Complete, session.Run(() => session.Start(LarsServiceId.BatteryChange).Execute(), ActivityEventState.Complete).Result.State);
                    UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.Write, date), ActivityEventState.Successful);
                    Assert.Equal(ActivityEventState.Successful, written.Result.State);
                }
                using (DeviceSession session = new DeviceSession(device))
                {
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.BatteryChange).Execute(), ActivityEventState.Complete);
                    Assert.Equal(date, ((DateDataResult)read.Result.Data).Date);
                }
            }
        }

        /// <summary>DefaultLanguage: the default language and the one selected are read, Load writes the selection.</summary>
        [Fact]
        public void DefaultLanguageIsReadAndWritten()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.DefaultLanguage).Execute(), ActivityEventState.Partial);
                DefaultLanguageResult language = (DefaultLanguageResult)read.Result.Data;
                Assert.Equal(ActivityEventState.Partial, read.Result.State);
                Assert.Equal("English", language.SupportedLanguages[0].Name);
                Assert.Equal(1, language.SelectedLanguage);
                UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.Update, 1), ActivityEventState.Successful);
                Assert.Equal(ActivityEventState.Successful, written.Result.State);
            }
        }

        /// <summary>ServiceProvider: technician and provider lines are read, Load writes a new name (quoted, it has a space), the next connection reads it.</summary>
        [Fact]
        public void ServiceTechnicianIsWrittenAndReadBack()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            {
                using (DeviceSession session = new DeviceSession(device))
                {
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.ServiceProvider).Execute(), ActivityEventState.Started);
                    ServiceProviderData data = (ServiceProviderData)read.Result.Data;
                    Assert.Equal("J. Smith", data.ServiceTechnician.Trim('"'));
                    // The provider's first line is the device's line 1.
                    Assert.Equal("Service Ltd.", data.ServiceProvider[0].Trim('"'));
                    data.ServiceTechnician = "Jane Tech";
                    UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.Function, data), ActivityEventState.Finished);
                    Assert.Equal(ActivityEventState.Finished, written.Result.State);
                }
                using (DeviceSession session = new DeviceSession(device))
                {
                    UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.ServiceProvider).Execute(), ActivityEventState.Started);
                    Assert.Equal("Jane Tech", ((ServiceProviderData)read.Result.Data).ServiceTechnician.Trim('"'));
                }
            }
        }

        /// <summary>ClearUserPassword: once confirmed, the clear command goes to the device and the job is done.</summary>
        [Fact]
        public void UserPasswordIsCleared()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                // The screen answers the activity's question to send the command.
                session.Answer = (sender, e) =>
                {
                    if (sender is ClearPasswordAndId && e.Result.State == ActivityEventState.Start)
                    {
                        ((Activity)sender).Result.Data = true;
                    }
                };
                UpdatedEventArgs done = session.Run(() => session.Start(LarsServiceId.ClearPasswordAndId).Execute(), ActivityEventState.Done);
                Assert.Equal(ActivityEventState.Done, done.Result.State);
            }
        }

        /// <summary>DeviceHistory (Home > admin changes): the device's administration history is read entry by entry.</summary>
        [Fact]
        public void AdminHistoryIsRead()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                UpdatedEventArgs done = session.Run(() => session.Start(LarsServiceId.ReadAdminHistory).Execute(), ActivityEventState.Done);
                Assert.Equal(ActivityEventState.Done, done.Result.State);
                Assert.Contains("Language", ((AdminHistoryResult)done.Result.Data).ItemChanged);
            }
        }

        /// <summary>ServiceIcon: the icon's setting is read, Set writes the other one, and it is read back.</summary>
        [Fact]
        public void ServiceIconIsSwitchedOff()
        {
            using (SimulatedDevice device = new SimulatedDevice("Lotus"))
            using (DeviceSession session = new DeviceSession(device))
            {
                UpdatedEventArgs read = session.Run(() => session.Start(LarsServiceId.QuerryServiceIcon).Execute(), ActivityEventState.Completed);
                Assert.True(((ServiceIconStatusResult)read.Result.Data).EnabledStatus);
                UpdatedEventArgs written = session.Run(() => session.Activity.Execute(DevicePackageFunction.Activate, false), ActivityEventState.Successfull);
                Assert.Equal(ActivityEventState.Successfull, written.Result.State);
                read = session.Run(() => session.Start(LarsServiceId.QuerryServiceIcon).Execute(), ActivityEventState.Completed);
                Assert.False(((ServiceIconStatusResult)read.Result.Data).EnabledStatus);
            }
        }
    }
}

namespace LARSII.Tests.LarsIIMaintenance
{
    using System.IO;
        using LARSII.Language;
        using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core.Maintenance;
    using Xunit;

    /// <summary>EnterCommentModule: OK puts the technician's comment into the service report, which is saved with it.</summary>
    [Collection("DSM agent")]
    public class EnterCommentTests
    {
        [Fact]
        public void CommentGoesIntoTheSavedReport()
        {
            ServiceReport report = LARSII.Tests.LarsII.ServiceReportTests.NewReport();

            TechnicianComment comment = new TechnicianComment();
            comment.Comment = "Pan support replaced";
            report.Update(new DataItem(DataID.SERVICE_TECHNICIAN_COMMENT, comment, DataItemState.Modified));

            string file = Path.Combine(Path.GetTempPath(), "LarsCommentTest.xml");
            report.FileName = file;
            report.Save(false);
            Assert.Contains("Pan support replaced", File.ReadAllText(file));
            File.Delete(file);
            ServiceReport.Reset();
        }
    }
}

namespace LARSII.Tests.LarsIIMaintenance
{
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using LARSII.Tests.Dsm;
    using LARSII.Tests.LarsII;
    using Xunit;

    /// <summary>
    /// Maintenance ▸ Password Reset ▸ Administrator in the main window: answered Yes, the balance clears
    /// the password and the program says so and asks for a restart.
    /// </summary>
    [Collection("DSM agent")]
    public class PasswordResetTests
    {
        public PasswordResetTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void AdministratorPasswordIsCleared()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.ConnectToTestParameters();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                bool asked = false;
                session.Answer = dialog =>
                {
                    if (dialog.Text != "LARS II: Password Reset")
                        return false;
                    asked = true;
                    dialog.DialogResult = DialogResult.Yes;
                    return true;
                };
                session.Click("maintainPassResetAdmin");
                Assert.True(session.Pump(() => session.Boxes.Count == 2, 10000));
                Assert.True(asked);
                Assert.Equal(LanguageHelper.GetCaption("msgPwdClearOK"), session.Boxes.First());
            }
        }

        /// <summary>
        /// e-Loader Terminal on the FireFox: answered Yes, the monitor clears the terminal's password, the
        /// program says so and asks for a restart, and the saved report keeps the reset among its activities.
        /// </summary>
        [Fact]
        public void ELoaderTerminalPasswordIsClearedAndReported()
        {
            using (MainFormSession session = new MainFormSession("FireFox"))
            {
                session.ConnectToTestParameters();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                session.Answer = dialog =>
                {
                    if (dialog.Text != "LARS II: Password Reset")
                        return false;
                    dialog.DialogResult = DialogResult.Yes;
                    return true;
                };
                session.Click("maintainPassResetTerminal");
                Assert.True(session.Pump(() => session.Boxes.Count == 2, 10000));
                Assert.Equal(new[] { LanguageHelper.GetCaption("msgPwdClearOK"), LanguageHelper.GetCaption("IDP_RESTARTBALANCE", false) }, session.Boxes);

                Assert.Equal(LanguageHelper.GetCaption("msgTermBootPwdClearOK"),
                    session.SaveReport().SelectSingleNode("mainreport/*/activities/Report_PasswordReset/message/@text").Value);
            }
        }
    }
}

namespace LARSII.Tests.LarsIIMaintenance
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Modules;
    using LARSII.Tests.Dsm;
    using LARSII.Tests.LarsII;
    using Xunit;

    /// <summary>
    /// Maintenance ▸ Service Interval on a balance that refuses the device database query (the simulated PLL
    /// answers SelectDBQuery with ES): the screen asks the balance for each function and shows the panels of
    /// those it answers (the service dates), not of those it refuses (working hours, service icon).
    /// </summary>
    [Collection("DSM agent")]
    public class ServiceIntervalTests
    {
        public ServiceIntervalTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void ServiceIntervalOnARefusingBalanceShowsThePanelsOfItsFunctions()
        {
            using (MainFormSession session = new MainFormSession("PLL"))
            {
                session.ConnectToTestParameters();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                session.Click("maintainServiceInterval");
                ServiceIntervalCombo screen = Assert.IsType<ServiceIntervalCombo>(session.Module);
                Assert.True(session.Pump(() => MainFormSession.Find<GroupBox>(screen, "groupNextServiceDate").Visible, 20000));
                Assert.True(MainFormSession.Find<GroupBox>(screen, "groupLastServiceDate").Visible);
                Assert.False(MainFormSession.Find<GroupBox>(screen, "groupWorkingHours").Visible);
                Assert.False(MainFormSession.Find<GroupBox>(screen, "groupServiceIcon").Visible);
            }
        }
    }
}
