using System.Threading;
using System.Windows.Forms;
using LARSII.Tests.Dsm;
using LARSII.Tests.LarsII;
using Xunit;

namespace LARSII.Tests.LarsIIHome
{
    /// <summary>
    /// Home ▸ Connect in the main window, with the synchronization context the program's own
    /// window installs on its thread.
    /// </summary>
    [Collection("DSM agent")]
    public class MainFormConnectTests
    {
        public MainFormConnectTests(DsmAgentFixture agent)
        {
        }

        [Fact]
        public void ConnectReadsTheBalanceAndOpensItsTestParameters()
        {
            using (MainFormSession session = new MainFormSession("Lotus"))
            {
                Assert.IsType<WindowsFormsSynchronizationContext>(SynchronizationContext.Current);

                session.ConnectToTestParameters();
            }
        }
    }
}
