/*
 * Drives Rallara maintenance screens hosted in a shown Form against a simulated balance, and
 * checks what the screens display and what their services write. Each screen test adds a module to
 * a form and pumps messages until an expected child control or tab count appears. It then removes
 * the module from LarsApplication's ServiceNotify in a finally block, so later steps and tests are
 * not delivered to a disposed screen. Writes are checked by reading the value back through the
 * service, either in a second DeviceSession on the same simulated device or in the same session.
 * Find searches the control tree, and Await runs one service step with a temporary listener until
 * a given state or Error arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LARSII.Modules.Rallara;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.Lars.Core.Tests;
using Xunit;

namespace LARSII.Tests.LarsIIMaintenance
{
    /// <summary>
    /// The Data page's Rallara (DaVinci terminal) screens against the simulated DaVinci balance:
    /// each screen opens with what the balance holds and writes through its service.
    /// </summary>
    public class RallaraScreensTests
    {
        /// <summary>
        /// Searches depth-first: each child is tested before its own descendants, so the first
        /// match in Controls order wins. A null name matches any control of type T, and the method
        /// returns null when nothing in the tree matches.
        /// </summary>
        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T && (name == null || child.Name == name))
                    return (T)child;
                T found = Find<T>(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Takes the screen off the service notifications, as closing it in the main window does.</summary>
        private static void Unhook(Control module)
        {
            // A null invocation list is replaced by an empty array, so the loop simply does
            // nothing. Only listeners whose Target is the module instance itself are removed; all
            // other subscribers stay attached.
            foreach (Delegate listener in LarsApplication.Instance.GetServiceNotifyInvocationList() ?? new Delegate[0])
            {
                if (listener.Target == module)
                    LarsApplication.Instance.ServiceNotify -= (ServiceNotification)listener;
            }
        }

        /// <summary>Runs a step of the screen's service and pumps the screen's messages until the service reports the state.</summary>
        private static UpdatedEventArgs Await(Form form, ActivityEventState state, Action step)
        {
            // Set from the notification callback and polled by the Pump predicate, so the wait
            // ends once a wanted notification has arrived.
            UpdatedEventArgs seen = null;
            ServiceNotification listen = (sender, e) =>
            {
                // Error also ends the wait, so a failing service stops the pump early instead of
                // running to the timeout. Callers then assert on the state to tell the two
                // outcomes apart. A later matching notification overwrites an earlier one.
                if (e.Result.State == state || e.Result.State == ActivityEventState.Error)
                    seen = e;
                return true;
            };
            LarsApplication.Instance.ServiceNotify += listen;
            try
            {
                // The step is handed to Pump together with a limit of 20000. If neither state
                // arrives within that limit, seen stays null and Await returns null.
                DownloadDataTests.Pump(() => seen != null, form, 20000, step);
            }
            finally
            {
                // Removing the listener in finally, even if Pump throws, keeps it from catching
                // notifications from later steps.
                LarsApplication.Instance.ServiceNotify -= listen;
            }
            return seen;
        }

        [Fact]
        public void SetWeighingSettingsShowsTheServiceProfileAndWritesTheChangedOne()
        {
            // The device outlives both sessions, so the value the screen writes in the first
            // session is what the second session reads.
            using (SimulatedDevice device = new SimulatedDevice("DaVinci"))
            {
                using (DeviceSession session = new DeviceSession(device))
                using (Form form = new Form())
                {
                    WeighingSettingsServiceProfile module = new WeighingSettingsServiceProfile();
                    form.Controls.Add(module);
                    form.Show();
                    try
                    {
                        // The settings control appears only after the service has delivered its
                        // data, so the combo box cannot be looked up before this wait ends.
                        DownloadDataTests.Pump(() => Find<RallaraWeighingSettings>(module) != null, form, 20000);
                        ComboBoxEdit environment = Find<ComboBoxEdit>(Find<RallaraWeighingSettings>(module), "cbEnvironment");
                        Assert.Equal(WeighingEnvironment.Stable, ((ComboBoxItem)environment.SelectedItem).DisplayValue);

                        // The item is chosen by comparing the enum value with each item's
                        // DisplayValue through Equals.
                        environment.SelectedItem = environment.Properties.Items.Cast<ComboBoxItem>().First(i => WeighingEnvironment.VeryStable.Equals(i.DisplayValue));
                        // The predicate is always false, so the click runs and the pump goes on
                        // for the whole 3000. The result is the list of message boxes shown during
                        // that time, which is then checked for LanguageHelper.LarsII.
                        List<string> boxes = DownloadDataTests.Pump(() => false, form, 3000, () => Find<SimpleButton>(module, "buttonLoadSettings").PerformClick());
                        Assert.Contains(LARSII.Language.LanguageHelper.LarsII, boxes);
                    }
                    finally
                    {
                        // Done while the form is still alive, before the using block disposes it.
                        Unhook(module);
                    }
                }
                using (DeviceSession session = new DeviceSession(device))
                {
                    // The service must reach Started before a second Execute reads the settings,
                    // which come back with Updated.
                    session.Run(() => session.Start(LarsServiceId.RallaraWeighingSettings).Execute(), ActivityEventState.Started);
                    UpdatedEventArgs read = session.Run(() => session.Activity.Execute(), ActivityEventState.Updated);
                    Assert.Equal(WeighingEnvironment.VeryStable, ((WeighingSettings)read.Result.Data).WeighingEnvironment);
                }
            }
        }

        [Fact]
        public void ManageCalibrationOpensAPageForEachCalibrationOfTheBalance()
        {
            using (SimulatedDevice device = new SimulatedDevice("DaVinci"))
            using (DeviceSession session = new DeviceSession(device))
            using (Form form = new Form())
            {
                CalibrationManager module = new CalibrationManager();
                form.Controls.Add(module);
                form.Show();
                try
                {
                    XtraTabControl tabs = Find<XtraTabControl>(module, "tabCalibrationManger");
                    // Waits until there are more than two pages. Only pages whose names start with
                    // pageEdit are then compared, in tab order.
                    DownloadDataTests.Pump(() => tabs.TabPages.Count > 2, form, 30000);
                    Assert.Equal(new[] { "Factory", "Site" }, tabs.TabPages.Cast<XtraTabPage>().Where(p => p.Name.StartsWith("pageEdit")).Select(p => p.Text));
                }
                finally
                {
                    Unhook(module);
                }
            }
        }

        /// <summary>The edit page loads a calibration, the add page a new one, the delete button removes one.</summary>
        [Theory]
        [InlineData(DevicePackageFunction.SetCalibrationData, CommandID.ApplyCalibration)]
        [InlineData(DevicePackageFunction.LoadCalibrationFileToTerminal, CommandID.ApplyCalibration)]
        [InlineData(DevicePackageFunction.DeleteCalibration, CommandID.CancelCalibration)]
        public void ManageCalibrationWritesWhatItsPagesSend(DevicePackageFunction function, CommandID sent)
        {
            using (SimulatedDevice device = new SimulatedDevice("DaVinci"))
            using (DeviceSession session = new DeviceSession(device))
            {
                UpdatedEventArgs read = session.RunWithMessageLoop(() => session.Start(LarsServiceId.RallaraCalibration).Execute(), ActivityEventState.Accepted);
                DaVinciManagerTestResult result = (DaVinciManagerTestResult)read.Result.Data;
                // Entry 0 is checked for its linked tolerance profiles, and entry 1 is the
                // calibration the function sends back.
                Assert.Equal(new[] { 1 }, result.ListCalibrationData[0].ListLinkedToleranceProfiles);
                Assert.Equal("CERT-001", Assert.Single(result.ListMinWeighData).CertificateID);
                CalibrationData calibration = result.ListCalibrationData[1];
                // Delete takes only the calibration ID, while the other two functions take the
                // whole CalibrationData. The cast to object gives both branches one type.
                object argument = function == DevicePackageFunction.DeleteCalibration ? (object)calibration.CalibrationID : calibration;
                UpdatedEventArgs written = session.Run(() => session.Activity.Execute(function, argument), ActivityEventState.EndOfDialog);
                Assert.Equal(ActivityEventState.EndOfDialog, written.Result.State);
                // The ID in the command result is compared with the CommandID value the InlineData
                // expects for that function.
                Assert.Equal((int)sent, ((CommandResult)written.Result.Data).ID);
            }
        }

        [Fact]
        public void PrepareForCalibrationShowsTheCalibrationsAndLoadsTheChosenSettingsToTheServiceProfile()
        {
            using (SimulatedDevice device = new SimulatedDevice("DaVinci"))
            using (DeviceSession session = new DeviceSession(device))
            using (Form form = new Form())
            {
                PrepareForCalibration module = new PrepareForCalibration();
                form.Controls.Add(module);
                form.Show();
                try
                {
                    DownloadDataTests.Pump(() => Find<CalibrationSummary>(module) != null, form, 20000);
                    Assert.NotNull(Find<CalibrationEditWeighingSettings>(module));
                }
                finally
                {
                    Unhook(module);
                }
                // After Unhook, LarsApplication.Instance.Activity still holds the screen's service
                // result, so the second calibration's settings are taken from it.
                WeighingSettings chosen = ((DaVinciManagerTestResult)LarsApplication.Instance.Activity.Result.Data).ListCalibrationData[1].WeighingSettings;
                Assert.Equal(WeighingMode.Dosing, chosen.WeighingMode);
                // The load runs through the screen's own service, and the test waits for Completed
                // (or Error) while the form's messages are pumped.
                Assert.Equal(ActivityEventState.Completed, Await(form, ActivityEventState.Completed, () => LarsApplication.Instance.Activity.Execute(DevicePackageFunction.LOAD_CALIBRATION_WEIGHING_SETTINGS, chosen)).Result.State);

                // Reading back in the same session shows that the service profile now has the
                // Dosing mode from the chosen calibration.
                session.Run(() => session.Start(LarsServiceId.RallaraWeighingSettings).Execute(), ActivityEventState.Started);
                UpdatedEventArgs read = session.Run(() => session.Activity.Execute(), ActivityEventState.Updated);
                Assert.Equal(WeighingMode.Dosing, ((WeighingSettings)read.Result.Data).WeighingMode);
            }
        }

        [Fact]
        public void ManageToleranceProfileOpensAPageForEachProfileAndLoadsOne()
        {
            using (SimulatedDevice device = new SimulatedDevice("DaVinci"))
            using (DeviceSession session = new DeviceSession(device))
            using (Form form = new Form())
            {
                ToleranceProfileManager module = new ToleranceProfileManager();
                form.Controls.Add(module);
                form.Show();
                // Looked up before the try so that the assertion after Unhook can still reach it.
                XtraTabControl tabs = Find<XtraTabControl>(module, "tabToleranceProfileManager");
                try
                {
                    DownloadDataTests.Pump(() => tabs.TabPages.Count > 2, form, 30000);
                }
                finally
                {
                    Unhook(module);
                }
                // The expected text, including its leading asterisk, is compared exactly with the
                // page named pageEdit1.
                Assert.Equal("*Profile1", tabs.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "pageEdit1").Text);

                // A profile without min-weigh entries is defined again in one step.
                ToleranceProfileData profile = ((DaVinciManagerTestResult)LarsApplication.Instance.Activity.Result.Data).ListToleranceProfileData[0];
                // The first profile from the screen's result is sent with an empty MinWeighData
                // list, and the wait is for End or Error.
                UpdatedEventArgs loaded = Await(form, ActivityEventState.End, () => LarsApplication.Instance.Activity.Execute(DevicePackageFunction.XM_LoadToleranceProfile, profile, new List<MinWeighData>()));
                Assert.Equal(ActivityEventState.End, loaded.Result.State);
                // The result carries the ID of the command that begins the tolerance profile
                // definition.
                Assert.Equal((int)CommandID.DefBeginToleranceProfile, ((CommandResult)loaded.Result.Data).ID);
            }
        }
    }
}
