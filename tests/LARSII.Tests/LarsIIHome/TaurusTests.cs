using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using LARSII.Modules;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// A Taurus balance in the main window: Home ▸ Connect, and the jobs the program offers only for it.
    /// </summary>
    [Collection("DSM agent")]
    public class TaurusTests
    {
        public TaurusTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void ConnectReadsTheTaurusAndOpensItsTestParameters()
        {
            using (MainFormSession session = new MainFormSession("Taurus"))
            {
                session.ConnectToTestParameters();
                // The ribbon's Taurus rules: fine adjustment offered, the maintain page left to the device's own menu.
                Assert.Equal(BarItemVisibility.Always, ((BarItem)session.Field("adjustFine")).Visibility);
                Assert.False(((RibbonPage)session.Field("maintainPage")).Visible);
            }
        }

        /// <summary>
        /// Data ▸ Cell Data reads the service cassette's sticker; an edited line, loaded, is keyed into
        /// the balance, which then lists it.
        /// </summary>
        [Fact]
        public void CellDataReadsTheStickerAndLoadsAnEditedOne()
        {
            using (MainFormSession session = new MainFormSession("Taurus"))
            {
                session.Connect();
                MainFormSession.Find<SimpleButton>(session.Module, "buttonCancel").PerformClick();
                session.Click("dataCell");
                TaurusStickerModule screen = Assert.IsType<TaurusStickerModule>(session.Module);
                MemoEdit sticker = MainFormSession.Find<MemoEdit>(screen, "cellDataData");

                MainFormSession.Find<SimpleButton>(screen, "readButton").PerformClick();
                Assert.True(session.Pump(() => session.Boxes.Count == 1, 20000));
                Assert.Equal(new[] { "The cell data was read." }, session.Boxes);
                Assert.Equal("20512", sticker.Lines[0]);
                Assert.Equal("5", sticker.Lines[17]);

                sticker.Text = sticker.Text.Replace("20512", "20519");
                MainFormSession.Find<SimpleButton>(screen, "buttonLoad").PerformClick();
                Assert.True(session.Pump(() => session.Boxes.Count == 2, 60000));
                Assert.Equal("The cell data was written successfully.", session.Boxes[1]);

                session.Click("dataCell");
                screen = Assert.IsType<TaurusStickerModule>(session.Module);
                MainFormSession.Find<SimpleButton>(screen, "readButton").PerformClick();
                Assert.True(session.Pump(() => session.Boxes.Count == 3, 20000));
                Assert.Equal("20519", MainFormSession.Find<MemoEdit>(screen, "cellDataData").Lines[0]);
            }
        }
    }
}
