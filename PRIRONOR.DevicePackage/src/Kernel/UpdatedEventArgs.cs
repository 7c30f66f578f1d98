using System;

namespace PRIRONOR.DevicePackage.Kernel
{
	/// <summary>
	/// Event arguments carrying the current result of an updated activity.
	/// </summary>
	public class UpdatedEventArgs : EventArgs
	{
		#region Members

		/// <summary>
		/// The result of the updated activity, set once by the constructor.
		/// </summary>
		private ActivityResult result;

		#endregion Members


		#region Properties

		public ActivityResult Result
		{
			get { return result; }
		}

		/// <summary>
		/// Lets a handler mark the update as handled; this class does not read it.
		/// </summary>
		public bool Handled { get; set; }

		#endregion Properties


		#region Methods

		public UpdatedEventArgs(ActivityResult value)
		{
			result = value;
		}

		#endregion Methods
	}
}
