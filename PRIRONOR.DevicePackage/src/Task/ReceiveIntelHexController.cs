using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Reads an EAROM dump from the device: sends the read command and feeds each Intel-HEX
    /// record that comes back into IntelHexBuffer. Each data record reports Busy; the end record
    /// reports Done with ResponseStatus.Success as Data, a bad record or a refused command Error.
    /// </summary>
    public class ReceiveIntelHexController : Activity
    {
        public IntelHexBuffer IntelHexBuffer { get; set; }

        public override bool Execute(params object[] args)
        {
            if (!Result.Initialized)
            {
                Result.Initialized = true;
                DeviceContext.Interface.StringReceived += OnStringReceived;
                DeviceContext.SendQuickCommand(CommandID.GetEarom, null);
            }
            return true;
        }

        public override void End()
        {
            if (DeviceContext != null && DeviceContext.Interface != null)
            {
                DeviceContext.Interface.StringReceived -= OnStringReceived;
            }
            base.End();
        }

        private void OnStringReceived(object sender, StringReceivedEventArgs e)
        {
            string line = e.ReceivedString;
            if (line.StartsWith("ES") || line.StartsWith("EL"))
            {
                Finish(ActivityEventState.Error, line.StartsWith("ES") ? ResponseStatus.SyntaxError : ResponseStatus.LogicalError);
                return;
            }
            if (line.IndexOf(':') < 0)
            {
                return;
            }
            long record = IntelHexBuffer.SetIHexLine(line);
            if (record >= 0)
            {
                Update(ActivityEventState.Busy);
            }
            else if (record == -1)
            {
                Finish(ActivityEventState.Done, ResponseStatus.Success);
            }
            else
            {
                Result.Error = DevicePackageError.Err_Earom_Checksum;
                Finish(ActivityEventState.Error, ResponseStatus.Unknown);
            }
        }

        private void Finish(ActivityEventState state, ResponseStatus status)
        {
            DeviceContext.Interface.StringReceived -= OnStringReceived;
            Result.Data = status;
            Update(state);
        }
    }
}
