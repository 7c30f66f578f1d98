/*
 * Presents a DevExpress settings control that edits the serial-port and Ethernet connection
 * settings and stores them in the application settings. On load it fills the serial combos with
 * port names, enum values and fixed number lists, then selects values from the settings. Choosing
 * a parameter set switches the shared InterfaceParamsManager, copies the preset into the settings
 * and editors, and enables or locks the editors. Each visibility change reloads the settings and
 * rebuilds the port list, which discards unsaved edits. OK stops a running balance display, writes
 * every editor back, saves and closes; Cancel and Escape only close, and closing hides the control
 * through MainForm and raises ModuleClosed.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.IO.Ports;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Devices;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Kernel;

using PRIRONOR.Lars.Core;

using DevExpress.XtraEditors;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

using LARSII.Properties;

namespace LARSII.Modules
{
	/// <summary>
	/// Summary description for DeviceInterface.
	/// </summary>
	public class DeviceInterface : DevExpress.XtraEditors.XtraUserControl, ILarsModule
	{
        /// <summary>
        /// Owned by this control and shared by every handler. Load, ParamsSet_SelectedIndexChanged
        /// and OKButton_Click write to it in memory, but only the Save call in OKButton_Click
        /// persists it, and Reload in DeviceInterface_VisibleChanged throws away anything unsaved.
        /// </summary>
        private LARSII.Properties.Settings settings = new LARSII.Properties.Settings();

        /// <summary>
        /// Backing field for HelpReference; null until a caller sets it.
        /// </summary>
        private string helpFilePage = null;

        /// <summary>
        /// Checked in Dispose; disposed only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer controls, all created in InitializeComponent, so they are non-null once the
        /// constructor returns.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraTab.XtraTabControl tcDeviceInterface;
        private DevExpress.XtraTab.XtraTabPage tpComPort;
        private DevExpress.XtraTab.XtraTabPage tpEthernet;
        private DevExpress.XtraEditors.GroupControl mDIPortSettings;
        private DevExpress.XtraEditors.CheckEdit checkDTR;
        private DevExpress.XtraEditors.ComboBoxEdit cbHardwareHandshake;
        private DevExpress.XtraEditors.LabelControl mDIHardHandshake;
        private DevExpress.XtraEditors.ComboBoxEdit cbHandshake;
        private DevExpress.XtraEditors.LabelControl mDIHandshake;
        private DevExpress.XtraEditors.ComboBoxEdit cbStopBits;
        private DevExpress.XtraEditors.LabelControl mDIStopBits;
        private DevExpress.XtraEditors.ComboBoxEdit cbParity;
        private DevExpress.XtraEditors.LabelControl mDIParity;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataBits;
        private DevExpress.XtraEditors.LabelControl mDINumBits;
        private DevExpress.XtraEditors.ComboBoxEdit cbBaudRate;
        private DevExpress.XtraEditors.LabelControl mDIBaudRate;
        private DevExpress.XtraEditors.ComboBoxEdit cbParamSet;
        private DevExpress.XtraEditors.LabelControl mDIParameterSet;
        private DevExpress.XtraEditors.ComboBoxEdit cbCOMPort;
        private DevExpress.XtraEditors.LabelControl mDIComPort;
        private DevExpress.XtraEditors.TextEdit textEditPort;
        private DevExpress.XtraEditors.TextEdit textEditIpAddress;
        private DevExpress.XtraEditors.LabelControl mESPort;
        private DevExpress.XtraEditors.LabelControl mESIpAddress;

        /// <summary>
        /// Stored and returned as given; nothing in this control reads it.
        /// </summary>
        public string HelpReference
        {
            get { return helpFilePage; }
            set { helpFilePage = value; }
        }

		/// <summary>
		/// The arguments are not read. The three visibility settings match what
		/// CbCOMPort_SelectedIndexChanged applies.
		/// </summary>
		public DeviceInterface(params object[] args)
		{
			InitializeComponent();

			mDIParameterSet.Visible = true;
			cbParamSet.Visible = true;
			mDIPortSettings.Visible = true;
		}

        /// <summary>
        /// Sorts the caller's array in place and returns nothing; DeviceInterface_VisibleChanged
        /// relies on that reordering.
        /// </summary>
        private void SortComPorts(string[] rgstrPorts)
        {
            // Orders names numerically by the part after the first three characters. For "COM3"
            // and "COM12", 3 is compared with 12. If parsing fails, that side counts as
            // 0, so names without a number sort ahead of numbered ones.
            Array.Sort(rgstrPorts, delegate(string strA, string strB)
            {
                int nA = 0;
                int nB = 0;

                try
                {
                    if (strA.Length > 3) int.TryParse(strA.Substring(3), out nA);
                    if (strB.Length > 3) int.TryParse(strB.Substring(3), out nB);
                }
                catch (Exception)
                {
                }

                // Names with the same number, or two names that both fall back to 0, compare
                // equal, and Array.Sort is not stable, so their relative order is not fixed.
                return nA.CompareTo(nB);
            });
        }

		/// <summary>
		/// open_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeviceInterface_Load(object sender, EventArgs e)
		{
			// com port,parity, stop bits, baud rate, data bits

            var portNames = SerialPort.GetPortNames();

            // Orders ports by the number after the first three characters, so "COM9" comes before
            // "COM10", where a plain string sort would put "COM10" first. A name that is too short
            // or has no number there falls back to 0 for that side and sorts first.
            Array.Sort(portNames, delegate(string strA, string strB)
               {
                   int nA = 0;
                   int nB = 0;

                   try
                   {

                       if (strA.Length > 3) int.TryParse(strA.Substring(3), out nA);
                       if (strB.Length > 3) int.TryParse(strB.Substring(3), out nB);
                   }
                   catch (Exception)
                   {
                   }

                   return nA.CompareTo(nB);
               }
            );

            foreach (var spn in portNames)
            {
                // Fills the port combo with the sorted names, so the item order is the numeric
                // order.
                cbCOMPort.Properties.Items.Add(spn);
            }

			// port parity
			foreach (System.IO.Ports.Parity p in Enum.GetValues(typeof(System.IO.Ports.Parity)))
			{
				// Items are stored as Parity values rather than text, because OKButton_Click
				// unboxes SelectedItem straight back to Parity.
				cbParity.Properties.Items.Add(p);
			}

			//stop bits port
			cbStopBits.Properties.Items.Add(StopBits.One);
			// Only these two values are offered, so a saved or preset stop-bits value other than
			// One or Two matches no item.
			cbStopBits.Properties.Items.Add(StopBits.Two);

			// handshake port
			foreach (System.IO.Ports.Handshake p in Enum.GetValues(typeof(System.IO.Ports.Handshake)))
			{
				cbHandshake.Properties.Items.Add(p);
			}

			// baud rate port
			int[] rgnBR = new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
			foreach (int nBaud in rgnBR)
			{
				// Items are boxed ints, which OKButton_Click unboxes back to int.
				cbBaudRate.Properties.Items.Add(nBaud);
			}

			// databits port
			int[] rgnNO = new int[] { 7, 8 };
			foreach (int nNO in rgnNO)
			{
				cbDataBits.Properties.Items.Add(nNO);
			}

			// Focus starts on the port combo.
			ActiveControl = cbCOMPort;

            if (settings.Comm_ParamSet == InterfaceParamsMode.ModernTimesRS232)
            {
                // This branch requires the device manager's interface to be a SerialInterface; the
                // as cast gives null for any other type.
                SerialInterface ipi = DeviceManager.Instance.Interface as SerialInterface;

                // Copies the live interface parameters into the in-memory settings, so the
                // selections below show what is in use now and not what was last saved.
                settings.Comm_BaudRate = ipi.SerialParams.BaudRate;
                settings.Comm_Parity = ipi.SerialParams.Parity;
                settings.Comm_StopBits = ipi.SerialParams.StopBits;
                settings.Comm_DataBits = ipi.SerialParams.DataBits;
                settings.Comm_Handshake = ipi.SerialParams.HandShake;
                settings.Comm_DTR = ipi.SerialParams.DtrEnable;
            }

			// Each selection is taken from the settings, so the combo items must hold values of
			// the same type as the setting, for example an int for baud rate.
			cbCOMPort.SelectedItem		  = settings.Comm_Port;
			cbParity.SelectedItem		  = settings.Comm_Parity;
			cbStopBits.SelectedItem		  = settings.Comm_StopBits;
			cbHandshake.SelectedItem	  = settings.Comm_Handshake;
			cbBaudRate.SelectedItem		  = settings.Comm_BaudRate;
			cbDataBits.SelectedItem		  = settings.Comm_DataBits;
			// The item order in cbParamSet must match the numeric values of InterfaceParamsMode,
			// because the index is cast straight to the enum. Setting it raises
			// ParamsSet_SelectedIndexChanged, which overwrites the fields set above with the
			// preset's values for every mode except ModernTimesRS232.
			cbParamSet.SelectedIndex      = (int)(settings.Comm_ParamSet);
            // Indexes 0..2 of this combo line up with HardwareHandshakeMode values, and
            // OKButton_Click maps them back explicitly.
            cbHardwareHandshake.SelectedIndex = (int)(settings.Comm_HardwareHS);
			// DTR is set after the parameter-set change, so a preset's DTR value applied in
			// ParamsSet_SelectedIndexChanged is overwritten here by the settings value.
			checkDTR.Checked			  = settings.Comm_DTR;

	          // Fills the Ethernet tab from the settings, or with defaults when no address is
	          // saved.
	          InitEthernetPage();
		}

		/// <summary>
		/// OKButton_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OKButton_Click(object sender, EventArgs e)
		{
            // The balance display may be absent, so it is stopped only when it exists and is
            // running.
            if (LarsApplication.Instance.BalanceDisplay != null)
            {
                if (LarsApplication.Instance.BalanceDisplay.IsRunning)
                {
                    // The display is stopped before any settings are written or saved.
                    LarsApplication.Instance.BalanceDisplay.Execute(DevicePackageFunction.StopDisplay);
                    // Nothing ever signals this event, so WaitOne always runs the full 100 ms and
                    // acts as a fixed pause after StopDisplay.
                    AutoResetEvent are = new AutoResetEvent(false);
                    are.WaitOne(100, false);
                }
            }

			int tcp_port   		   = 0;
            // The combo index is cast directly to the mode; with no selection this gives the value
            // -1.
            settings.Comm_ParamSet = (InterfaceParamsMode)(cbParamSet.SelectedIndex);

			// These unboxing casts need every combo to hold a selection. A null item throws here,
			// while the COM port cast accepts null.
			settings.Comm_BaudRate   = (int)(cbBaudRate.SelectedItem);
			settings.Comm_DataBits   = (int)(cbDataBits.SelectedItem);
			settings.Comm_Port       = (string)(cbCOMPort.SelectedItem);
			settings.Comm_Handshake  = (Handshake)(cbHandshake.SelectedItem);
			settings.Comm_Parity     = (Parity)(cbParity.SelectedItem);
			settings.Comm_DTR        = checkDTR.Checked;
			settings.Comm_StopBits   = (StopBits)(cbStopBits.SelectedItem);
            // Any other index, such as -1 when nothing is selected, leaves the saved hardware
            // handshake unchanged.
            switch (cbHardwareHandshake.SelectedIndex)
            {
                case 0: settings.Comm_HardwareHS = HardwareHandshakeMode.None; break;
                case 1: settings.Comm_HardwareHS = HardwareHandshakeMode.RTS_CTS; break;
                case 2: settings.Comm_HardwareHS = HardwareHandshakeMode.DTR_DSR; break;
            }
			// The address text is stored as typed, without parsing.
			settings.Ethernet_IpAddress  = textEditIpAddress.Text;
			tcp_port                     = 0;
			// Text that is not a valid int, such as "abc" or "99999999999", gives 0. Writing the
			// value back shows the user what was actually saved.
			int.TryParse(textEditPort.Text, out tcp_port);
			textEditPort.Text            = tcp_port.ToString();
			settings.Ethernet_Port       = tcp_port;

			// This is the only place in this control that persists the settings.
			settings.Save();
			// Closes only after a successful save; an exception in the casts above skips both.
			Close(ModuleCloseMethod.Ok);
		}

		/// <summary>
		/// CancelButton_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CancelButton_Click(object sender, EventArgs e)
		{
			// Nothing is saved. Settings values changed in memory by
			// ParamsSet_SelectedIndexChanged stay until DeviceInterface_VisibleChanged reloads
			// them.
			Close(ModuleCloseMethod.Cancel);
		}

		/// <summary>
		/// Called when the module is being closed.
		/// </summary>
		public event ModuleClosedNotification ModuleClosed;

		/// <summary>
		/// Close
		/// </summary>
		/// <param name="method"></param>
		public void Close(ModuleCloseMethod method)
		{
            ((MainForm)ParentForm).HideDeviceInterface();

			// The cast to MainForm above needs ParentForm to be that type. Subscribers are
			// notified only after the control has been hidden.
			if (ModuleClosed != null)
			{
				ModuleClosed(this, new ModuleClosedEventArgs(method));
			}
		}

		/// <summary>
		/// Apply-ESC
		/// </summary>
		public void ProcessEscapeKey()
		{
			// Escape is handled exactly like Cancel.
			Close(ModuleCloseMethod.Cancel);
		}

		/// <summary>
		/// Copy
		/// </summary>
		public virtual void ApplyCopyToActiveControl()
		{
			// Acts only when the focused control is a TextBox and does nothing otherwise. The same
			// check applies to paste and cut.
			TextBox tb = ActiveControl as TextBox;

			if (tb != null)
			{
				tb.Copy();
			}
		}

		/// <summary>
		/// Apply-Paste
		/// </summary>
		public virtual void ApplyPasteToActiveControl()
		{
			TextBox tb = ActiveControl as TextBox;

			if (tb != null)
			{
				tb.Paste();
			}
		}

		/// <summary>
		/// Cut
		/// </summary>
		public virtual void ApplyCutToActiveControl()
		{
			TextBox tb = ActiveControl as TextBox;

			if (tb != null)
			{
				tb.Cut();
			}
		}

        /// <summary>
        /// Runs on user selection and also when Load and DeviceInterface_VisibleChanged set
        /// SelectedIndex from the settings. That means each showing reapplies the preset values and
        /// the enabled state.
        /// </summary>
        private void ParamsSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shared InterfaceParamsManager switches as soon as the selection changes, before
            // and regardless of OK or Cancel.
            InterfaceParamsManager.Instance.ActiveParams = PRIRONOR.DevicePackage.IO.InterfaceParamsManager.Instance.GetParamsSet((InterfaceParamsMode)(cbParamSet.SelectedIndex));
			// The settings take the new mode at once, in memory, before OK is pressed.
			settings.Comm_ParamSet = (InterfaceParamsMode)cbParamSet.SelectedIndex;

            // ModernTimesRS232 keeps the values already shown, which DeviceInterface_Load copied
            // from the live serial interface. Every other mode replaces them with the preset's
            // values.
            if (settings.Comm_ParamSet != InterfaceParamsMode.ModernTimesRS232)
            {
                // Copies the preset values into the in-memory settings so that the combo
                // selections below and a later OK use them.
                settings.Comm_BaudRate = InterfaceParamsManager.Instance.ActiveParams.BaudRate;
                settings.Comm_DataBits = InterfaceParamsManager.Instance.ActiveParams.DataBits;
                settings.Comm_Handshake = InterfaceParamsManager.Instance.ActiveParams.HandShake;
                settings.Comm_Parity = InterfaceParamsManager.Instance.ActiveParams.Parity;
                settings.Comm_DTR = InterfaceParamsManager.Instance.ActiveParams.DtrEnable;
                settings.Comm_StopBits = InterfaceParamsManager.Instance.ActiveParams.StopBits;
                // The preset takes the port name from the settings, not from the currently
                // selected combo item.
                InterfaceParamsManager.Instance.ActiveParams.PortName = settings.Comm_Port;

                cbParity.SelectedItem = settings.Comm_Parity;
                cbStopBits.SelectedItem = settings.Comm_StopBits;
                cbHandshake.SelectedItem = settings.Comm_Handshake;
                cbBaudRate.SelectedItem = settings.Comm_BaudRate;
                cbDataBits.SelectedItem = settings.Comm_DataBits;
                // Assigns the index that is already selected, because Comm_ParamSet was just read
                // from it.
                cbParamSet.SelectedIndex = (int)settings.Comm_ParamSet;
                checkDTR.Checked = settings.Comm_DTR;
                // FlashRtsCts always forces RTS/CTS. Other presets keep the saved hardware
                // handshake.
                if (settings.Comm_ParamSet == InterfaceParamsMode.FlashRtsCts)
                    cbHardwareHandshake.SelectedIndex = (int)(HardwareHandshakeMode.RTS_CTS);
                else
                    cbHardwareHandshake.SelectedIndex = (int)(settings.Comm_HardwareHS);
            }

            // Only the listed modes change the enabled state. Any other mode, such as FlashRtsCts,
            // keeps whatever enabling the previous selection left.
            switch (settings.Comm_ParamSet)
			{
                // These modes lock the serial editors so that the preset values cannot be changed.
                case InterfaceParamsMode.ModernTimesRS232:
                case InterfaceParamsMode.IS2402LocalPortService1:
                case InterfaceParamsMode.IS2402LocalPortService2:
                case InterfaceParamsMode.FlashSI1060:
                case InterfaceParamsMode.Printer_Optional:

                    cbParity.Enabled = false;
                    cbStopBits.Enabled = false;
                    cbHandshake.Enabled = false;
                    // FlashSI1060 is the one fixed preset whose baud rate stays editable.
                    if (settings.Comm_ParamSet != InterfaceParamsMode.FlashSI1060)
                    {
                        cbBaudRate.Enabled = false;
                    }
                    else
                        cbBaudRate.Enabled = true;
                    cbDataBits.Enabled = false;
                    cbHardwareHandshake.Enabled = false;
                    checkDTR.Enabled = false;
					break;

                // Custom unlocks every serial editor so the user can set all values.
                case InterfaceParamsMode.Custom:
                    cbParity.Enabled = true;
                    cbStopBits.Enabled = true;
                    cbHandshake.Enabled = true;
                    cbBaudRate.Enabled = true;
                    cbDataBits.Enabled = true;
                    cbHardwareHandshake.Enabled = true;
                    checkDTR.Enabled = true;

					break;

			}

		}

		/// <summary>
		/// Makes the parameter-set label, its combo and the port-settings group visible again on
		/// each port selection change.
		/// </summary>
		private void CbCOMPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			string s = (string)(cbCOMPort.SelectedItem);

            mDIParameterSet.Visible = true;
            cbParamSet.Visible = true;
            mDIPortSettings.Visible = true;
        }

		/// <summary>
		/// This runs on both show and hide. Reload discards settings changed by
		/// ParamsSet_SelectedIndexChanged but not saved with OK.
		/// </summary>
		private void DeviceInterface_VisibleChanged(object sender, EventArgs e)
        {
            // update Settings
            settings.Reload();

            // update Com ports list
            cbCOMPort.Properties.Items.Clear();
            // The port list is rebuilt on each visibility change so ports added or removed since
            // the last showing appear.
            string[] sortedPorts = System.IO.Ports.SerialPort.GetPortNames();
            // The fresh list is sorted with the same numeric rule that Load uses.
            SortComPorts(sortedPorts);
            foreach (var spn in sortedPorts)
            {
                cbCOMPort.Properties.Items.Add(spn);
            }

            // The saved port is reselected after the items are rebuilt, because Clear removed the
            // previous selection.
            cbCOMPort.SelectedItem = settings.Comm_Port;
            // This raises ParamsSet_SelectedIndexChanged again, so preset values and the enabled
            // state are reapplied from the reloaded settings.
            cbParamSet.SelectedIndex = (int)(settings.Comm_ParamSet);
        }

        private void InitEthernetPage()
        {
            List<String> iPlist = new List<String>();
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            // we will initialize ip address and port as set readed from configuration file
            textEditIpAddress.Text = settings.Ethernet_IpAddress;
            // The saved int port is shown as text; OKButton_Click parses it back.
            textEditPort.Text = settings.Ethernet_Port.ToString();
            // The defaults apply only when the saved address is empty. In that case a saved port
            // is also replaced by 80.
            if (string.IsNullOrEmpty(textEditIpAddress.Text))
            {
                // If no data in setting take myLarsBalance as defaut ip address and 80 as port
                textEditIpAddress.Text = "192.168.0.55";
                // Both fields hold these texts until OK saves them.
                textEditPort.Text = "80";
            }

        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every editor inside BeginInit/EndInit and Suspend/ResumeLayout, and
        /// wires the OK and Cancel clicks, the parameter-set SelectedIndexChanged, Load and
        /// VisibleChanged. The hardware handshake items None, RTS/CTS and DTR/DSR are in the order
        /// OKButton_Click maps by index. The six parameter-set items are the list whose indexes the
        /// code casts to InterfaceParamsMode.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tcDeviceInterface = new DevExpress.XtraTab.XtraTabControl();
            this.tpComPort = new DevExpress.XtraTab.XtraTabPage();
            this.mDIPortSettings = new DevExpress.XtraEditors.GroupControl();
            this.checkDTR = new DevExpress.XtraEditors.CheckEdit();
            this.cbHardwareHandshake = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDIHardHandshake = new DevExpress.XtraEditors.LabelControl();
            this.cbHandshake = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDIHandshake = new DevExpress.XtraEditors.LabelControl();
            this.cbStopBits = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDIStopBits = new DevExpress.XtraEditors.LabelControl();
            this.cbParity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDIParity = new DevExpress.XtraEditors.LabelControl();
            this.cbDataBits = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDINumBits = new DevExpress.XtraEditors.LabelControl();
            this.cbBaudRate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDIBaudRate = new DevExpress.XtraEditors.LabelControl();
            this.cbParamSet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDIParameterSet = new DevExpress.XtraEditors.LabelControl();
            this.cbCOMPort = new DevExpress.XtraEditors.ComboBoxEdit();
            this.mDIComPort = new DevExpress.XtraEditors.LabelControl();
            this.tpEthernet = new DevExpress.XtraTab.XtraTabPage();
            this.textEditPort = new DevExpress.XtraEditors.TextEdit();
            this.textEditIpAddress = new DevExpress.XtraEditors.TextEdit();
            this.mESPort = new DevExpress.XtraEditors.LabelControl();
            this.mESIpAddress = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcDeviceInterface)).BeginInit();
            this.tcDeviceInterface.SuspendLayout();
            this.tpComPort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDIPortSettings)).BeginInit();
            this.mDIPortSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDTR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHardwareHandshake.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHandshake.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStopBits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataBits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBaudRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParamSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCOMPort.Properties)).BeginInit();
            this.tpEthernet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIpAddress.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // panelCommands
            //
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonOK);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(8, 8);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 341);
            this.panelCommands.TabIndex = 10;
            //
            // buttonOK
            //
            this.buttonOK.Image = LARSII.Properties.Resources.Passed_16x16;
            this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonOK.Location = new System.Drawing.Point(11, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 48);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.OKButton_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Image = LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.CancelButton_Click);
            //
            // tcDeviceInterface
            //
            this.tcDeviceInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDeviceInterface.Location = new System.Drawing.Point(109, 8);
            this.tcDeviceInterface.Name = "tcDeviceInterface";
            this.tcDeviceInterface.SelectedTabPage = this.tpComPort;
            this.tcDeviceInterface.Size = new System.Drawing.Size(452, 341);
            this.tcDeviceInterface.TabIndex = 12;
            this.tcDeviceInterface.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpComPort,
            this.tpEthernet});
            //
            // tpComPort
            //
            this.tpComPort.Controls.Add(this.mDIPortSettings);
            this.tpComPort.Controls.Add(this.cbParamSet);
            this.tpComPort.Controls.Add(this.mDIParameterSet);
            this.tpComPort.Controls.Add(this.cbCOMPort);
            this.tpComPort.Controls.Add(this.mDIComPort);
            this.tpComPort.Name = "tpComPort";
            this.tpComPort.Size = new System.Drawing.Size(447, 316);
            this.tpComPort.Text = "COM Ports";
            //
            // mDIPortSettings
            //
            this.mDIPortSettings.Controls.Add(this.checkDTR);
            this.mDIPortSettings.Controls.Add(this.cbHardwareHandshake);
            this.mDIPortSettings.Controls.Add(this.mDIHardHandshake);
            this.mDIPortSettings.Controls.Add(this.cbHandshake);
            this.mDIPortSettings.Controls.Add(this.mDIHandshake);
            this.mDIPortSettings.Controls.Add(this.cbStopBits);
            this.mDIPortSettings.Controls.Add(this.mDIStopBits);
            this.mDIPortSettings.Controls.Add(this.cbParity);
            this.mDIPortSettings.Controls.Add(this.mDIParity);
            this.mDIPortSettings.Controls.Add(this.cbDataBits);
            this.mDIPortSettings.Controls.Add(this.mDINumBits);
            this.mDIPortSettings.Controls.Add(this.cbBaudRate);
            this.mDIPortSettings.Controls.Add(this.mDIBaudRate);
            this.mDIPortSettings.Location = new System.Drawing.Point(154, 70);
            this.mDIPortSettings.LookAndFeel.SkinName = "Blue";
            this.mDIPortSettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mDIPortSettings.Name = "mDIPortSettings";
            this.mDIPortSettings.Padding = new System.Windows.Forms.Padding(8);
            this.mDIPortSettings.Size = new System.Drawing.Size(280, 216);
            this.mDIPortSettings.TabIndex = 16;
            this.mDIPortSettings.Text = "Port Settings";
            //
            // checkDTR
            //
            this.checkDTR.Location = new System.Drawing.Point(139, 188);
            this.checkDTR.Name = "checkDTR";
            this.checkDTR.Properties.Caption = "DTR Enable";
            this.checkDTR.Size = new System.Drawing.Size(130, 19);
            this.checkDTR.TabIndex = 22;
            //
            // cbHardwareHandshake
            //
            this.cbHardwareHandshake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbHardwareHandshake.Location = new System.Drawing.Point(139, 159);
            this.cbHardwareHandshake.Name = "cbHardwareHandshake";
            this.cbHardwareHandshake.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHardwareHandshake.Properties.Items.AddRange(new object[] {
            "None",
            "RTS/CTS",
            "DTR/DSR"});
            this.cbHardwareHandshake.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHardwareHandshake.Size = new System.Drawing.Size(130, 20);
            this.cbHardwareHandshake.TabIndex = 21;
            //
            // mDIHardHandshake
            //
            this.mDIHardHandshake.Location = new System.Drawing.Point(11, 162);
            this.mDIHardHandshake.Name = "mDIHardHandshake";
            this.mDIHardHandshake.Size = new System.Drawing.Size(103, 13);
            this.mDIHardHandshake.TabIndex = 20;
            this.mDIHardHandshake.Text = "Hardware Handshake";
            //
            // cbHandshake
            //
            this.cbHandshake.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbHandshake.Location = new System.Drawing.Point(139, 133);
            this.cbHandshake.Name = "cbHandshake";
            this.cbHandshake.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHandshake.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHandshake.Size = new System.Drawing.Size(130, 20);
            this.cbHandshake.TabIndex = 19;
            //
            // mDIHandshake
            //
            this.mDIHandshake.Location = new System.Drawing.Point(11, 136);
            this.mDIHandshake.Name = "mDIHandshake";
            this.mDIHandshake.Size = new System.Drawing.Size(53, 13);
            this.mDIHandshake.TabIndex = 18;
            this.mDIHandshake.Text = "Handshake";
            //
            // cbStopBits
            //
            this.cbStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStopBits.Location = new System.Drawing.Point(139, 107);
            this.cbStopBits.Name = "cbStopBits";
            this.cbStopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbStopBits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStopBits.Size = new System.Drawing.Size(130, 20);
            this.cbStopBits.TabIndex = 17;
            //
            // mDIStopBits
            //
            this.mDIStopBits.Location = new System.Drawing.Point(11, 110);
            this.mDIStopBits.Name = "mDIStopBits";
            this.mDIStopBits.Size = new System.Drawing.Size(42, 13);
            this.mDIStopBits.TabIndex = 16;
            this.mDIStopBits.Text = "Stop Bits";
            //
            // cbParity
            //
            this.cbParity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbParity.Location = new System.Drawing.Point(139, 81);
            this.cbParity.Name = "cbParity";
            this.cbParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbParity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbParity.Size = new System.Drawing.Size(130, 20);
            this.cbParity.TabIndex = 15;
            //
            // mDIParity
            //
            this.mDIParity.Location = new System.Drawing.Point(11, 84);
            this.mDIParity.Name = "mDIParity";
            this.mDIParity.Size = new System.Drawing.Size(28, 13);
            this.mDIParity.TabIndex = 14;
            this.mDIParity.Text = "Parity";
            //
            // cbDataBits
            //
            this.cbDataBits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDataBits.Location = new System.Drawing.Point(139, 55);
            this.cbDataBits.Name = "cbDataBits";
            this.cbDataBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDataBits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDataBits.Size = new System.Drawing.Size(130, 20);
            this.cbDataBits.TabIndex = 13;
            //
            // mDINumBits
            //
            this.mDINumBits.Location = new System.Drawing.Point(11, 58);
            this.mDINumBits.Name = "mDINumBits";
            this.mDINumBits.Size = new System.Drawing.Size(50, 13);
            this.mDINumBits.TabIndex = 12;
            this.mDINumBits.Text = "No. of Bits";
            //
            // cbBaudRate
            //
            this.cbBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBaudRate.Location = new System.Drawing.Point(139, 29);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBaudRate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbBaudRate.Size = new System.Drawing.Size(130, 20);
            this.cbBaudRate.TabIndex = 11;
            //
            // mDIBaudRate
            //
            this.mDIBaudRate.Location = new System.Drawing.Point(11, 32);
            this.mDIBaudRate.Name = "mDIBaudRate";
            this.mDIBaudRate.Size = new System.Drawing.Size(50, 13);
            this.mDIBaudRate.TabIndex = 0;
            this.mDIBaudRate.Text = "Baud Rate";
            //
            // cbParamSet
            //
            this.cbParamSet.Location = new System.Drawing.Point(154, 42);
            this.cbParamSet.Name = "cbParamSet";
            this.cbParamSet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbParamSet.Properties.Items.AddRange(new object[] {
            "SmartMode (Recommended)",
            "Service I for devices before XS/XP balances",
            "Service II for XS/XP balances, subsequent devices and host",
            "Custom",
            "Flash",
            "Printer"});
            this.cbParamSet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbParamSet.Size = new System.Drawing.Size(280, 20);
            this.cbParamSet.TabIndex = 15;
            this.cbParamSet.SelectedIndexChanged += new System.EventHandler(this.ParamsSet_SelectedIndexChanged);
            //
            // mDIParameterSet
            //
            this.mDIParameterSet.Location = new System.Drawing.Point(8, 45);
            this.mDIParameterSet.Name = "mDIParameterSet";
            this.mDIParameterSet.Size = new System.Drawing.Size(69, 13);
            this.mDIParameterSet.TabIndex = 14;
            this.mDIParameterSet.Text = "Parameter Set";
            //
            // cbCOMPort
            //
            this.cbCOMPort.Location = new System.Drawing.Point(154, 16);
            this.cbCOMPort.Name = "cbCOMPort";
            this.cbCOMPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCOMPort.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCOMPort.Size = new System.Drawing.Size(280, 20);
            this.cbCOMPort.TabIndex = 13;
            //
            // mDIComPort
            //
            this.mDIComPort.Location = new System.Drawing.Point(8, 19);
            this.mDIComPort.Name = "mDIComPort";
            this.mDIComPort.Size = new System.Drawing.Size(46, 13);
            this.mDIComPort.TabIndex = 12;
            this.mDIComPort.Text = "COM Port";
            //
            // tpEthernet
            //
            this.tpEthernet.Controls.Add(this.textEditPort);
            this.tpEthernet.Controls.Add(this.textEditIpAddress);
            this.tpEthernet.Controls.Add(this.mESPort);
            this.tpEthernet.Controls.Add(this.mESIpAddress);
            this.tpEthernet.Name = "tpEthernet";
            this.tpEthernet.Size = new System.Drawing.Size(447, 316);
            this.tpEthernet.Text = "Ethernet";
            //
            // textEditPort
            //
            this.textEditPort.Location = new System.Drawing.Point(154, 41);
            this.textEditPort.Name = "textEditPort";
            this.textEditPort.Size = new System.Drawing.Size(280, 20);
            this.textEditPort.TabIndex = 23;
            //
            // textEditIpAddress
            //
            this.textEditIpAddress.Location = new System.Drawing.Point(154, 15);
            this.textEditIpAddress.Name = "textEditIpAddress";
            this.textEditIpAddress.Size = new System.Drawing.Size(280, 20);
            this.textEditIpAddress.TabIndex = 22;
            //
            // mESPort
            //
            this.mESPort.Location = new System.Drawing.Point(9, 44);
            this.mESPort.Name = "mESPort";
            this.mESPort.Size = new System.Drawing.Size(20, 13);
            this.mESPort.TabIndex = 17;
            this.mESPort.Text = "Port";
            //
            // mESIpAddress
            //
            this.mESIpAddress.Location = new System.Drawing.Point(9, 18);
            this.mESIpAddress.Name = "mESIpAddress";
            this.mESIpAddress.Size = new System.Drawing.Size(52, 13);
            this.mESIpAddress.TabIndex = 16;
            this.mESIpAddress.Text = "IP Address";
            //
            // DeviceInterface
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcDeviceInterface);
            this.Controls.Add(this.panelCommands);
            this.Name = "DeviceInterface";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(569, 357);
            this.Load += new System.EventHandler(this.DeviceInterface_Load);
            this.VisibleChanged += new System.EventHandler(this.DeviceInterface_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcDeviceInterface)).EndInit();
            this.tcDeviceInterface.ResumeLayout(false);
            this.tpComPort.ResumeLayout(false);
            this.tpComPort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDIPortSettings)).EndInit();
            this.mDIPortSettings.ResumeLayout(false);
            this.mDIPortSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDTR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHardwareHandshake.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHandshake.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStopBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataBits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBaudRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParamSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCOMPort.Properties)).EndInit();
            this.tpEthernet.ResumeLayout(false);
            this.tpEthernet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIpAddress.Properties)).EndInit();
            this.ResumeLayout(false);
        }

	}
}
