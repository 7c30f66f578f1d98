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
    /// The fan diagnosis of the Test page, run through the service its screen starts, in the calls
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
                List<string> replies = new List<string>();
                StringReceivedHandler listen = (sender, e) => { lock (replies) replies.Add(e.ReceivedString); };
                DeviceManager.Instance.Interface.StringReceived += listen;
                try
                {
                    Func<string, bool> received = line =>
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
                    };
                    session.Start(LarsServiceId.FireFoxFanTest).Execute();
                    Assert.True(received("FanATSet A"));

                    // Next on the screen sends the track bar's position, in tens of per cent.
                    session.Activity.Execute(DevicePackageFunction.DevEvent, 7);
                    Assert.True(received("FanSet A 1 70"));
                }
                finally
                {
                    DeviceManager.Instance.Interface.StringReceived -= listen;
                }
            }
        }
    }
}
