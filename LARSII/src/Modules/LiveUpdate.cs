/*
 * A panel, hosted inside MainForm, that lists updates in a checked list view with description,
 * version and date columns, plus a description label and a column of command buttons. The Close
 * button, like the Escape key, closes the module with Cancel. Closing hides the module in the
 * parent form and then raises ModuleClosed. The copy, paste and cut commands act on the focused
 * control only when it is a TextBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace LARSII.Modules
{
	public class LiveUpdate : DevExpress.XtraEditors.XtraUserControl, ILarsModule
	{

		#region  Windows Form Designer generated code 

		public LiveUpdate()
		{
			InitializeComponent();
		}

		public event ModuleClosedNotification ModuleClosed;

		/// <summary>
		/// ParentForm must be a MainForm or the cast throws. The module is hidden before
		/// ModuleClosed listeners run, so they see it already gone.
		/// </summary>
		public void Close(ModuleCloseMethod method)
		{
			((MainForm) ParentForm).HideModule();
			if (ModuleClosed != null) {
				ModuleClosed(this, new ModuleClosedEventArgs(method));
			}
		}

		private void OKButton_Click(System.Object sender, System.EventArgs e)
		{
			this.Close(ModuleCloseMethod.Ok);
		}

		private void CancelButton_Click(System.Object sender, System.EventArgs e)
		{
			this.Close(ModuleCloseMethod.Cancel);
		}

		public void ProcessEscapeKey()
		{
			this.Close(ModuleCloseMethod.Cancel);
		}

		public virtual void ApplyCopyToActiveControl()
		{
			// When focus is on any other control, such as the list view, the command does nothing.
			TextBox focused = ActiveControl as TextBox;
			if (focused != null) {
				focused.Copy();
			}
		}
		public virtual void ApplyPasteToActiveControl()
		{
			TextBox focused = ActiveControl as TextBox;
			if (focused != null) {
				focused.Paste();
			}
		}
		public virtual void ApplyCutToActiveControl()
		{
			TextBox focused = ActiveControl as TextBox;
			if (focused != null) {
				focused.Cut();
			}
		}

		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton buttonUpdate;
		private DevExpress.XtraEditors.SimpleButton buttonClose;
		private DevExpress.XtraEditors.SimpleButton buttonSelectAll;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
		private System.Windows.Forms.ListView mLUDetails;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private DevExpress.XtraEditors.LabelControl mLUAvailUpdates;
		private DevExpress.XtraEditors.LabelControl mLUDescription;
		/// <summary>
		/// Layout is suspended while controls are set up and docked, then resumed with false so no
		/// layout pass is forced at once.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
				"Update item no. 1",
				"1.6.0.6",
				"2009.03.25"
			}, -1);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
				"Update item no. 2",
				"0.9.7.5",
				"2009.03.27"
			}, -1);
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.buttonUpdate = new DevExpress.XtraEditors.SimpleButton();
			this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.mLUDescription = new DevExpress.XtraEditors.LabelControl();
			this.mLUDetails = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.mLUAvailUpdates = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize) this.panelCommands).BeginInit();
			this.panelCommands.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			this.SuspendLayout();
			//
			//panelCommands
			//
			this.panelCommands.Appearance.BackColor = Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonSelectAll);
			this.panelCommands.Controls.Add(this.buttonUpdate);
			this.panelCommands.Controls.Add(this.buttonClose);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 178);
			this.panelCommands.TabIndex = 11;
			//
			//buttonSelectAll
			//
			this.buttonSelectAll.Image = global::LARSII.Properties.Resources.Select_All_16x16;
			this.buttonSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonSelectAll.Location = new System.Drawing.Point(11, 65);
			this.buttonSelectAll.Name = "buttonSelectAll";
			this.buttonSelectAll.Size = new System.Drawing.Size(75, 48);
			this.buttonSelectAll.TabIndex = 8;
			this.buttonSelectAll.Text = "Select All";
			//
			//buttonUpdate
			//
			this.buttonUpdate.Image = global::LARSII.Properties.Resources.Passed_16x16;
			this.buttonUpdate.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonUpdate.Location = new System.Drawing.Point(11, 11);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(75, 48);
			this.buttonUpdate.TabIndex = 6;
			this.buttonUpdate.Text = "Update Now";
			//
			//buttonClose
			//
			this.buttonClose.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonClose.Location = new System.Drawing.Point(11, 119);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 48);
			this.buttonClose.TabIndex = 7;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.CancelButton_Click);
			//
			//xtraScrollableControl1
			//
			this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(464, 170);
			this.xtraScrollableControl1.Controls.Add(this.mLUDescription);
			this.xtraScrollableControl1.Controls.Add(this.mLUDetails);
			this.xtraScrollableControl1.Controls.Add(this.mLUAvailUpdates);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
			this.xtraScrollableControl1.Size = new System.Drawing.Size(472, 178);
			this.xtraScrollableControl1.TabIndex = 12;
			//
			//mLUDescription
			//
			this.mLUDescription.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.mLUDescription.Appearance.BackColor = Color.LightYellow;
			this.mLUDescription.Appearance.ForeColor = Color.Green;
			this.mLUDescription.Appearance.Image = global::LARSII.Properties.Resources.Info_16x16;
			this.mLUDescription.Appearance.Options.UseBackColor = true;
			this.mLUDescription.Appearance.Options.UseForeColor = true;
			this.mLUDescription.Appearance.Options.UseImage = true;
			this.mLUDescription.Appearance.Options.UseTextOptions = true;
			this.mLUDescription.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.mLUDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.mLUDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.mLUDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.mLUDescription.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.mLUDescription.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			this.mLUDescription.Location = new System.Drawing.Point(12, 121);
			this.mLUDescription.Name = "mLUDescription";
			this.mLUDescription.Padding = new System.Windows.Forms.Padding(8);
			this.mLUDescription.Size = new System.Drawing.Size(449, 46);
			this.mLUDescription.TabIndex = 10;
			this.mLUDescription.Text = "Detailed description of selected update.";
			//
			//mLUDetails
			//
			this.mLUDetails.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.mLUDetails.CheckBoxes = true;
			this.mLUDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3
			});
			this.mLUDetails.FullRowSelect = true;
			listViewItem3.StateImageIndex = 0;
			listViewItem4.StateImageIndex = 0;
			this.mLUDetails.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				listViewItem3,
				listViewItem4
			});
			this.mLUDetails.Location = new System.Drawing.Point(12, 31);
			this.mLUDetails.Name = "mLUDetails";
			this.mLUDetails.Size = new System.Drawing.Size(449, 82);
			this.mLUDetails.TabIndex = 9;
			this.mLUDetails.UseCompatibleStateImageBehavior = false;
			this.mLUDetails.View = System.Windows.Forms.View.Details;
			//
			//columnHeader1
			//
			this.columnHeader1.Text = "Update Description";
			this.columnHeader1.Width = 201;
			//
			//columnHeader2
			//
			this.columnHeader2.Text = "Version";
			this.columnHeader2.Width = 100;
			//
			//columnHeader3
			//
			this.columnHeader3.Text = "Date";
			this.columnHeader3.Width = 88;
			//
			//mLUAvailUpdates
			//
			this.mLUAvailUpdates.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.mLUAvailUpdates.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
			this.mLUAvailUpdates.Appearance.Options.UseFont = true;
			this.mLUAvailUpdates.Appearance.Options.UseForeColor = true;
			this.mLUAvailUpdates.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.mLUAvailUpdates.Location = new System.Drawing.Point(12, 12);
			this.mLUAvailUpdates.Name = "mLUAvailUpdates";
			this.mLUAvailUpdates.Size = new System.Drawing.Size(200, 13);
			this.mLUAvailUpdates.TabIndex = 8;
			this.mLUAvailUpdates.Text = "Available Updates";
			//
			//LiveUpdate
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Controls.Add(this.panelCommands);
			this.Name = "LiveUpdate";
			this.Size = new System.Drawing.Size(573, 178);
			((System.ComponentModel.ISupportInitialize) this.panelCommands).EndInit();
			this.panelCommands.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
