/*
 * Provides the shared behaviour of a module control: Initialize wires the OK and Cancel buttons,
 * kernel result notifications from LarsApplication and help requests, removing each handler before
 * adding it so that repeated calls leave one subscription. Kernel results in the Error state go
 * through ShowErrorMessage to a dialog per error kind; most of these dialogs disable the module's
 * controls and then close it with Cancel. Close ends the current service, stops notifications,
 * hides the module in the parent MainForm, raises ModuleClosed and then detaches every listener.
 * Loading the control calls TranslateControls so that derived modules can set their captions.
 */
namespace LARSII.Modules
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using System.Diagnostics;
	using PRIRONOR.Lars.Core;

	public class LarsModuleBase : XtraUserControl, ILarsModule
	{
		public event ModuleClosedNotification ModuleClosed;

		protected PRIRONOR.DevicePackage.Kernel.Activity Activity { get; set; }

		protected virtual bool Started { get; set; }

		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		public SimpleButton OKButton { get; set; }

		public SimpleButton CancelButton { get; set; }

		/// <summary>
		/// Gives derived modules the designer-created timer, which belongs to the components
		/// container.
		/// </summary>
		protected System.Windows.Forms.Timer Timer
		{
			get { return this.timer1; }
		}

		public bool CanClose { get; set; }

		public LarsModuleBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Method to Initialize the module.
		/// </summary>
		public virtual bool Initialize()
		{
			// Each Initialize call resets these flags, so a reopened module starts as not started
			// and closable.
			this.Started = false;
			this.CanClose = true;

			if (this.CancelButton != null)
			{
				// Removing a handler that was never added has no effect, so this remove-then-add
				// pair keeps exactly one Click subscription however often Initialize runs.
				this.CancelButton.Click -= new EventHandler(CancelButton_Click);
				this.CancelButton.Click += new EventHandler(CancelButton_Click);
			}

			if (this.OKButton != null)
			{
				this.OKButton.Click -= new EventHandler(OKButton_Click);
				this.OKButton.Click += new EventHandler(OKButton_Click);
			}

			// Hook-up to the LarsApplication to get results posted by the kernel.
			LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
			// Close removes this subscription again; without that, a hidden module would keep
			// reacting to kernel results.
			LarsApplication.Instance.ServiceNotify += new ServiceNotification(this.OnServiceNotification);

			// Hook-up the HelpRequested event to the LARSModuleBase_HelpRequested event handler.
			this.HelpRequested -= new System.Windows.Forms.HelpEventHandler(this.LARSModuleBase_HelpRequested);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LARSModuleBase_HelpRequested);

			return true;
		}

		protected virtual void OnCancelButtonClick(object sender, EventArgs e)
		{
			this.Close(ModuleCloseMethod.Cancel);
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.OnCancelButtonClick(sender, e);
		}

		protected virtual void OnOKButtonClick(object sender, EventArgs e)
		{
			this.Close(ModuleCloseMethod.Ok);
		}

		private void OKButton_Click(object sender, EventArgs e)
		{
			this.OnOKButtonClick(sender, e);
		}

		protected virtual void ShowErrorMessage(PRIRONOR.DevicePackage.Kernel.DevicePackageError error)
		{
			switch (error)
			{
				case PRIRONOR.DevicePackage.Kernel.DevicePackageError.CommandNotExecuted:
					this.ShowCannotExecuteError();
					break;
				case PRIRONOR.DevicePackage.Kernel.DevicePackageError.CommunicationTimeout:
				// Both timeout kinds show the same message.
				case PRIRONOR.DevicePackage.Kernel.DevicePackageError.RespondTimeout:
					this.ShowTimeoutError();
					break;
				case PRIRONOR.DevicePackage.Kernel.DevicePackageError.EaromNotSet:
					this.ShowEaromNotSetError();
					break;
				// Balance load errors only show a message and leave the module open, unlike the
				// cases above.
				case PRIRONOR.DevicePackage.Kernel.DevicePackageError.BalanceUnderload:
					this.ShowBalanceUnderloadError();
					break;
				case PRIRONOR.DevicePackage.Kernel.DevicePackageError.BalanceOverload:
					this.ShowBalanceOverloadError();
					break;
				// CommandFailure shows the same message as CommandNotExecuted.
				case PRIRONOR.DevicePackage.Kernel.DevicePackageError.CommandFailure:
					this.ShowCannotExecuteError();
					break;
				default:
					this.ShowUnknownError();
					break;
			}
		}

		/// <summary>
		/// Returns true only for the Error state, after its message has been shown, and false for
		/// every other state, so an override can tell whether the base call already dealt with the
		/// result.
		/// </summary>
		protected virtual bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			switch (e.Result.State)
			{
				case PRIRONOR.DevicePackage.Kernel.ActivityEventState.Error:
					this.ShowErrorMessage(e.Result.Error);
					return true;
				default:
					return false;
			}
		}

		private bool Invoke_ServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			return this.OnServiceNotification(sender, e);
		}

		protected virtual void Reset()
		{
		}

		protected void ShowError(string error, bool autoClose)
		{
			// Disabling the direct child controls before the modal box appears stops them from
			// being used while the module waits to close.
			if (autoClose == true)
			{
				foreach (Control control in this.Controls)
				{
					control.Enabled = false;
				}
			}

			XtraMessageBox.Show(this, error, LanguageHelper.LarsII);

			// With autoClose false, the message is only shown and the module stays open and
			// enabled.
			if (autoClose == true)
			{
				this.Close(ModuleCloseMethod.Cancel);
			}
		}

		protected virtual void ShowError(string error)
		{
			this.ShowError(error, true);
		}

		protected void ShowCannotExecuteError()
		{
			foreach (Control control in this.Controls)
			{
				control.Enabled = false;
			}

			XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
			this.Close(ModuleCloseMethod.Cancel);
		}
		protected void ShowEaromNotSetError()
		{
			foreach (Control control in this.Controls)
			{
				control.Enabled = false;
			}

			XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_EAROMNOTSET"), LanguageHelper.LarsII);
			this.Close(ModuleCloseMethod.Cancel);
		}

		protected void ShowTimeoutError()
		{
			foreach (Control control in this.Controls)
			{
				control.Enabled = false;
			}

			XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_TOVERTIMEOUT"), LanguageHelper.LarsII);
			this.Close(ModuleCloseMethod.Cancel);
		}

		protected void ShowUnknownError()
		{
			foreach (Control control in this.Controls)
			{
				control.Enabled = false;
			}

			XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_ERRORUNKNOWN"), LanguageHelper.LarsII);
			this.Close(ModuleCloseMethod.Cancel);
		}

		/// <summary>
		/// Passes no owner window and does not close the module; derived modules can override it to
		/// react differently.
		/// </summary>
		protected virtual void ShowBalanceOverloadError()
		{
			XtraMessageBox.Show(LanguageHelper.GetCaption("IDP_ERROROVERLOAD"), LanguageHelper.LarsII);
		}

		protected virtual void ShowBalanceUnderloadError()
		{
			XtraMessageBox.Show(LanguageHelper.GetCaption("IDP_ERRORUNDERLOAD"), LanguageHelper.LarsII);
		}

		public virtual void Close(ModuleCloseMethod method)
		{
			// The service ends and the notification handler is removed before the module is
			// hidden, so no late kernel result reaches a module that is closing.
			LarsApplication.Instance.EndCurrentService();

			// Clean-up the module before we close it, then hide it from clients.
			LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);

			// The cast requires the hosting form to be MainForm; any other parent, or none, throws
			// here.
			MainForm form = (MainForm)this.ParentForm;
			form.HideModule();

			if (this.ModuleClosed != null)
			{
				// Listeners receive how the module was closed, either Ok or Cancel.
				this.ModuleClosed(this, new ModuleClosedEventArgs(method));

				// Now that the listeners are signaled, remove them from the delegate chain.
				if (this.ModuleClosed != null)
				{
					// Clearing every listener means that handlers added for one opening are not
					// called again the next time the module closes.
					Delegate[] delegates = this.ModuleClosed.GetInvocationList();
					foreach (Delegate targetDelegate in delegates)
					{
						this.ModuleClosed -= targetDelegate as ModuleClosedNotification;
					}
				}
			}
		}

		public void ProcessEscapeKey()
		{
			// Escape is handled in the same way as Cancel.
			this.Close(ModuleCloseMethod.Cancel);
		}

		public virtual void ApplyCopyToActiveControl()
		{
			// Only a plain TextBox that has focus is handled; if any other control is active, the
			// clipboard commands do nothing.
			TextBox textBox = this.ActiveControl as TextBox;
			if (textBox != null)
			{
				textBox.Copy();
			}
		}

		public virtual void ApplyPasteToActiveControl()
		{
			TextBox textBox = this.ActiveControl as TextBox;
			if (textBox != null)
			{
				textBox.Paste();
			}
		}

		public virtual void ApplyCutToActiveControl()
		{
			TextBox textBox = this.ActiveControl as TextBox;
			if (textBox != null)
			{
				textBox.Cut();
			}
		}

		/// <summary>
		/// In response to the HelpRequested event.
		/// </summary>
		private void LARSModuleBase_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			this.OnHelpRequested(sender, hlpevent);
		}

		/// <summary>
		/// Override OnHelpRequested as you need it.
		/// </summary>
		public virtual void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// By default, this shows the language help for the module.
			LanguageHelper.ShowLanguageHelp(this);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// LarsModuleBase
			// 
			this.Name = "LarsModuleBase";
			this.ResumeLayout(false);
			this.Load += new System.EventHandler(this.LarsModuleBase_Load);

		}

		/// <summary>
		/// This is an empty hook that derived modules override to set captions for their controls.
		/// </summary>
		protected virtual void TranslateControls()
		{
		}

		private void LarsModuleBase_Load(object sender, System.EventArgs e)
		{
			TranslateControls();
		}
	}
}
