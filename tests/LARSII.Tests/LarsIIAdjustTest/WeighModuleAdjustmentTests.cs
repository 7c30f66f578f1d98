using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// The ribbon as the balance's technology code and type name shape it, and the weigh modules' zero and
    /// combi adjustments clicked on it in the main window and driven through their screens against the
    /// simulated weigh module to their result.
    /// </summary>
    [Collection("DSM agent")]
    public class WeighModuleAdjustmentTests
    {
        public WeighModuleAdjustmentTests(DsmAgentFixture agent)
        {
        }

        private static Control Find(Control screen, string name)
        {
            return screen.Controls.Find(name, true)[0];
        }

        private static bool Shown(MainFormSession session, string item)
        {
            return ((BarItem)session.Field(item)).Visibility == BarItemVisibility.Always;
        }

        /// <summary>Connects and leaves the test parameters page that Connect ends on when no tolerances are loaded.</summary>
        private static void Connect(MainFormSession session)
        {
            session.Connect();
            Assert.True(session.Device.IsCurrentDevice());
            if (session.Module is TestParametersModule)
            {
                ((IButtonControl)Find(session.Module, "buttonCancel")).PerformClick();
            }
        }

        /// <summary>Next on the screen; waits for the device's answer to show as the prompt.</summary>
        private static void Next(MainFormSession session, string prompt)
        {
            ((IButtonControl)Find(session.Module, "buttonNext")).PerformClick();
            Assert.True(session.Pump(() => Find(session.Module, "labelPrompt").Text == prompt, 10000), Find(session.Module, "labelPrompt").Text);
        }

        /// <summary>Next on the screen; waits for the adjustment's state line to read so.</summary>
        private static void NextTo(MainFormSession session, string state)
        {
            ListBoxControl lines = (ListBoxControl)Find(session.Module, "listResults");
            lines.Items.Clear();
            ((IButtonControl)Find(session.Module, "buttonNext")).PerformClick();
            Assert.True(session.Pump(() => lines.Items.Count > 2 && (string)lines.Items[2] == state, 10000));
        }

        private static bool Passed(MainFormSession session)
        {
            return session.Pump(() => Find(session.Module, "labelResult").Text == LanguageHelper.GetCaption("ttPassed"), 10000);
        }

        [Fact]
        public void ZeroAdjustmentOfAWeighModuleTakesTheEmptiedPanAsZero()
        {
            using (MainFormSession session = new MainFormSession("Rainbow/WP"))
            {
                Connect(session);
                Assert.True(Shown(session, "adjustZero"));
                // A printer-type weigh module (WP.) offers the data download from the standard level on.
                Assert.True(Shown(session, "toolsDownloadData"));

                session.Click("adjustZero");
                Assert.IsType<AdjustStandard>(session.Module);
                session.Device.SetLoad(50);
                Next(session, "Unload the pan");
                Assert.Equal("----", Find(session.Module, "labelResult").Text);

                session.Device.SetLoad(1.5);
                Next(session, "Zero adjusted");
                Assert.True(Passed(session));
            }
        }

        [Fact]
        public void CombiAdjustmentTakesTheEmptyPanThenEachLoad()
        {
            using (MainFormSession session = new MainFormSession("Modulo/WMH"))
            {
                Connect(session);
                Assert.True(Shown(session, "adjustCombi"));
                // A WM. module adjusts by the standard adjustment; the zero adjustment is not its own.
                Assert.True(Shown(session, "adjustStandard"));
                Assert.False(Shown(session, "adjustZero"));

                session.Click("adjustCombi");
                Assert.IsType<WeighModuleCombiAdjustment>(session.Module);
                Find(session.Module, "textEditLoad1").Text = "100";
                Find(session.Module, "textEditLoad2").Text = "50";
                // The empty pan (step 2), the first load (step 0), then both loads (step 4: done, shown as the finished state 7).
                NextTo(session, "ActionUpdated (2)");
                session.Device.SetLoad(100);
                NextTo(session, "ActionUpdated");
                session.Device.SetLoad(150);
                NextTo(session, "ActionUpdated (7)");
                Assert.True(Passed(session));
            }
        }

        [Fact]
        public void DaVinciRibbonFollowsItsTechnologyCode()
        {
            using (MainFormSession session = new MainFormSession("DaVinci"))
            {
                Connect(session);

                Assert.True(Shown(session, "dataManageToleranceProfile"));
                Assert.True(Shown(session, "adjustLevelSensitivity"));
                Assert.True(Shown(session, "testDoorOpenLeft"));
                Assert.False(Shown(session, "testDoorOpen"));
            }
        }
    }
}
