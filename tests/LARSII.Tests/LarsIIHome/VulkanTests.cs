using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LARSII.Language;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// Vulkan and Gobi balances, which answer in lines of text rather than SICS replies: Home ▸ Connect
    /// in the main window, and the jobs the ribbon offers only for them, against the simulated balance.
    /// </summary>
    [Collection("DSM agent")]
    public class VulkanTests
    {
        public VulkanTests(DsmAgentFixture agent)
        {
        }

        /// <summary>Connect identifies the Gobi by GV, reads its EAROM and data and opens the test parameters.</summary>
        [Fact]
        public void ConnectReadsAGobiBalanceAndOpensItsTestParameters()
        {
            using (MainFormSession session = new MainFormSession("Gobi"))
            {
                session.ConnectToTestParameters();
            }
        }

        /// <summary>
        /// Maintenance ▸ Password Reset ▸ User Password, offered for a GobiBoost (type HR83) and a GobiF:
        /// Start clears the password and asks for the balance's restart.
        /// </summary>
        [Fact]
        public void UserPasswordOfAGobiBoostIsCleared()
        {
            using (MainFormSession session = new MainFormSession("GobiBoost"))
            {
                session.Connect();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                Assert.Equal(BarItemVisibility.Always, ((BarItem)session.Field("maintainPassUserReset")).Visibility);

                session.Click("maintainPassUserReset");
                ClearUserPassword screen = Assert.IsType<ClearUserPassword>(session.Module);
                MainFormSession.Find<SimpleButton>(screen, "buttonStart").PerformClick();

                Assert.True(session.Pump(() => session.Boxes.Contains(LanguageHelper.GetCaption("IDP_RESTARTBALANCE")), 20000));
            }
        }
    }
}
