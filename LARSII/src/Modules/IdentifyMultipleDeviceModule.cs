/*
 * Lists the devices found by a multiple-device search so the user can pick one, then saves the
 * active port settings and moves the wizard on. Initialize moves straight to the next panel unless
 * the device type is Ethernet. Otherwise it attaches OnServiceNotification and starts and executes
 * the IDENTIFY_MULTIPLEDEVICE service. Each Updated notification adds a row with the device name
 * and active port name. Selecting a row enables Connect, which executes the same activity again
 * with that row's port, and Finished saves the active interface parameters before moving next.
 */
using System;
using System.Windows.Forms;
using think = PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel ;
using PRIRONOR.DevicePackage.IO;
using PRIRONOR.DevicePackage.Task;
using LARSII.Language;
using LARSII.Properties;
using LARSII.Wizard;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace LARSII.Modules
{
    /// <summary>
    /// state for identifying multiple device, not supporting gaa/gad
    /// </summary>
    public class IdentifyMultipleDeviceModule : WizardPanelWithNavigation
    {
        /// <summary>
        /// Kept so ButtonConnect_Click can execute it again with the chosen port. It stays null
        /// when Initialize moves on for a non-Ethernet device type.
        /// </summary>
        private PRIRONOR.DevicePackage.Kernel.Activity activity = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private LabelControl messageToUser;
        private XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.ListView listDevices;
        private ColumnHeader columnPort;
        private ColumnHeader columnDevice;
        private ColumnHeader columnPadding;
        private Button buttonConnect;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="context"></param>
        public IdentifyMultipleDeviceModule(WizardController context)
            : base(context)
        {
            InitializeComponent();
            MyName = "IdentifyMultipleDeviceModule";
            NextPanelName = "IdentifyDeviceModule";
        }

        /// <summary>
        /// load, goto init
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IdentifyDeviceModule_Load(object sender, EventArgs e)
        {
            messageToUser.Text = LanguageHelper.GetCaption("IDS_IDENTIFYMULTIPLEDEVICES");
            progressBar1.Style = ProgressBarStyle.Marquee;
            Initialize();
        }

        /// <summary>
        /// start enumerating devices, and get this class registered for notifications from
        /// the device task
        /// </summary>
        public void Initialize()
        {
            // For any device type other than Ethernet, the panel moves on before a handler is
            // attached or a service started.
            buttonConnect.Enabled = false;
            if (Settings.Default.DeviceType != DeviceType.Ethernet)
            {
				Controller.MoveNext();	
				return;
            }
            think.LarsApplication.Instance.ServiceNotify += new think.ServiceNotification(this.OnServiceNotification);
            activity = think.LarsApplication.Instance.StartService(this, think.LarsServiceId.IDENTIFY_MULTIPLEDEVICE);
            activity.Execute();
        }

        /// <summary>
        /// the connection has identified a new device on a port or returned an error
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // Only Updated and Finished are handled; any other state is ignored and true is
            // returned.
            switch (e.Result.State)
            {
                case ActivityEventState.Updated:
                    {
                        // The item's own text stays empty and fills the zero-width padding column.
                        // This puts the device name and port at sub-item indexes 1 and 2, matching
                        // the device and port columns.
                        ListViewItem item = new ListViewItem();
                        item.SubItems.Add((string)e.Result.Data);
                        item.SubItems.Add(InterfaceParamsManager.Instance.ActiveParams.PortName);
                        listDevices.Items.Add(item);
                        break;
                    }
                case ActivityEventState.Finished:
                    {
                        Settings st = new Settings();
                        // ActiveParams is refreshed from GetActiveParams before its fields are
                        // copied. They are written to a new Settings instance and saved, not to
                        // Settings.Default.
                        InterfaceParamsManager.Instance.ActiveParams = InterfaceParamsManager.Instance.GetActiveParams();
                        st.Comm_BaudRate = InterfaceParamsManager.Instance.ActiveParams.BaudRate;
                        st.Comm_DataBits = InterfaceParamsManager.Instance.ActiveParams.DataBits;
                        st.Comm_Port = InterfaceParamsManager.Instance.ActiveParams.PortName;
                        st.Comm_Handshake = InterfaceParamsManager.Instance.ActiveParams.HandShake;
                        st.Comm_Parity = InterfaceParamsManager.Instance.ActiveParams.Parity;
                        st.Comm_DTR = InterfaceParamsManager.Instance.ActiveParams.DtrEnable;
                        st.Comm_StopBits = InterfaceParamsManager.Instance.ActiveParams.StopBits;
                        st.Comm_ParamSet = InterfaceParamsManager.Instance.ActiveParams.Mode;
                        st.Save();
                        Controller.MoveNext();
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// called when away from this state, only used here to end whatever task we were in
        /// </summary>
        public override void OnPanelKillActive()
        {
            think.LarsApplication.Instance.EndCurrentService();
            think.LarsApplication.Instance.ServiceNotify -= new think.ServiceNotification(this.OnServiceNotification);

            base.OnPanelKillActive();
        }

        /// <summary>
        /// a device has been selected, enable the button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected; Connect is enabled only
            // while one is.
            if (listDevices.SelectedItems.Count <= 0)
            {
                buttonConnect.Enabled = false;
                return;
            }
            buttonConnect.Enabled = true;
        }

        /// <summary>
        /// user has selected a device, pass off port name and parameters to gaa or gad connect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonConnect_Click(object sender, EventArgs e)
        {
            // Disabled so another click cannot execute the activity until a selection change
            // re-enables it. SelectedItems[0] exists because Connect is enabled only while a row
            // is selected. columnPort.Index is 2 from the column order, so the port text is
            // passed.
            buttonConnect.Enabled = false;
            activity.Execute(listDevices.SelectedItems[0].SubItems[columnPort.Index].Text);
        }

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Columns are added as padding, device, port, and the padding column has width 0. Load is
		/// wired to IdentifyDeviceModule_Load, which starts the search.
		/// </summary>
		private void InitializeComponent()
		{
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.messageToUser = new DevExpress.XtraEditors.LabelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.listDevices = new System.Windows.Forms.ListView();
            this.columnPadding = new System.Windows.Forms.ColumnHeader();
            this.columnDevice = new System.Windows.Forms.ColumnHeader();
            this.columnPort = new System.Windows.Forms.ColumnHeader();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(61, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(262, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // messageToUser
            // 
            this.messageToUser.Appearance.Options.UseTextOptions = true;
            this.messageToUser.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.messageToUser.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.messageToUser.Location = new System.Drawing.Point(64, 12);
            this.messageToUser.Name = "messageToUser";
            this.messageToUser.Size = new System.Drawing.Size(63, 13);
            this.messageToUser.TabIndex = 0;
            this.messageToUser.Text = "labelControl1";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.buttonConnect);
            this.xtraScrollableControl1.Controls.Add(this.listDevices);
            this.xtraScrollableControl1.Controls.Add(this.progressBar1);
            this.xtraScrollableControl1.Controls.Add(this.messageToUser);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(384, 237);
            this.xtraScrollableControl1.TabIndex = 3;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(244, 191);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(79, 34);
            this.buttonConnect.TabIndex = 3;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.ButtonConnect_Click);
            // 
            // listDevices
            // 
            this.listDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnPadding,
            this.columnDevice,
            this.columnPort});
            this.listDevices.FullRowSelect = true;
            this.listDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listDevices.HideSelection = false;
            this.listDevices.Location = new System.Drawing.Point(61, 102);
            this.listDevices.MultiSelect = false;
            this.listDevices.Name = "listDevices";
            this.listDevices.Size = new System.Drawing.Size(262, 83);
            this.listDevices.TabIndex = 2;
            this.listDevices.UseCompatibleStateImageBehavior = false;
            this.listDevices.View = System.Windows.Forms.View.Details;
            this.listDevices.SelectedIndexChanged += new System.EventHandler(this.ListDevices_SelectedIndexChanged);
            // 
            // columnPadding
            // 
            this.columnPadding.Width = 0;
            // 
            // columnDevice
            // 
            this.columnDevice.Text = "Device Name";
            this.columnDevice.Width = 180;
            // 
            // columnPort
            // 
            this.columnPort.Text = "Com Port";
            this.columnPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnPort.Width = 61;
            // 
            // IdentifyMultipleDeviceModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "IdentifyMultipleDeviceModule";
            this.Size = new System.Drawing.Size(384, 237);
            this.Load += new System.EventHandler(this.IdentifyDeviceModule_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
