/*
 * Initializes each device protocol from its embedded tables and checks, on the Lotus protocol, how
 * commands are formatted, which command a locked one needs first, and how a reply is parsed.
 */
using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Devices.FireFox;
using PRIRONOR.DevicePackage.Devices.Lotus;
using PRIRONOR.DevicePackage.Devices.Taurus;
using PRIRONOR.DevicePackage.Devices.Vulkan;
using PRIRONOR.DevicePackage.Kernel;
using Xunit;

namespace LARSII.Tests.SimDevice
{
    public class ProtocolTableTests
    {
        [Fact]
        public void EmbeddedTablesBuildCommandsAndParseReplies()
        {
            // Each protocol loads its embedded tables on top of its base's; a missing resource or an
            // ID that CommandID lacks throws here.
            new SICSProtocol().Initialize();
            new FireFoxProtocol().Initialize();
            new VulkanProtocol().Initialize();
            new TaurusProtocol().Initialize();
            // Only Lotus is exercised beyond Initialize.
            var lotus = new LotusProtocol();
            lotus.Initialize();

            Assert.Equal("I14 4", lotus.GetCommandString(CommandID.InquireDeviceInfo, new CommandArgs(4)));
            // The date is written after the command word as day, month and year, without leading
            // zeros.
            Assert.Equal("XM1001 1 6 2025", lotus.GetCommandString(CommandID.SetLastServiceDate, new CommandArgs(new DateTime(2025, 6, 1))));
            // Reading the last service date requires UnlockXMCommands to be sent first.
            Assert.Equal(CommandID.UnlockXMCommands, lotus.GetPrerequisiteCommand(CommandID.GetLastServiceDate));

            CommandResult result = lotus.ProcessResponse(lotus.CreateCommand(CommandID.GetLastServiceDate), "XM1001 A 1 6 2025");
            Assert.Equal(ResponseStatus.Success, result.Status);
            // Index 4 holds the year, so the parsed items count the command word and the "A"
            // before the day and the month.
            Assert.Equal("2025", result.Items[4].Item);
        }
    }
}
