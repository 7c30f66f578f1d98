using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.Lars.Core;
using LARSII.Tests.DevicePackage;
using Xunit;

namespace LARSII.Tests.LarsCore
{
    /// <summary>
    /// Joins a LoopbackDevice to LarsApplication as the program does after identifying a SICS balance.
    /// </summary>
    internal static class TestBalance
    {
        /// <summary>
        /// Answers as a balance during a test run: each S or SU takes the next reading, the
        /// display unit, level, temperature and door commands get a plain reply, the rest ES.
        /// </summary>
        public static Func<string, string> Answering(string[] readings)
        {
            int next = 0;
            return line =>
            {
                switch (line)
                {
                    case "S":
                    case "SU": return line + " S " + readings[next++] + " g";
                    case "SIU": return "S S 0.000 g";
                    case "I07":
                    case "I28": return line + " A 0";
                    case "D": return "D A 22.5";
                    default: return line.StartsWith("ASDR") ? "ASDR A 0" : "ES";
                }
            };
        }

        public static void Connect(LoopbackDevice device)
        {
            SerialInterfaceParams p = new SerialInterfaceParams();
            p.SerialInterfaceMode = SerialInterfaceMode.EthernetPort;
            p.EthernetIPAddress = "127.0.0.1";
            p.EthernetPort = device.Port;
            DeviceManager.Instance.InitInterface(p);
            Assert.True(DeviceManager.Instance.Interface.OpenConnection());
            LarsApplication.Instance.InitDevice(Platforms.SICSBalance);
        }
    }
}
