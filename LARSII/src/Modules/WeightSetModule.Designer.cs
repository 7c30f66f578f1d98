namespace LARSII.Modules {
	partial class WeightSetModule {
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonSaveToXml = new DevExpress.XtraEditors.SimpleButton();
			this.buttonExit = new DevExpress.XtraEditors.SimpleButton();
			this.dgvWeightSet = new System.Windows.Forms.DataGridView();
			this.labelControlWS = new DevExpress.XtraEditors.LabelControl();
			this.labelControlWSD = new DevExpress.XtraEditors.LabelControl();
			this.dgvWeightSetDetails = new System.Windows.Forms.DataGridView();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.buttonTestGetCMV = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonAddWeight = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonAddWeightSet = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvWeightSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvWeightSetDetails)).BeginInit();
			this.xtraScrollableControl1.SuspendLayout();
			this.SuspendLayout();
			// panelCommands
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonSaveToXml);
			this.panelCommands.Controls.Add(this.buttonExit);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 602);
			this.panelCommands.TabIndex = 15;
			// buttonSaveToXml
			this.buttonSaveToXml.Image = global::LARSII.Properties.Resources.Save_16x16;
			this.buttonSaveToXml.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonSaveToXml.Location = new System.Drawing.Point(11, 11);
			this.buttonSaveToXml.Name = "buttonSaveToXml";
			this.buttonSaveToXml.Size = new System.Drawing.Size(75, 48);
			this.buttonSaveToXml.TabIndex = 8;
			this.buttonSaveToXml.Text = "Save";
			this.buttonSaveToXml.Click += new System.EventHandler(this.ButtonSaveToXml_Click);
			// buttonExit
			this.buttonExit.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonExit.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonExit.Location = new System.Drawing.Point(11, 65);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(75, 48);
			this.buttonExit.TabIndex = 7;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.ButtonCancel_Click);
			// dgvWeightSet
			this.dgvWeightSet.AllowUserToAddRows = false;
			this.dgvWeightSet.AllowUserToResizeColumns = false;
			this.dgvWeightSet.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(243, 248, 255);
			this.dgvWeightSet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvWeightSet.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvWeightSet.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dgvWeightSet.ColumnHeadersHeight = 25;
			this.dgvWeightSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvWeightSet.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dgvWeightSet.Location = new System.Drawing.Point(15, 47);
			this.dgvWeightSet.Name = "dgvWeightSet";
			this.dgvWeightSet.RowHeadersVisible = false;
			this.dgvWeightSet.Size = new System.Drawing.Size(845, 256);
			this.dgvWeightSet.TabIndex = 16;
			this.dgvWeightSet.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvWeightSet_CellClick);
			this.dgvWeightSet.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvWeightSet_CellValidating);
			this.dgvWeightSet.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWeightSet_CellValueChanged);
			this.dgvWeightSet.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvWeightSet_DataError);
			this.dgvWeightSet.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvWeightSet_EditingControlShowing);
			this.dgvWeightSet.SelectionChanged += new System.EventHandler(this.DgvWeightSet_SelectionChanged);
			// labelControlWS
			this.labelControlWS.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControlWS.Appearance.Options.UseFont = true;
			this.labelControlWS.Location = new System.Drawing.Point(15, 18);
			this.labelControlWS.Name = "labelControlWS";
			this.labelControlWS.Size = new System.Drawing.Size(68, 13);
			this.labelControlWS.TabIndex = 17;
			this.labelControlWS.Text = "Weight Sets";
			// labelControlWSD
			this.labelControlWSD.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControlWSD.Appearance.Options.UseFont = true;
			this.labelControlWSD.Location = new System.Drawing.Point(15, 321);
			this.labelControlWSD.Name = "labelControlWSD";
			this.labelControlWSD.Size = new System.Drawing.Size(104, 13);
			this.labelControlWSD.TabIndex = 18;
			this.labelControlWSD.Text = "Weight Set Details";
			// dgvWeightSetDetails
			this.dgvWeightSetDetails.AllowUserToAddRows = false;
			this.dgvWeightSetDetails.AllowUserToResizeColumns = false;
			this.dgvWeightSetDetails.AllowUserToResizeRows = false;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(243, 248, 255);
			this.dgvWeightSetDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvWeightSetDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvWeightSetDetails.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.dgvWeightSetDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvWeightSetDetails.Location = new System.Drawing.Point(15, 350);
			this.dgvWeightSetDetails.MinimumSize = new System.Drawing.Size(366, 100);
			this.dgvWeightSetDetails.Name = "dgvWeightSetDetails";
			this.dgvWeightSetDetails.RowHeadersVisible = false;
			this.dgvWeightSetDetails.Size = new System.Drawing.Size(366, 199);
			this.dgvWeightSetDetails.TabIndex = 19;
			this.dgvWeightSetDetails.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvWeightSetDetails_CellClick);
			this.dgvWeightSetDetails.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DgvWeightSetDetails_CellValidating);
			this.dgvWeightSetDetails.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DgvWeightSetDetails_DataError);
			this.dgvWeightSetDetails.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DgvWeightSetDetails_EditingControlShowing);
			this.dgvWeightSetDetails.SelectionChanged += new System.EventHandler(this.DgvWeightSetDetails_SelectionChanged);
			// xtraScrollableControl1
			this.xtraScrollableControl1.Controls.Add(this.buttonTestGetCMV);
			this.xtraScrollableControl1.Controls.Add(this.simpleButtonAddWeight);
			this.xtraScrollableControl1.Controls.Add(this.simpleButtonAddWeightSet);
			this.xtraScrollableControl1.Controls.Add(this.dgvWeightSetDetails);
			this.xtraScrollableControl1.Controls.Add(this.labelControlWS);
			this.xtraScrollableControl1.Controls.Add(this.labelControlWSD);
			this.xtraScrollableControl1.Controls.Add(this.dgvWeightSet);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Size = new System.Drawing.Size(883, 602);
			this.xtraScrollableControl1.TabIndex = 20;
			// buttonTestGetCMV
			this.buttonTestGetCMV.Location = new System.Drawing.Point(411, 350);
			this.buttonTestGetCMV.Name = "buttonTestGetCMV";
			this.buttonTestGetCMV.Size = new System.Drawing.Size(96, 23);
			this.buttonTestGetCMV.TabIndex = 25;
			this.buttonTestGetCMV.Text = "test GetCMV";
			this.buttonTestGetCMV.Visible = false;
			this.buttonTestGetCMV.Click += new System.EventHandler(this.ButtonTestGetCMV_Click);
			// simpleButtonAddWeight
			this.simpleButtonAddWeight.Location = new System.Drawing.Point(263, 321);
			this.simpleButtonAddWeight.Name = "simpleButtonAddWeight";
			this.simpleButtonAddWeight.Size = new System.Drawing.Size(118, 23);
			this.simpleButtonAddWeight.TabIndex = 24;
			this.simpleButtonAddWeight.Text = "Add Weight";
			this.simpleButtonAddWeight.Click += new System.EventHandler(this.SimpleButtonAddWeight_Click);
			// simpleButtonAddWeightSet
			this.simpleButtonAddWeightSet.Location = new System.Drawing.Point(742, 18);
			this.simpleButtonAddWeightSet.Name = "simpleButtonAddWeightSet";
			this.simpleButtonAddWeightSet.Size = new System.Drawing.Size(118, 23);
			this.simpleButtonAddWeightSet.TabIndex = 22;
			this.simpleButtonAddWeightSet.Text = "Add Weight Set";
			this.simpleButtonAddWeightSet.Click += new System.EventHandler(this.SimpleButtonAddWeightSet_Click);
			// WeightSetModule
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Controls.Add(this.panelCommands);
			this.Name = "WeightSetModule";
			this.Size = new System.Drawing.Size(984, 602);
			this.Load += new System.EventHandler(this.WeightSetModule_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvWeightSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvWeightSetDetails)).EndInit();
			this.xtraScrollableControl1.ResumeLayout(false);
			this.xtraScrollableControl1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton buttonExit;
		private System.Windows.Forms.DataGridView dgvWeightSet;
		private DevExpress.XtraEditors.LabelControl labelControlWS;
		private DevExpress.XtraEditors.LabelControl labelControlWSD;
		private System.Windows.Forms.DataGridView dgvWeightSetDetails;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAddWeightSet;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAddWeight;
		private DevExpress.XtraEditors.SimpleButton buttonSaveToXml;
		private DevExpress.XtraEditors.SimpleButton buttonTestGetCMV;
	}
}
