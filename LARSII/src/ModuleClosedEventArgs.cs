namespace LARSII
{
	using System;

	/// <summary>
	/// Arguments of the ModuleClosed event: how the module was closed.
	/// </summary>
	public class ModuleClosedEventArgs : EventArgs
	{
		private ModuleCloseMethod method;

		public ModuleClosedEventArgs(ModuleCloseMethod method)
		{
			this.method = method;
		}

		public ModuleCloseMethod Method
		{
			get { return this.method; }
		}
	}

	/// <summary>
	/// Window messages that MainForm.ProcessCmdKey looks at.
	/// </summary>
	public enum ProcessCmdKeyLimits
	{
		WM_KEYDOWN = 0x0100
	}
}
