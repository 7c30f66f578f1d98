using LARSII.Properties;
using Xunit;

namespace LARSII.Tests.LarsII
{
    public class SettingsTests
    {
        [Fact]
        public void SavedValueIsReadBackAndUnchangedOnesKeepTheirDefaults()
        {
            Settings settings = new Settings();
            settings.Reload();
            int baudRate = settings.Comm_BaudRate;
            settings.Comm_BaudRate = baudRate == 19200 ? 9600 : 19200;
            settings.Save();

            Settings reloaded = new Settings();
            reloaded.Reload();
            Assert.Equal(settings.Comm_BaudRate, reloaded.Comm_BaudRate);
            Assert.Equal("127.0.0.1", reloaded.Ethernet_IpAddress);

            reloaded.Comm_BaudRate = baudRate;
            reloaded.Save();
        }
    }
}
