namespace LARSII
{
	using System.Windows.Forms;


	/// <summary>
	/// Defines method and properties needed for a Launcher to manage a module.
	/// </summary>
	public interface ILarsModule
	{
		/// <summary>
		/// Implementations should raise this before Close returns, as documented on Close.
		/// </summary>
		event ModuleClosedNotification ModuleClosed;

		/// <summary>
		/// The implementing class should close any modal dialogs and cleanup any resources
		/// it is using.  Raise a ModuleClosed event before returning.
		/// </summary>
		void Close(ModuleCloseMethod method);

		/// <summary>
		/// Raised when the user hits the escape button on the keypad.  The implementing
		/// class should either act on it or call Close().
		/// </summary>
		void ProcessEscapeKey();

		/// <summary>
		/// Clipboard actions the launcher forwards to whichever control is active in the module.
		/// </summary>
		void ApplyCopyToActiveControl();
		void ApplyCutToActiveControl();
		void ApplyPasteToActiveControl();
	}

	/// <summary>
	/// If an implementer can close, it should implement this interface.
	/// </summary>
	public interface ISupportQueryCanCloseModule:ILarsModule
	{
		/// <summary>
		/// Should return true if the module can close or false if the module should remain open.
		/// </summary>
		bool QueryCanClose();
	}
}
