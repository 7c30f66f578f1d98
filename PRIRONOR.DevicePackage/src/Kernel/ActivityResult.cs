/*
 * Carries an activity's outcome: its state, an error with an optional numeric custom code and
 * argument list, data and user data. Every constructor sets Error to Err_None unless one is
 * passed, and Initialized starts false.
 */
using System.Collections.Generic;

namespace PRIRONOR.DevicePackage.Kernel
{
	public class ActivityResult
	{
		public DevicePackageError Error
		{
			get;
			set;
		}

		public int CustomError
		{
			get;
			set;
		}

		public ActivityEventState State
		{
			get;
			set;
		}

		public bool Success
		{
			get;
			set;
		}

		public bool Initialized
		{
			get;
			set;
		}

		public object Data
		{
			get;
			set;
		}

		public object UserData
		{
			get;
			set;
		}

		public List<object> CustomErrorArgs
		{
			get;
			internal set;
		}

		public ActivityResult(ActivityEventState state, object data, DevicePackageError error)
		{
			this.Error = error;
			this.State = state;
			this.Data = data;
		}

		public ActivityResult(ActivityEventState state, object data)
		{
			this.Error = DevicePackageError.Err_None;
			this.State = state;
			this.Data = data;
		}

		public ActivityResult(ActivityEventState state)
		{
			this.State = state;
			this.Error = DevicePackageError.Err_None;
			this.Data = null;
		}

		public ActivityResult()
		{
			this.State = ActivityEventState.None;
			this.Error = DevicePackageError.Err_None;
			this.Data = null;
		}

		/// <summary>
		/// Replaces any earlier arguments with args in their order. The list is created on first
		/// use, so CustomErrorArgs stays null until this is called.
		/// </summary>
		public void SetCustomErrorArgs(params object[] args)
		{
			if (CustomErrorArgs == null)
			{
				CustomErrorArgs = new List<object>();
			}

			CustomErrorArgs.Clear();

			foreach (object item in args)
			{
				CustomErrorArgs.Add(item);
			}
		}
	}
}
