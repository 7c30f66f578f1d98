namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using PRIRONOR.DevicePackage.Devices;
	using PRIRONOR.DevicePackage.IO;
	using PRIRONOR.Lars.Core;

	/// <summary>
	/// Terminal: sends a command line typed by the technician to the connected device and shows
	/// the replies. In spy mode (Ctrl+Q) it shows all traffic on the device link, also that of
	/// running modules. The pin button floats the terminal into its own window or docks it again.
	/// </summary>
	public class Terminal : XtraUserControl, ILarsModule, ITrace
	{
		private readonly LarsApplication application;
		private readonly MainForm mainForm;
		private ICommunicationsInterface linkInterface;
		private bool spyMode;
		private bool pinned = true;

		private PanelControl panelCommands;
		private SimpleButton buttonSend;
		private SimpleButton buttonClear;
		private SimpleButton buttonPin;
		private TextBox editCommand;
		private TextBox editOutput;

		public event ModuleClosedNotification ModuleClosed;

		public Terminal(LarsApplication application, MainForm mainForm)
		{
			this.application = application;
			this.mainForm = mainForm;
			this.InitializeComponent();
		}

		/// <summary>
		/// Shows all traffic on the device link, not only the replies to the terminal's commands.
		/// </summary>
		public bool SpyMode
		{
			get { return this.spyMode; }
			set
			{
				this.spyMode = value;
				this.ConnectToInterface();
			}
		}

		/// <summary>
		/// pinned true: the terminal is docked and the button floats it; false: the other way.
		/// </summary>
		public void SetPinButton(bool pinned)
		{
			this.pinned = pinned;
			this.buttonPin.Text = LanguageHelper.GetCaption("terminalPin", pinned ? 0 : 1);
		}

		/// <summary>
		/// Follows the device link the device manager holds now; it is replaced when the interface
		/// settings change.
		/// </summary>
		private void ConnectToInterface()
		{
			ICommunicationsInterface current = DeviceManager.Instance.Interface;
			if (this.linkInterface != current)
			{
				if (this.linkInterface != null)
				{
					this.linkInterface.StringReceived -= new StringReceivedHandler(this.Interface_StringReceived);
					this.linkInterface.RemoveTraceClient(this);
				}
				this.linkInterface = current;
				if (current != null)
				{
					current.StringReceived += new StringReceivedHandler(this.Interface_StringReceived);
				}
			}
			if (this.linkInterface != null)
			{
				this.linkInterface.RemoveTraceClient(this);
				if (this.spyMode)
				{
					this.linkInterface.AddTraceClient(this);
				}
			}
		}

		private void ButtonSend_Click(object sender, EventArgs e)
		{
			this.ConnectToInterface();
			if (this.linkInterface == null || !this.linkInterface.Connected)
			{
				XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDP_SERIALCOMMCLOSED"), LanguageHelper.LarsII);
				return;
			}
			// A module that runs owns the link; only spying on it is allowed then.
			if (this.application.Activity != null)
			{
				XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("msgCloseOpenModule"), LanguageHelper.LarsII);
				return;
			}
			string command = this.editCommand.Text;
			if (!this.spyMode)
			{
				this.AppendLine(">> " + command);
			}
			this.linkInterface.Send(command, true);
			this.editCommand.Text = string.Empty;
		}

		private void EditCommand_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				this.ButtonSend_Click(sender, e);
			}
		}

		private void ButtonClear_Click(object sender, EventArgs e)
		{
			this.editOutput.Text = string.Empty;
		}

		private void ButtonPin_Click(object sender, EventArgs e)
		{
			this.mainForm.FloatTerminal(this.pinned, false);
		}

		private void Interface_StringReceived(object sender, StringReceivedEventArgs e)
		{
			if (!this.spyMode)
			{
				this.AppendLine("<< " + e.ReceivedString);
			}
		}

		public void TraceInput(string incomingData)
		{
			this.AppendLine("<< " + incomingData);
		}

		public void TraceOutput(string outgoingData)
		{
			this.AppendLine(">> " + outgoingData);
		}

		public void TraceSettingsChanged(InterfaceParams settings)
		{
		}

		/// <summary>
		/// Replies arrive on the link's thread; the text box is written on its own.
		/// </summary>
		private void AppendLine(string text)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action<string>(this.AppendLine), text);
				return;
			}
			this.editOutput.AppendText(text.TrimEnd('\r', '\n') + Environment.NewLine);
		}

		/// <summary>
		/// The terminal is not closed like a module; it is hidden by the main window.
		/// </summary>
		public void Close(ModuleCloseMethod method)
		{
			if (this.ModuleClosed != null)
			{
				this.ModuleClosed(this, new ModuleClosedEventArgs(method));
			}
		}

		public void ProcessEscapeKey()
		{
			this.editCommand.Text = string.Empty;
		}

		public void ApplyCopyToActiveControl()
		{
			this.ActiveTextEdit().Copy();
		}

		public void ApplyCutToActiveControl()
		{
			this.ActiveTextEdit().Cut();
		}

		public void ApplyPasteToActiveControl()
		{
			this.ActiveTextEdit().Paste();
		}

		private TextBox ActiveTextEdit()
		{
			return this.editOutput.Focused ? this.editOutput : this.editCommand;
		}

		/// <summary>
		/// The link outlives the terminal: it stops sending to it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.linkInterface != null)
			{
				this.linkInterface.StringReceived -= new StringReceivedHandler(this.Interface_StringReceived);
				this.linkInterface.RemoveTraceClient(this);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelCommands = new PanelControl();
			this.buttonSend = new SimpleButton();
			this.buttonClear = new SimpleButton();
			this.buttonPin = new SimpleButton();
			this.editCommand = new TextBox();
			this.editOutput = new TextBox();
			this.panelCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCommands
			// 
			this.panelCommands.Controls.Add(this.buttonPin);
			this.panelCommands.Controls.Add(this.buttonClear);
			this.panelCommands.Controls.Add(this.buttonSend);
			this.panelCommands.Controls.Add(this.editCommand);
			this.panelCommands.Dock = DockStyle.Bottom;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Size = new Size(600, 36);
			// 
			// editCommand
			// 
			this.editCommand.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			this.editCommand.Location = new Point(6, 8);
			this.editCommand.Name = "editCommand";
			this.editCommand.Size = new Size(312, 20);
			this.editCommand.KeyDown += new KeyEventHandler(this.EditCommand_KeyDown);
			// 
			// buttonSend
			// 
			this.buttonSend.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSend.Location = new Point(324, 6);
			this.buttonSend.Name = "terminalSend";
			this.buttonSend.Size = new Size(85, 24);
			this.buttonSend.Text = "Send";
			this.buttonSend.Click += new EventHandler(this.ButtonSend_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonClear.Location = new Point(415, 6);
			this.buttonClear.Name = "terminalClear";
			this.buttonClear.Size = new Size(85, 24);
			this.buttonClear.Text = "Clear";
			this.buttonClear.Click += new EventHandler(this.ButtonClear_Click);
			// 
			// buttonPin
			// 
			this.buttonPin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonPin.Location = new Point(506, 6);
			this.buttonPin.Name = "buttonPin";
			this.buttonPin.Size = new Size(85, 24);
			this.buttonPin.Text = "Float";
			this.buttonPin.Click += new EventHandler(this.ButtonPin_Click);
			// 
			// editOutput
			// 
			this.editOutput.Dock = DockStyle.Fill;
			this.editOutput.Name = "editOutput";
			this.editOutput.Multiline = true;
			this.editOutput.ReadOnly = true;
			this.editOutput.ScrollBars = ScrollBars.Vertical;
			this.editOutput.Font = new Font(FontFamily.GenericMonospace, 9F);
			// 
			// Terminal
			// 
			this.Controls.Add(this.editOutput);
			this.Controls.Add(this.panelCommands);
			this.Name = "Terminal";
			this.Size = new Size(600, 400);
			this.panelCommands.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
