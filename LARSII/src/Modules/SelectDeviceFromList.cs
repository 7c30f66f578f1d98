/*
 * A modal picker that lists the given devices and lets the user choose one, returning it through
 * SelectedDevice with DialogResult OK, or null with Cancel. On load, the form fills the list with
 * one row per device and keeps each Device object on its row. The OK button stays disabled until a
 * row is selected. Choosing a row by OK or double-click reads the device back from that row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LARSII.Language;
using LARSII.Properties;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.ArmService;

namespace LARSII.Modules
{
	public class SelectDeviceFromList : XtraForm
	{
		public Device	SelectedDevice
		{
			get;
			set;
		}

		private List<Device>	deviceList	= null;

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private System.Windows.Forms.ListView selectDeviceListView;
		private DevExpress.XtraEditors.LabelControl sdLabelText;
		private System.Windows.Forms.PictureBox pictureBox1;

		public SelectDeviceFromList(List<Device> deviceList)
		{
			this.deviceList = deviceList;
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.selectDeviceListView = new System.Windows.Forms.ListView();
			this.sdLabelText = new DevExpress.XtraEditors.LabelControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 376);
			this.panelCommands.TabIndex = 17;
			// 
			// buttonOK
			// 
			this.buttonOK.Image = global::LARSII.Properties.Resources.Passed_16x16;
			this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonOK.Location = new System.Drawing.Point(11, 16);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 48);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonCancel.Location = new System.Drawing.Point(11, 70);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 48);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			// 
			// selectDeviceListView
			// 
			this.selectDeviceListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.selectDeviceListView.FullRowSelect = true;
			this.selectDeviceListView.Location = new System.Drawing.Point(101, 134);
			this.selectDeviceListView.MultiSelect = false;
			this.selectDeviceListView.Name = "selectDeviceListView";
			this.selectDeviceListView.Size = new System.Drawing.Size(379, 242);
			this.selectDeviceListView.TabIndex = 18;
			this.selectDeviceListView.UseCompatibleStateImageBehavior = false;
			this.selectDeviceListView.View = System.Windows.Forms.View.Details;
			this.selectDeviceListView.SelectedIndexChanged += new System.EventHandler(this.SelectDeviceListView_SelectedIndexChanged);
			this.selectDeviceListView.DoubleClick += new System.EventHandler(this.SelectDeviceListView_DoubleClick);
			// 
			// sdLabelText
			// 
			this.sdLabelText.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sdLabelText.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.sdLabelText.Appearance.Options.UseFont = true;
			this.sdLabelText.Appearance.Options.UseForeColor = true;
			this.sdLabelText.Appearance.Options.UseTextOptions = true;
			this.sdLabelText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.sdLabelText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.sdLabelText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.sdLabelText.Location = new System.Drawing.Point(164, 12);
			this.sdLabelText.Name = "sdLabelText";
			this.sdLabelText.Size = new System.Drawing.Size(302, 106);
			this.sdLabelText.TabIndex = 21;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::LARSII.Properties.Resources.Info;
			this.pictureBox1.InitialImage = global::LARSII.Properties.Resources.Info_16x16;
			this.pictureBox1.Location = new System.Drawing.Point(115, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 22;
			this.pictureBox1.TabStop = false;
			// 
			// SelectDeviceFromList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(478, 376);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.sdLabelText);
			this.Controls.Add(this.selectDeviceListView);
			this.Controls.Add(this.panelCommands);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectDeviceFromList";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Test MinWeigh - Select Device";
			this.Load += new System.EventHandler(this.SelectDeviceFromList_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void SelectDeviceFromList_Load(object sender, EventArgs e)
		{
			// Stays disabled until SelectedIndexChanged sees a selected row, so ButtonOK_Click can
			// read SelectedItems[0].
			buttonOK.Enabled = false;

			// The caption is built from the first device's serial number, so the list must not be
			// empty or indexing fails here.
			sdLabelText.Text = String.Format(LanguageHelper.GetCaption("ID_DVC_MULTIPLESERIALNUMBER"),
				deviceList[0].SerialNumber);

			string[]    columnText	= new string[] { "Manufacturer", "Type", "Customer" };
			// Widths pair with the headers by position: Manufacturer 100, Type 200, Customer 200.
			int[]   columnSize = new int[] { 100, 200, 200 };

			int     columnCount	= 0;
			foreach (string column in columnText)
				selectDeviceListView.Columns.Add(column, columnSize[columnCount++]);

			foreach (Device device in deviceList)
			{
				ListViewItem    item = new ListViewItem();
				item.Text = device.Manufacturer;
				item.SubItems.Add(device.ModelName);
				item.SubItems.Add(device.CustomerId);
				// Each row keeps its Device in Tag, so the handlers get the chosen object back
				// directly.
				item.Tag = device;
				selectDeviceListView.Items.Add(item);
			}
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			SelectedDevice = selectDeviceListView.SelectedItems[0].Tag as Device;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			SelectedDevice = null;
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void SelectDeviceListView_DoubleClick(object sender, EventArgs e)
		{
			SelectedDevice = selectDeviceListView.SelectedItems[0].Tag as Device;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void SelectDeviceListView_SelectedIndexChanged(object sender, EventArgs e)
		{
		    if ( selectDeviceListView.SelectedItems.Count > 0 )
		    {
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }

		/// <summary>
		/// Hides both ways of closing without a choice, so OK is left as the only way out.
		/// </summary>
		public void RemoveCancelAbility()
		{
			ControlBox = false;
			buttonCancel.Visible = false;
		}
    }
}
