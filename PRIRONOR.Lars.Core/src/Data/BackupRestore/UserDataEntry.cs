/*
 * A plain holder that pairs a balance command ID with its command string and a repeat count. The
 * constructor sets all three, and no member checks their values.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data.BackupRestore
{
    public class UserDataEntry
    {
        public CommandID BalanceCommand { get; set; }
        public string CommandString { get; set; }
        public int Repeat { get; set; }

        public UserDataEntry(CommandID commandID, string commandString, int repeat)
        {
            this.BalanceCommand = commandID;
            this.CommandString = commandString;
            this.Repeat = repeat;
        }

    }
}
