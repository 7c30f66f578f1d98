using System;
using System.Collections.Generic;
using System.Linq;
using LARSII.Tests.LarsIIHome;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Adjustment;
using Xunit;

namespace LARSII.Tests.LarsIIAdjustTest
{
    /// <summary>
    /// The external sensitivity adjustment of the Adjust page and the fan diagnosis of the Test
    /// page, run through the services their screens start, in the calls the screens make, against
    /// the simulated balance.
    /// </summary>
    public class AdjustmentJobsTests
    {
        [Fact]
        public void ExternalAdjustmentEndsOnTheDevicesEndReply()
        {
            using (DeviceSession session = new DeviceSession("Lotus"))
            {
                DeviceManager.Instance.ServiceModeStatus = true;
                // Connect reads the balance's data, its adjustment loads among them.
                session.RunWithMessageLoop(() => session.Start(LarsServiceId.GetData).Execute(), ActivityEventState.Done);
                UpdatedEventArgs start = session.Run(() => session.Start(LarsServiceId.ExternalAdjustment).Execute(), ActivityEventState.Pending);
                // The balance's external adjustment weight (the largest of its adjustment loads) is proposed.
                Assert.Equal(100, ((Rainbow2Result)start.Result.Data).AdjustmentWeight);

                // Next on the screen starts the adjustment with the weight entered.
                UpdatedEventArgs end = session.Run(() => session.Activity.Execute("100"), ActivityEventState.Complete);

                Rainbow2Result result = (Rainbow2Result)end.Result.Data;
                Assert.Equal(AdjustmentTypes.External, result.AdjustmentType);
                Assert.Equal((int)AdjustmentStates.AdjustmentSucceeded, result.State);
                Assert.Equal(100, result.AdjustmentWeight);
                Assert.Equal("22.50 °C", result.EndTemperature);
            }
        }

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
