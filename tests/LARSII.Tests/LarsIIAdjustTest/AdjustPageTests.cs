/*
 * Drives the Adjust page's screens against a simulated balance in two ways. Some tests use a
 * MainFormSession that connects from the Home page and opens each screen from the ribbon. Others
 * use a Bench, which connects the device directly over a loopback Ethernet port, identifies it,
 * turns on service mode and docks one screen into its own form. In both cases the test clicks the
 * screen's buttons, changes the simulated load and pumps window messages until a label, prompt or
 * notified state reaches the expected step. It then checks the shown result, the result object
 * carried by the last notification, or the saved report. Bench's Last and State change only
 * through the ServiceNotify event, so waiting code has to keep pumping messages.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Tests.LarsII;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.DevicePackage.Task;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// The Adjust page's screens, opened as the ribbon opens them and driven through their buttons
    /// against the simulated balance of the family the adjustment is for, to the screen's result.
    /// </summary>
    [Collection("DSM agent")]
    public class AdjustPageTests
    {
        /// <summary>A connected balance in service mode and a window that shows one screen.</summary>
        private sealed class Bench : IDisposable
        {
            /// <summary>
            /// Host window for the screen under test: the identification and data services are
            /// started with it as owner, and Open docks screens into it.
            /// </summary>
            private readonly Form form = new Form();

            /// <summary>
            /// The simulated balance of the family given to the constructor; tests change its load,
            /// and Dispose releases it.
            /// </summary>
            public SimulatedDevice Device { get; private set; }

            /// <summary>The last notification of the service the screen runs.</summary>
            public UpdatedEventArgs Last { get; private set; }

            /// <summary>Its state as notified; the result it carries goes on changing on the device's thread.</summary>
            public ActivityEventState State { get; private set; }

            /// <summary>
            /// Order matters: captions, then the interface to the simulated device, then the shown
            /// form and the notification handler, and only then the identification, whose Done the
            /// handler must see.
            /// </summary>
            public Bench(string family)
            {
                // English captions are loaded first because the tests compare control texts with
                // LanguageHelper.GetCaption.
                LanguageHelper.LoadLanguageXML("English");
                Device = new SimulatedDevice(family);
                // The serial interface is set to Ethernet mode and pointed at this machine and the
                // simulated device's own port.
                SerialInterfaceParams p = new SerialInterfaceParams();
                p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
                p.EthernetIPAddress = "127.0.0.1";
                p.EthernetPort = Device.Port;
                DeviceManager.Instance.InitInterface(p);
                form.Size = new System.Drawing.Size(900, 600);
                form.Show();
                // From here on, Last and State follow every service notification; Dispose removes
                // this handler together with every other listener.
                LarsApplication.Instance.ServiceNotify += Notify;
                // As in DeviceSession: a wrong turn of the identification is answered by connecting again.
                for (int attempt = 1; ; attempt++)
                {
                    // Cleared on each attempt so the wait below stops on this identification's
                    // notification, not on one left from an earlier attempt.
                    Last = null;
                    IdentifyDevice identify = (IdentifyDevice)LarsApplication.Instance.StartService(form, LarsServiceId.IDDevice);
                    identify.DeviceType = DeviceType.Ethernet;
                    identify.TryUserModeSICS = true;
                    identify.Execute();
                    // Fails the test if the identification does not notify Done within PumpUntil's
                    // 30 seconds.
                    Assert.True(PumpUntil(() => Last != null && State == ActivityEventState.Done));
                    // The identification is ended before the device is checked, so a retry starts
                    // a fresh service.
                    LarsApplication.Instance.EndCurrentService();
                    // At most three attempts: the loop stops on the third whatever IsCurrentDevice
                    // returns.
                    if (attempt == 3 || Device.IsCurrentDevice())
                    {
                        break;
                    }
                }
                // The adjustments are offered in service mode, where reading the data leaves the program.
                DeviceManager.Instance.ServiceModeStatus = true;
                // Cleared so that Open waits for, and the tests read, only the notifications of
                // the screen's own service.
                Last = null;
            }

            /// <summary>Reads the balance's data as Connect does after identifying it (its adjustment loads among them).</summary>
            public void ReadData()
            {
                // Run and waited for like the identification, with the same form as owner.
                LarsApplication.Instance.StartService(form, LarsServiceId.GetData).Execute();
                Assert.True(PumpUntil(() => Last != null && State == ActivityEventState.Done));
                LarsApplication.Instance.EndCurrentService();
                // Reset so the next Open waits for the screen's service rather than stopping at
                // once on GetData's Done.
                Last = null;
            }

            /// <summary>
            /// Keeps every notification, whatever service sends it; the state is copied at once
            /// because the result object in e goes on changing.
            /// </summary>
            private bool Notify(object sender, UpdatedEventArgs e)
            {
                Last = e;
                State = e.Result.State;
                return true;
            }

            /// <summary>
            /// Docking the screen into the shown form lets it start its service. Open then waits
            /// for a first notification and returns the screen either way.
            /// </summary>
            public T Open<T>(T screen) where T : Control
            {
                screen.Dock = DockStyle.Fill;
                form.Controls.Add(screen);
                // Most services report their start; the temperature adjustment waits silently for its parameters.
                DateTime shown = DateTime.Now;
                // The two-second limit ends the condition well before PumpUntil's own 30 seconds.
                // The return value is ignored, so a service that stays silent, such as the
                // temperature adjustment, does not fail the test here.
                PumpUntil(() => Last != null || DateTime.Now > shown.AddSeconds(2));
                return screen;
            }

            /// <summary>
            /// Searches all nested controls by name and takes the first match; a name that is not
            /// found gives an empty array, and indexing it throws IndexOutOfRangeException.
            /// </summary>
            public static Control Find(Control screen, string name)
            {
                return screen.Controls.Find(name, true)[0];
            }

            /// <summary>
            /// The cast throws InvalidCastException for a control that is not a button.
            /// </summary>
            public static void Click(Control screen, string button)
            {
                ((IButtonControl)Find(screen, button)).PerformClick();
            }

            /// <summary>Lets the window handle the service's notifications until the condition holds.</summary>
            public static bool PumpUntil(Func<bool> done)
            {
                // Each wait is capped at 30 seconds from the call.
                DateTime until = DateTime.Now.AddSeconds(30);
                while (!done())
                {
                    if (DateTime.Now > until)
                    {
                        // Returns false instead of throwing, so callers wrap it in Assert.True.
                        return false;
                    }
                    // DoEvents handles the form's pending messages so the screens can update their
                    // controls during the wait; the 20 ms sleep keeps the loop from spinning.
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                return true;
            }

            /// <summary>
            /// Teardown runs in the reverse order of the constructor: listeners and service,
            /// service mode, interface and manager, then the device and the form.
            /// </summary>
            public void Dispose()
            {
                // The screen was not closed through the main window, so it still listens, as does the bench.
                foreach (Delegate listener in LarsApplication.Instance.GetServiceNotifyInvocationList() ?? new Delegate[0])
                {
                    // Every listener is removed, not only Notify, so the next test starts with
                    // none; a null invocation list is treated as empty.
                    LarsApplication.Instance.ServiceNotify -= (ServiceNotification)listener;
                }
                LarsApplication.Instance.EndCurrentService();
                DeviceManager.Instance.ServiceModeStatus = false;
                DeviceManager.Instance.CloseInterface();
                // DeviceManager is a shared singleton, so it is closed and reset before the next
                // Bench or session uses it.
                DeviceManager.Instance.Reset();
                Device.Dispose();
                form.Dispose();
            }
        }

        /// <summary>
        /// Compares with the caption in the loaded language, so the check holds whatever the
        /// English text is.
        /// </summary>
        private static bool Passed(Control screen)
        {
            return Bench.Find(screen, "labelResult").Text == LanguageHelper.GetCaption("ttPassed");
        }

        /// <summary>Home ▸ Connect to the simulated Lotus (in service mode), leaving the test parameters page it ends on.</summary>
        private static MainFormSession Connected()
        {
            // After Connect, the session may be left on the test parameters page; Cancel is
            // clicked there so that ribbon clicks reach the Adjust page.
            MainFormSession session = new MainFormSession("Lotus");
            session.Connect();
            if (session.Module is TestParametersModule)
            {
                Bench.Click(session.Module, "buttonCancel");
            }
            return session;
        }

        [Fact]
        public void StandardAdjustmentOkAddsItToTheSavedReport()
        {
            using (MainFormSession session = Connected())
            {
                session.Click("adjustStandard");
                AdjustStandard screen = Assert.IsType<AdjustStandard>(session.Module);
                // The balance's standard adjustment weight (the largest of its adjustment loads) is proposed.
                Assert.True(session.Pump(() => Bench.Find(screen, "textEditWeight").Text == "100", 10000));
                // Next starts the adjustment with the proposed weight; the screen shows Passed
                // once the balance reports its end.
                Bench.Click(screen, "buttonNext");
                Assert.True(session.Pump(() => Passed(screen), 15000));

                // OK asks whether to add the adjustment to the service report.
                string asked = null;
                // The handler reads the dialog's private msgbox_text field by reflection to check
                // the question, then answers Yes.
                session.Answer = dialog =>
                {
                    asked = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog) as string;
                    dialog.DialogResult = DialogResult.Yes;
                    return true;
                };
                Bench.Click(screen, "buttonOK");
                // Cleared so that later dialogs are not answered automatically.
                session.Answer = null;
                Assert.Equal(LanguageHelper.GetCaption("IDS_APPENDOUTPUT"), asked);

                // The enum is concatenated by its name, so the XPath matches the adjustment
                // element whose type attribute is Standard.
                XmlNode adjustment = session.SaveReport().SelectSingleNode("//adjustmentsdone/adjustment[@type='" + AdjustmentTypes.Standard + "']");
                Assert.Equal("22.50 °C", adjustment.SelectSingleNode("starttemp").InnerText);
            }
        }

        [Fact]
        public void ExternalAdjustmentShowsEachWeightTheBalanceAsksForToItsEnd()
        {
            using (MainFormSession session = Connected())
            {
                // The external sensitivity item opens the same AdjustStandard screen; what differs
                // is that the balance asks for weights on the pan.
                session.Click("adjustSensitivityExternal");
                AdjustStandard screen = Assert.IsType<AdjustStandard>(session.Module);
                Assert.True(session.Pump(() => Bench.Find(screen, "textEditWeight").Text == "100", 10000));
                Bench.Click(screen, "buttonNext");

                // The balance asks for its weight on the pan, then for the empty pan, and ends.
                Control prompt = Bench.Find(screen, "labelPrompt");
                Assert.True(session.Pump(() => prompt.Text == "100.000 g", 10000), prompt.Text);
                // Putting the asked-for 100 g on the pan moves the balance to its next request,
                // the empty pan, shown as 0.000 g.
                session.Device.SetLoad(100);
                Assert.True(session.Pump(() => prompt.Text == "0.000 g", 10000), prompt.Text);
                // The adjustment has not passed while the unload step is still open.
                Assert.False(Passed(screen));
                session.Device.SetLoad(0);
                Assert.True(session.Pump(() => Passed(screen), 10000));
            }
        }

        [Theory]
        [InlineData(LinearizationTypes.CALHYST3PT, AdjustmentTypes.ThreePointLinCalHyst)]
        [InlineData(LinearizationTypes.CALHYST5PT, AdjustmentTypes.FivePointLinCalHyst)]
        [InlineData(LinearizationTypes.CAL3PT, AdjustmentTypes.ThreePointLinCal)]
        [InlineData(LinearizationTypes.CAL5PT, AdjustmentTypes.FivePointLinCal)]
        [InlineData(LinearizationTypes.INT_FS3PT, AdjustmentTypes.Lin3PtInternal)]
        [InlineData(LinearizationTypes.EXT_FS3PT, AdjustmentTypes.Lin3PtExternal)]
        [InlineData(LinearizationTypes.EXT_FS5PT, AdjustmentTypes.Lin5PtExternal)]
        public void EachLinearizationButtonRunsItsOwnAdjustmentType(LinearizationTypes button, AdjustmentTypes expected)
        {
            using (Bench bench = new Bench("Lotus"))
            {
                bench.ReadData();
                // The screen is built directly with the linearization type that the ribbon button
                // would pass.
                AdjustLinGeneralRainbow2 screen = bench.Open(new AdjustLinGeneralRainbow2(button));
                // The first notification, caught by Open, already carries the adjustment type
                // chosen for that button.
                Assert.Equal(expected, ((AdjustmentResult)bench.Last.Result.Data).AdjustmentType);
                // The balance's largest adjustment load is proposed.
                Assert.Equal("100", Bench.Find(screen, "textEditWeight").Text);
                Bench.Click(screen, "buttonNext");

                Assert.True(Bench.PumpUntil(() => Passed(screen)));
                // The result's State is an int, so the enum is cast to compare.
                Assert.Equal((int)AdjustmentStates.Completed, ((AdjustmentResult)bench.Last.Result.Data).State);
            }
        }

        [Theory]
        [InlineData("linearization3Pt", AdjustmentTypes.ThreePointLinearization, new[] { 100.0, 200, 0 })]
        [InlineData("linearization5Pt", AdjustmentTypes.FivePointLinearization, new[] { 50.0, 100, 150, 200, 0 })]
        public void GeneralLinearizationShowsEachWeightTheBalanceAsksForToItsEndAndReport(string item, AdjustmentTypes type, double[] weights)
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.Connect();
                if (session.Module is TestParametersModule)
                {
                    Bench.Click(session.Module, "buttonCancel");
                }
                // The item name picks the three-point or five-point linearization; the weights row
                // lists what the balance asks for in order, ending with the empty pan.
                session.Click(item);
                AdjustLinGeneral screen = Assert.IsType<AdjustLinGeneral>(session.Module);
                Control display = Bench.Find(screen, "algDisplayText");
                ListView steps = (ListView)Bench.Find(screen, "algStatusListView");
                Bench.Click(screen, "buttonStart");

                // Each weight the balance asks for is shown, with Next offered; the balance takes it once it lies on the pan.
                string success = LanguageHelper.GetCaption("IDP_LINSUCCESS");
                foreach (double weight in weights)
                {
                    // Formatted with three decimals in the invariant culture, for example 50.0
                    // becomes "50.000", so the comparison does not depend on the machine's decimal
                    // separator.
                    string shown = weight.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
                    Assert.True(session.Pump(() => display.Text == shown, 15000), display.Text);
                    Assert.True(Bench.Find(screen, "buttonNextConfirm").Enabled);
                    // No click is needed: setting the load alone lets the balance take the weight
                    // and ask for the next.
                    session.Device.SetLoad(weight);
                }

                // session.Boxes holds the texts of the message boxes shown; they are joined with |
                // in the failure message.
                Assert.True(session.Pump(() => session.Boxes.Contains(success), 15000), string.Join("|", session.Boxes));
                Assert.Contains(LanguageHelper.GetCaption("IDS_MSG_LINCOMPLETED"), steps.Items.Cast<ListViewItem>().Select(i => i.Text));
                XmlDocument saved = session.SaveReport();
                Assert.Equal("22.50 °C", saved.SelectSingleNode("//adjustmentsdone/adjustment[@type='" + type + "']/starttemp").InnerText);
            }
        }

        [Fact]
        public void InclinationSensorShowsTheLevelledSensorAndRunsItsAdjustmentToTheReport()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                session.Connect();
                if (session.Module is TestParametersModule)
                {
                    Bench.Click(session.Module, "buttonCancel");
                }
                session.Click("adjustSensor");
                InclinationSensor screen = Assert.IsType<InclinationSensor>(session.Module);
                Control state = Bench.Find(screen, "mEdStrState");
                // The sensor's state is polled from the start: levelled, without a click.
                Assert.True(session.Pump(() => state.Text == LanguageHelper.GetCaption("IDS_INCLINO_OK_LEVELLED"), 15000), state.Text);
                // Starts the adjustment; the state field then shows each instruction in turn.
                Bench.Click(screen, "mBnAdjust");

                // Incline the balance, then level it, each confirmed with Next.
                foreach (string prompt in new[] { "IDS_INCLINE_BALANCE", "IDS_LEVEL_BALANCE" })
                {
                    Assert.True(session.Pump(() => state.Text == LanguageHelper.GetCaption(prompt), 15000), state.Text);
                    Assert.True(Bench.Find(screen, "mBnNext").Enabled);
                    Bench.Click(screen, "mBnNext");
                }

                Assert.True(session.Pump(() => state.Text == LanguageHelper.GetCaption("IDS_FINISHED_SUCC"), 15000), state.Text);
                // Closing with Cancel after success shows no message box, and the adjustment is
                // still in the saved report.
                Bench.Click(screen, "buttonCancel");
                Assert.Empty(session.Boxes);
                XmlDocument saved = session.SaveReport();
                Assert.Equal("Successful", saved.SelectSingleNode("//adjustmentsdone/adjustment[@type='Inclinometer']/result").InnerText);
            }
        }

        [Fact]
        public void HeightStopAdjustmentReadsBothStopsOfTheLift()
        {
            using (Bench bench = new Bench("DaVinci"))
            {
                // The height stop adjustment is opened on the DaVinci family.
                HeightStopAdjust screen = bench.Open(new HeightStopAdjust());
                // Before Next, the result label must not already read Passed, so the later wait
                // proves the run passed.
                Assert.NotEqual(LanguageHelper.GetCaption("ttPassed"), Bench.Find(screen, "labelResult").Text);
                Bench.Click(screen, "buttonNext");

                Assert.True(Bench.PumpUntil(() => Passed(screen)));
                HeightStopAdjustmentResult result = (HeightStopAdjustmentResult)bench.Last.Result.Data;
                // Both stops read from the simulated lift come back as decimals of opposite sign,
                // +12.5 and -12.5.
                Assert.Equal(12.5m, result.UpperLimit);
                Assert.Equal(-12.5m, result.LowerLimit);
            }
        }

        [Fact]
        public void LevelSensitivityTurnsTheScrewOfTheHeavierSide()
        {
            using (Bench bench = new Bench("Lotus"))
            {
                LevelSensitivity screen = bench.Open(new LevelSensitivity());
                // Center, left front and back, right front and back.
                double[] loads = { 100, 100.002, 100, 100.003, 100 };
                int weighed = 0;
                // Taken once from Open's notification and read again on each turn, because the
                // device's thread keeps updating the same object.
                LevelSensitivityAdjustmentResult result = (LevelSensitivityAdjustmentResult)bench.Last.Result.Data;
                while (bench.State != ActivityEventState.Ended)
                {
                    LevelSensitivityAdjustmentState step = result.TestState;
                    string name = step.ToString();
                    // Each LoadWeight step takes the next of the five loads in order, through
                    // weighed; each UnloadWeight step empties the pan.
                    if (name.StartsWith("LoadWeight"))
                    {
                        bench.Device.SetLoad(loads[weighed++]);
                    }
                    else if (name.StartsWith("UnloadWeight"))
                    {
                        bench.Device.SetLoad(0);
                    }
                    Bench.Click(screen, "buttonNext");
                    // A weighing is done once the screen has been told; the other steps move on at once.
                    bool weighing = name.StartsWith("LoadWeight");
                    // After a weighing, the test waits for an Executing notification; other steps
                    // wait until TestState moves off the step just handled. Ended stops any wait.
                    Assert.True(Bench.PumpUntil(() => bench.State == ActivityEventState.Ended
                        || (weighing ? bench.State == ActivityEventState.Executing : result.TestState != step)));
                }

                // The second load, 100.002, is the value LeftWeight2 holds, compared to four
                // decimal places.
                Assert.Equal(100.002, result.LeftWeight2.Value, 4);
                // With these loads, the expected turns are clockwise on the left screw and
                // counter-clockwise on the right.
                Assert.Equal(Direction.Clockwise, result.LeftScrew);
                Assert.Equal(Direction.CounterClockwise, result.RightScrew);
                Assert.True(Passed(screen));
            }
        }

        [Theory]
        [InlineData("25.0", true)]
        [InlineData("", false)]
        public void TemperatureCalibrationNeedsTheReferenceTemperature(string reference, bool done)
        {
            // The temperature adjustment runs on the FireFox family; Open's wait times out for it
            // after two seconds.
            using (Bench bench = new Bench("FireFox"))
            {
                TemperatureCalibration screen = bench.Open(new TemperatureCalibration());
                // An empty reference is the refused case; "25.0" is accepted.
                Bench.Find(screen, "textEditReferenceTemperature").Text = reference;
                Bench.Click(screen, "buttonNext");

                // "----" is the label's text before any result, so the wait ends on either a pass
                // or a refusal.
                Assert.True(Bench.PumpUntil(() => Bench.Find(screen, "labelResult").Text != "----"));
                TemperatureAdjustmentResult result = (TemperatureAdjustmentResult)bench.Last.Result.Data;
                Assert.Equal(done, Passed(screen));
                // Done is checked on the notified result as well as on the label.
                Assert.Equal(done, result.State == (int)TemperatureAdjustmentState.Done);
                // A refused reference temperature can be entered again.
                Assert.Equal(!done, Bench.Find(screen, "buttonNext").Enabled);
            }
        }
    }
}
