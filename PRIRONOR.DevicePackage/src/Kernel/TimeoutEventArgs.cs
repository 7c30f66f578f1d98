using System;

namespace PRIRONOR.DevicePackage.Kernel
{
	/// <summary>
	/// Event arguments of an elapsed timeout.
	/// </summary>
	public class TimeoutEventArgs : EventArgs
	{
		/// <summary>
		/// Carries no data; handlers only need to know the timeout elapsed.
		/// </summary>
		public TimeoutEventArgs()
		{
		}
	}
}
