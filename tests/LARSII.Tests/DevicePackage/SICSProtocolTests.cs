/*
 * Tests how SICS-family protocols build command strings and classify and split device replies. The
 * Reply helper builds a fresh SICSProtocol, calls Initialize before CreateCommand, and passes the
 * command with the reply text to ProcessResponse. Other tests do the same for the Lotus and Taurus
 * protocols, which load their own command tables. The Generic protocol is reached through its
 * Instance and used without calling Initialize. The checks cover weight, overload, quoted-text and
 * error replies, including bare two-letter errors and an empty reply.
 */
using System;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.Kernel;
using Xunit;

namespace LARSII.Tests.DevicePackage
{
    public class SICSProtocolTests
    {
        private static CommandResult Reply(CommandID id, string response)
        {
            SICSProtocol protocol = new SICSProtocol();
            protocol.Initialize();
            return protocol.ProcessResponse(protocol.CreateCommand(id), response);
        }

        [Fact]
        public void WeightReplyIsSplitByTheFormatAndPaddedWithAbsentFields()
        {
            CommandResult stable = Reply(CommandID.SendStableWeight, "S S      100.00 g");
            Assert.Equal(ResponseStatus.Stable, stable.Status);
            // Runs of spaces between fields collapse, so "S S      100.00 g" gives exactly four
            // items.
            Assert.Equal(new[] { "S", "S", "100.00", "g" }, stable.Items.ConvertAll(i => i.Item));

            // "S +" has only two fields; the weight and unit positions are still filled, with
            // items marked Absent.
            CommandResult overload = Reply(CommandID.SendStableWeight, "S +");
            Assert.Equal(ResponseStatus.Overload, overload.Status);
            Assert.Equal(DataItemState.Absent, overload.Items[2].Status);
        }

        [Fact]
        public void QuotedFieldStaysOneItemAndErrorNumberIsRead()
        {
            CommandResult ok = Reply(CommandID.InquireDeviceData, "I2 A \"Balance 220 g\"");
            Assert.Equal(ResponseStatus.Success, ok.Status);
            // The quotes stay in the item, and the spaces inside them do not split it.
            Assert.Equal("\"Balance 220 g\"", ok.Items[2].Item);

            CommandResult error = Reply(CommandID.InquireDeviceData, "I2 E 7");
            Assert.Equal(ResponseStatus.CustomError, error.Status);
            // The digits after "E" become CustomError, here 7.
            Assert.Equal(7, error.CustomError);
        }

        [Fact]
        public void ErrorReplyWithoutANumberIsMarkedMinusOne()
        {
            CommandResult error = Reply(CommandID.InquireDeviceData, "I2 E");
            Assert.Equal(ResponseStatus.CustomError, error.Status);
            Assert.Equal(-1, error.CustomError);
        }

        [Fact]
        public void CommandStringTakesTheArgumentsInOrderAndRefusesAWrongType()
        {
            // The Lotus table is loaded over the shared SICS one.
            SICSProtocol protocol = new PRIRONOR.DevicePackage.Devices.Lotus.LotusProtocol();
            protocol.Initialize();

            Assert.Equal("S", protocol.GetCommandString(CommandID.SendStableWeight, null));
            // Arguments fill the command in order: 2 stays bare and "Lab" is quoted, giving XM1014
            // 2 "Lab".
            Assert.Equal("XM1014 2 \"Lab\"", protocol.GetCommandString(CommandID.SetServiceProviderAddress, new CommandArgs(2, "Lab")));
            // SetWeighingMode given a long is refused with ArgumentException instead of being
            // formatted.
            Assert.Throws<ArgumentException>(() => protocol.GetCommandString(CommandID.SetWeighingMode, new CommandArgs(2L)));
        }

        [Fact]
        public void BareErrorReplyIsClassifiedAsAWhole()
        {
            // "ES" and "EL" carry no command echo, so the whole reply is taken as the error code.
            Assert.Equal(ResponseStatus.SyntaxError, Reply(CommandID.SendStableWeight, "ES").Status);
            Assert.Equal(ResponseStatus.LogicalError, Reply(CommandID.SendStableWeight, "EL").Status);
        }

        [Fact]
        public void EmptyTaurusWeightReplyGivesNoStatusAndNoItems()
        {
            PRIRONOR.DevicePackage.Devices.Taurus.TaurusProtocol protocol = new PRIRONOR.DevicePackage.Devices.Taurus.TaurusProtocol();
            protocol.Initialize();
            // An empty Taurus reply is read as more responses to come, not as an error, and yields
            // no items.
            CommandResult blank = protocol.ProcessResponse(protocol.CreateCommand(CommandID.SendStableWeight), "");
            Assert.Equal(ResponseStatus.MoreResponsesPending, blank.Status);
            Assert.Empty(blank.Items);
        }

        [Fact]
        public void ShortSignalBlockReplyIsClassifiedAsAWhole()
        {
            SICSProtocol protocol = new PRIRONOR.DevicePackage.Devices.Lotus.LotusProtocol();
            protocol.Initialize();
            Command command = protocol.CreateCommand(CommandID.GetInfoFromSignalProcessingBlock);
            // The two-letter "EL" is shorter than this command's normal reply, yet is still read
            // as a logical error.
            Assert.Equal(ResponseStatus.LogicalError, protocol.ProcessResponse(command, "EL").Status);
        }

        [Fact]
        public void GenericZeroAndTareRepliesGiveTheirStatus()
        {
            var protocol = PRIRONOR.DevicePackage.Devices.Generic.GenericProtocol.Instance;
            Assert.Equal(ResponseStatus.Success, protocol.ProcessResponse(protocol.CreateCommand(CommandID.Zero), "Z A").Status);
            Assert.Equal(ResponseStatus.Stable, protocol.ProcessResponse(protocol.CreateCommand(CommandID.Tare), "T S 100.00 g").Status);
        }
    }
}
