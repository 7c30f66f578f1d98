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
                session.Connect();

                Assert.True(session.Device.IsCurrentDevice());
                Assert.IsType<TestParametersModule>(session.Module);
                Assert.Empty(session.Boxes);
            }
        }
    }
}
