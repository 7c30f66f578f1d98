/*
 * Erases the customer application data of the terminal, the bridge or both, through the
 * FormatApplicationParamStorage service. Load calls Initialize, which starts the service only when
 * a current device exists. The service's Updated notification enables a checkbox for each device
 * reported present. Delete asks for confirmation, disables all controls and sends one Execute with
 * the data IDs of the checked devices. Completed and Success notifications set the erased flags
 * from the DataID in UserData. After every notification except Updated and Completed, the controls
 * are re-enabled and UpdateCheckBoxes locks out the devices already erased.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using LARSII.Language;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.DevicePackage.Kernel;

namespace LARSII.Modules
{
	/// <summary>
	/// Summary description for EraseData.
	/// </summary>
	public class EraseData : LarsModuleBase
	{
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.LabelControl labelselect;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private System.Windows.Forms.Label labelInfo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        /// <summary>
        /// Set from the DataID carried by Completed or Success notifications. UpdateCheckBoxes
        /// reads them to keep erased devices unselectable.
        /// </summary>
        private bool terminalErased;
        private bool bridgeErased;
        private CheckBox checkBoxTerminal;
        private CheckBox checkBoxBridge;

		/// <summary>
		/// The checkboxes and Delete stay disabled until the service reports which devices are
		/// present.
		/// </summary>
		public EraseData()
		{
			// This call is required by the Windows Form Designer.
			this.InitializeComponent();

			this.CancelButton = this.buttonCancel;
			this.checkBoxTerminal.Enabled = false;
			this.checkBoxBridge.Enabled = false;
			this.simpleButtonDelete.Enabled = false;

		}

		public override bool Initialize()
		{
            if(base.Initialize())
            {
                // With no current device the service is not started, and nothing in this module
                // enables the checkboxes.
                if( PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.CurrentDevice != null )
                {
                    // get the service interface
                    this.Activity = LarsApplication.Instance.StartService( this, LarsServiceId.FormatApplicationParamStorage );
                    // Answers to this call arrive through OnServiceNotification.
                    this.Activity.Execute();
                }
                // Returns true even without a current device, because base initialization did
                // succeed.
                return true;
            }
            return false;
		}

		public override void Close(ModuleCloseMethod method)
		{
            base.Close (method);
		}

		protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
            // Null when the notification carries data of another type.
            var result = e.Result.Data as EraseDataTestResult;

			switch (e.Result.State)
			{
				// Each checkbox is enabled only for a device reported present. Delete stays
				// disabled until a box is checked.
				case ActivityEventState.Updated :
					// update the dialog with messages here
					this.checkBoxTerminal.Enabled = result.TerminalPresent;
					this.checkBoxBridge.Enabled = result.BridgePresent;
					this.Cursor = Cursors.Default;
					return true;

				// A terminal Completed marks the terminal as erased and returns early. The cursor
				// and controls stay in their busy state until a later notification.
				case ActivityEventState.Completed :
					// UserData is unboxed to DataID, so it must hold a DataID for this state.
					if ((DataID)e.Result.UserData == DataID.EraseDataTerminal)
						this.terminalErased = true;
                    return true;

				case ActivityEventState.Success :
					// update the dialog for success
					// detect which device had the parameter erasure performed
                    if ((DataID)e.Result.UserData == DataID.EraseDataTerminal)
						this.terminalErased = true;
					if ((DataID)e.Result.UserData == DataID.EraseDataBridge)
						this.bridgeErased = true;
					// Break rather than return, so the common re-enable steps below run.
					break;

				default : 
					// Unknown states are passed to the base handler but still run the re-enable
					// steps below. The base result is not returned.
					base.OnServiceNotification (sender, e);
					break;
			}
			this.Cursor = Cursors.Default;
			// The order matters. Everything is re-enabled first, then UpdateCheckBoxes disables
			// and unchecks the devices already erased.
			this.EnableButtonControls (true);
			this.UpdateCheckBoxes ();
			// Recomputed last, because EnableButtonControls(true) turned Delete on whether or not
			// anything is checked.
			this.simpleButtonDelete.Enabled = this.checkBoxBridge.Checked || this.checkBoxTerminal.Checked;
			return true;
		}

		private void FormatApplicationParamStorage_Load(object sender, EventArgs e)
		{
			this.Initialize();		// start up the service and get the parameter service reference
		}

		private void SimpleButtonDelete_Click(object sender, EventArgs e)
		{
			string message = LanguageHelper.GetCaption("ID_MSG_WARNINGDELETECUSTOMERAPPDATA");
			// Only Yes erases anything. No and Cancel leave the module unchanged.
			DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(this, message, LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
			if (result == DialogResult.Yes)
			{
				// The wait cursor is reset when the next service notification is handled.
				this.Cursor = Cursors.WaitCursor;
				// Only the checked devices are erased. The erase outcome comes back through
				// OnServiceNotification.
				this.DoDelete(); 
			}
		}

		private void DoDelete()
		{
			// Disable all controls first so a second erase cannot be requested while one is
			// running.
			this.EnableButtonControls (false);
			
			//if both devices are present and checked, erase both otherwise just erase the one device
			if (this.checkBoxBridge.Checked && this.checkBoxTerminal.Checked)
				this.Activity.Execute (DataID.EraseDataTerminal, DataID.EraseDataBridge);
			else
				if (this.checkBoxTerminal.Checked)
					this.Activity.Execute (DataID.EraseDataTerminal);
			else 
				if (this.checkBoxBridge.Checked)
					this.Activity.Execute (DataID.EraseDataBridge);
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// Closes directly without sending anything to the activity.
			this.Close(ModuleCloseMethod.Cancel);
		}

		private void CheckBoxTerminal_CheckedChanged(object sender, EventArgs e)
		{
			// Delete is usable only while at least one device is checked.
			this.simpleButtonDelete.Enabled = this.checkBoxBridge.Checked || this.checkBoxTerminal.Checked;
			// Bold marks the device selected for erasure.
			this.checkBoxTerminal.Font = this.checkBoxTerminal.Checked ? new Font(this.checkBoxTerminal.Font, FontStyle.Bold) : new Font(this.checkBoxTerminal.Font, FontStyle.Regular); 
		}

		private void CheckBoxBridge_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as for the terminal: Delete is usable while either box is checked, and
			// bold marks a selected device.
			this.simpleButtonDelete.Enabled = this.checkBoxBridge.Checked || this.checkBoxTerminal.Checked;
			this.checkBoxBridge.Font = this.checkBoxBridge.Checked ? new Font(this.checkBoxBridge.Font, FontStyle.Bold) : new Font(this.checkBoxBridge.Font, FontStyle.Regular); 
		}

		private void EnableButtonControls (bool enable)
		{
			// Cancel is included, so the module cannot be left through this button while an erase
			// is running.
			this.buttonCancel.Enabled = enable;
			this.simpleButtonDelete.Enabled = enable;
			this.checkBoxTerminal.Enabled = enable;
			this.checkBoxBridge.Enabled = enable;
		}
		
		private void UpdateCheckBoxes ()
		{
			// The erased flags are never cleared, so a device cannot be selected again in this
			// module instance. Setting Checked to false raises CheckedChanged, which recomputes
			// Delete's enabled state.
			this.checkBoxTerminal.Enabled = !this.terminalErased;
			// For example, after a bridge-only Success the terminal stays selectable while the
			// bridge box is disabled and unchecked.
			if (this.terminalErased)
				this.checkBoxTerminal.Checked = false;

			this.checkBoxBridge.Enabled = !this.bridgeErased;
			if (this.bridgeErased)
				this.checkBoxBridge.Checked = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when called through Dispose and not from a finalizer,
			// following the standard dispose pattern.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelselect = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.labelInfo = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.checkBoxTerminal = new System.Windows.Forms.CheckBox();
            this.checkBoxBridge = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 362);
            this.panelCommands.TabIndex = 15;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // labelselect
            // 
            this.labelselect.Appearance.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelselect.Appearance.Options.UseForeColor = true;
            this.labelselect.Location = new System.Drawing.Point(131, 25);
            this.labelselect.Name = "labelselect";
            this.labelselect.Size = new System.Drawing.Size(145, 13);
            this.labelselect.TabIndex = 18;
            this.labelselect.Text = "Select which device to format:";
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButtonDelete.Location = new System.Drawing.Point(13, 14);
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Size = new System.Drawing.Size(70, 35);
            this.simpleButtonDelete.TabIndex = 19;
            this.simpleButtonDelete.Text = "Delete";
            this.simpleButtonDelete.Click += new System.EventHandler(this.SimpleButtonDelete_Click);
            // 
            // labelInfo
            // 
            this.labelInfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.ForeColor = System.Drawing.Color.Red;
            this.labelInfo.Image = global::LARSII.Properties.Resources.Warning_32x32;
            this.labelInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelInfo.Location = new System.Drawing.Point(89, 8);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(185, 46);
            this.labelInfo.TabIndex = 20;
            this.labelInfo.Text = "              WARNING:\r\n              All customer application \r\n              data will be deleted!";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Location = new System.Drawing.Point(125, 129);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(290, 68);
            this.panelControl1.TabIndex = 22;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelInfo);
            this.panelControl2.Controls.Add(this.simpleButtonDelete);
            this.panelControl2.Location = new System.Drawing.Point(3, 3);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(284, 62);
            this.panelControl2.TabIndex = 0;
            // 
            // checkBoxTerminal
            // 
            this.checkBoxTerminal.AutoSize = true;
            this.checkBoxTerminal.Location = new System.Drawing.Point(134, 58);
            this.checkBoxTerminal.Name = "checkBoxTerminal";
            this.checkBoxTerminal.Size = new System.Drawing.Size(66, 17);
            this.checkBoxTerminal.TabIndex = 23;
            this.checkBoxTerminal.Text = "Terminal";
            this.checkBoxTerminal.UseVisualStyleBackColor = true;
            this.checkBoxTerminal.CheckedChanged += new System.EventHandler(this.CheckBoxTerminal_CheckedChanged);
            // 
            // checkBoxBridge
            // 
            this.checkBoxBridge.AutoSize = true;
            this.checkBoxBridge.Location = new System.Drawing.Point(134, 90);
            this.checkBoxBridge.Name = "checkBoxBridge";
            this.checkBoxBridge.Size = new System.Drawing.Size(56, 17);
            this.checkBoxBridge.TabIndex = 24;
            this.checkBoxBridge.Text = "Bridge";
            this.checkBoxBridge.UseVisualStyleBackColor = true;
            this.checkBoxBridge.CheckedChanged += new System.EventHandler(this.CheckBoxBridge_CheckedChanged);
            // 
            // EraseData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxBridge);
            this.Controls.Add(this.checkBoxTerminal);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.labelselect);
            this.Controls.Add(this.panelCommands);
            this.Name = "EraseData";
            this.Size = new System.Drawing.Size(449, 362);
            this.Load += new System.EventHandler(this.FormatApplicationParamStorage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}


		#endregion
	}
}
