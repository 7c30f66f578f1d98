using System;

namespace PRIRONOR.DevicePackage.Task
{
    /// <summary>
    /// Answer to the challenge of a device's XM1070 service session. How the answer is computed
    /// is not part of this code, so no reply code is given and the device is treated as one
    /// without that session.
    /// </summary>
    public class AuthenticationToken
    {
        public string ReplyCode { get { return String.Empty; } }

        public AuthenticationToken(string challenge)
        {
        }
    }
}
