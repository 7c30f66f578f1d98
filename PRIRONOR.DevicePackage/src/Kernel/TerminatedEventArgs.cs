using System;

namespace PRIRONOR.DevicePackage.Kernel
{
	/// <summary>
	/// Event arguments carrying the result of a terminated activity.
	/// </summary>
	public class TerminatedEventArgs : EventArgs
	{
		#region Members

		/// <summary>
		/// Holds the result of the ended activity; it cannot be changed after construction.
		/// </summary>
		private ActivityResult result;

		#endregion Members


		#region Properties

		public ActivityResult Result
		{
			get { return result; }
		}

		#endregion Properties


		#region Methods

		public TerminatedEventArgs(ActivityResult value)
		{
			result = value;
		}

		#endregion Methods
	}
}
