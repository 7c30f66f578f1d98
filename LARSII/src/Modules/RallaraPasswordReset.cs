namespace LARSII.Modules
{
    using PRIRONOR.DevicePackage.Devices;
    using PRIRONOR.DevicePackage.Kernel;

    /// <summary>
    /// The password reset of the Rallara family: shows what the device answered to the password
    /// query (XM1060) when it was connected, and clears the password and ID like
    /// ClearUserPassword. MainForm opens it without checking for a device, so it checks here.
    /// </summary>
    public class RallaraPasswordReset : ClearUserPassword
    {
        public RallaraPasswordReset()
        {
            this.Name = "RallaraPasswordReset";
            this.Load += (sender, e) =>
            {
                if (DeviceManager.Instance.CurrentDevice == null)
                {
                    this.ShowCannotExecuteError();
                    return;
                }
                DataItem answer = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.PasswordResetAdminCommand);
                if (answer.Data != null)
                {
                    this.labelInfo.Text += "\r\n" + answer.Data;
                }
            };
        }
    }
}
