using System;
using System.Collections.Generic;
using System.Linq;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// The fan diagnosis of the Test page and the Taurus standard adjustment, run through the services their screens start, in the calls
    /// the screen makes, against the simulated balance (the external adjustment runs through its
    /// screen in AdjustPageTests).
    /// </summary>
    public class AdjustmentJobsTests
    {
        [Fact]
        public void FanTestSwitchesTheAutomaticControlOffAndSetsTheChosenSpeed()
        {
            using (DeviceSession session = new DeviceSession("FireFox"))
            {
                List<string> replies = Listen();
                try
                {
                    session.Start(LarsServiceId.FireFoxFanTest).Execute();
                    Assert.True(Received(replies, "FanATSet A"));

                    // Next on the screen sends the track bar's position, in tens of per cent.
                    session.Activity.Execute(DevicePackageFunction.DevEvent, 7);
                    Assert.True(Received(replies, "FanSet A 1 70"));
                }
                finally
                {
                    DeviceManager.Instance.Interface.StringReceived -= listen;
                }
            }
        }

        /// <summary>
        /// A Taurus standard adjustment as AdjustStandard's Next starts it (Execute with the weight): the
        /// weight is kept in the Taurus data block and the adjustment key (%X21) goes out, which the balance
        /// echoes. The ribbon offers it only with a Delta80 cassette, which the simulated Taurus hasn't.
        /// </summary>
        [Fact]
        public void TaurusStandardAdjustmentSendsItsCommand()
        {
            using (DeviceSession session = new DeviceSession("Taurus"))
            {
                List<string> replies = Listen();
                try
                {
                    Activity adjustment = session.Start(LarsServiceId.StandardAdjustment);
                    adjustment.Execute();
                    Assert.True(adjustment.Execute("100"));
                    Assert.True(Received(replies, "X=21"));
                }
                finally
                {
                    DeviceManager.Instance.Interface.StringReceived -= listen;
                }
            }
        }

        private StringReceivedHandler listen;

        /// <summary>Collects the lines the balance sends from now on.</summary>
        private List<string> Listen()
        {
            List<string> replies = new List<string>();
            listen = (sender, e) => { lock (replies) replies.Add(e.ReceivedString); };
            DeviceManager.Instance.Interface.StringReceived += listen;
            return replies;
        }

        /// <summary>Waits up to 10 s for the balance to send the line.</summary>
        private static bool Received(List<string> replies, string line)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < until)
            {
                lock (replies)
                {
                    if (replies.Contains(line))
                    {
                        return true;
                    }
                }
                System.Threading.Thread.Sleep(50);
            }
            return false;
        }
    }
}
