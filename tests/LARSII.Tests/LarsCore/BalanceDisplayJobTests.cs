/*
 * Checks that the live balance display shows the weight, unit, state and info a loopback balance
 * returns. Each case connects a device, subscribes to BalanceDisplayNotify, starts the display
 * activity and waits for the first notice. The finally block unsubscribes, ends the display and
 * closes the interface.
 */
using System.Threading;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using LARSII.Tests.DevicePackage;
using Xunit;

namespace LARSII.Tests.LarsCore
{
    public class BalanceDisplayJobTests
    {
        // A device that knows XD11 shows its display; one that answers ES shows its weight (SI).
        [Theory]
        [InlineData("XD11", "XD11 \"B\" \"3\" \"D\" \" 12.345\" \"g\" \"\" \"Net\"", "O", "Net")]
        [InlineData("SI", "S D 12.345 g", "O", "")]
        public void TheLiveDisplayShowsWhatTheBalanceReports(string command, string reply, string state, string info)
        {
            // Answers the theory's command with its reply and every other line with ES.
            using (LoopbackDevice device = new LoopbackDevice(line => line == command ? reply : "ES"))
            {
                TestBalance.Connect(device);

                BalanceDisplayData shown = null;
                ManualResetEvent updated = new ManualResetEvent(false);
                // Runs on the notifying thread, so it only stores the data and signals the waiting
                // test.
                ServiceNotification notify = (s, e) =>
                {
                    shown = e.Result.Data as BalanceDisplayData;
                    updated.Set();
                    return true;
                };
                LarsApplication.Instance.BalanceDisplayNotify += notify;
                try
                {
                    BalanceDisplayActivity display = LarsApplication.Instance.StartBalanceDisplay(new Control());
                    Assert.True(display.Execute());
                    // Waits at most 5 s for the first display update.
                    Assert.True(updated.WaitOne(5000));
                    Assert.True(display.IsRunning);
                    Assert.True(display.SuccessfullyReceivedReply);
                    Assert.Equal("12.345", shown.MainDisplay);
                    Assert.Equal("g", shown.Unit);
                    // Both replies yield state O; only the XD11 reply carries the Net info.
                    Assert.Equal(state, shown.WeightState);
                    Assert.Equal(info, shown.WeightInfo);
                }
                finally
                {
                    LarsApplication.Instance.BalanceDisplayNotify -= notify;
                    LarsApplication.Instance.EndBalanceDisplay();
                    DeviceManager.Instance.CloseInterface();
                }
            }
        }
    }
}
