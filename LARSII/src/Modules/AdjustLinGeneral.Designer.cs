namespace LARSII.Modules
{
	partial class AdjustLinGeneral
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustLinGeneral));
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonNextConfirm = new DevExpress.XtraEditors.SimpleButton();
			this.weightsButton = new DevExpress.XtraEditors.SimpleButton();
			this.buttonStart = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.algStepControlStatus = new System.Windows.Forms.ComboBox();
			this.algStepControlLabel = new DevExpress.XtraEditors.LabelControl();
			this.algStepControlOptionalWeightText = new DevExpress.XtraEditors.TextEdit();
			this.algStepControlUnitLabel = new DevExpress.XtraEditors.LabelControl();
			this.algStepControlOptionalWeight = new System.Windows.Forms.CheckBox();
			this.algRefWeightLabel = new DevExpress.XtraEditors.LabelControl();
			this.algDisplayText = new DevExpress.XtraEditors.LabelControl();
			this.algStatusListView = new System.Windows.Forms.ListView();
			this.columnEvent = new System.Windows.Forms.ColumnHeader();
			this.columnTime = new System.Windows.Forms.ColumnHeader();
			this.imageEvent = new System.Windows.Forms.ImageList(this.components);
			this.algRefWeightText = new DevExpress.XtraEditors.TextEdit();
			this.algRefWeightUnit = new DevExpress.XtraEditors.LabelControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.algStepControlOptionalWeightText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.algRefWeightText.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelCommands
			// 
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonNextConfirm);
			this.panelCommands.Controls.Add(this.weightsButton);
			this.panelCommands.Controls.Add(this.buttonStart);
			this.panelCommands.Controls.Add(this.buttonCancel);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 286);
			this.panelCommands.TabIndex = 10;
			// 
			// buttonNextConfirm
			// 
			this.buttonNextConfirm.Image = global::LARSII.Properties.Resources.Next_16x16;
			this.buttonNextConfirm.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonNextConfirm.Location = new System.Drawing.Point(11, 175);
			this.buttonNextConfirm.Name = "buttonNextConfirm";
			this.buttonNextConfirm.Size = new System.Drawing.Size(75, 48);
			this.buttonNextConfirm.TabIndex = 13;
			this.buttonNextConfirm.Text = "Next Confirm";
			this.buttonNextConfirm.Visible = false;
			this.buttonNextConfirm.Click += new System.EventHandler(this.NextConfirmButton_Click);
			// 
			// weightsButton
			// 
			this.weightsButton.Enabled = false;
			this.weightsButton.Image = global::LARSII.Properties.Resources.Test_16x16;
			this.weightsButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.weightsButton.Location = new System.Drawing.Point(11, 12);
			this.weightsButton.Name = "weightsButton";
			this.weightsButton.Size = new System.Drawing.Size(75, 48);
			this.weightsButton.TabIndex = 12;
			this.weightsButton.Text = "Weights...";
			this.weightsButton.Click += new System.EventHandler(this.WeightsButton_Click);
			// 
			// buttonStart
			// 
			this.buttonStart.Image = global::LARSII.Properties.Resources.Next_16x16;
			this.buttonStart.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonStart.Location = new System.Drawing.Point(11, 67);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 48);
			this.buttonStart.TabIndex = 6;
			this.buttonStart.Text = "Start";
			this.buttonStart.Click += new System.EventHandler(this.StartButton_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.buttonCancel.Location = new System.Drawing.Point(11, 121);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 48);
			this.buttonCancel.TabIndex = 7;
			// 
			// xtraScrollableControl1
			// 
			this.xtraScrollableControl1.Controls.Add(this.algStepControlStatus);
			this.xtraScrollableControl1.Controls.Add(this.algStepControlLabel);
			this.xtraScrollableControl1.Controls.Add(this.algStepControlOptionalWeightText);
			this.xtraScrollableControl1.Controls.Add(this.algStepControlUnitLabel);
			this.xtraScrollableControl1.Controls.Add(this.algStepControlOptionalWeight);
			this.xtraScrollableControl1.Controls.Add(this.algRefWeightLabel);
			this.xtraScrollableControl1.Controls.Add(this.algDisplayText);
			this.xtraScrollableControl1.Controls.Add(this.algStatusListView);
			this.xtraScrollableControl1.Controls.Add(this.algRefWeightText);
			this.xtraScrollableControl1.Controls.Add(this.algRefWeightUnit);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
			this.xtraScrollableControl1.Size = new System.Drawing.Size(499, 286);
			this.xtraScrollableControl1.TabIndex = 11;
			// 
			// algStepControlStatus
			// 
			this.algStepControlStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.algStepControlStatus.FormattingEnabled = true;
			this.algStepControlStatus.Items.AddRange(new object[] {
			"Enabled",
			"Disabled"});
			this.algStepControlStatus.Location = new System.Drawing.Point(115, 44);
			this.algStepControlStatus.Name = "algStepControlStatus";
			this.algStepControlStatus.Size = new System.Drawing.Size(69, 21);
			this.algStepControlStatus.TabIndex = 52;
			this.algStepControlStatus.Visible = false;
			// 
			// algStepControlLabel
			// 
			this.algStepControlLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algStepControlLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.algStepControlLabel.Appearance.Options.UseFont = true;
			this.algStepControlLabel.Appearance.Options.UseForeColor = true;
			this.algStepControlLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.algStepControlLabel.Location = new System.Drawing.Point(12, 41);
			this.algStepControlLabel.Name = "algStepControlLabel";
			this.algStepControlLabel.Size = new System.Drawing.Size(103, 26);
			this.algStepControlLabel.TabIndex = 56;
			this.algStepControlLabel.Text = "Step Control:";
			this.algStepControlLabel.Visible = false;
			// 
			// algStepControlOptionalWeightText
			// 
			this.algStepControlOptionalWeightText.EditValue = "100";
			this.algStepControlOptionalWeightText.Location = new System.Drawing.Point(292, 42);
			this.algStepControlOptionalWeightText.Name = "algStepControlOptionalWeightText";
			this.algStepControlOptionalWeightText.Properties.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algStepControlOptionalWeightText.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.algStepControlOptionalWeightText.Properties.Appearance.Options.UseFont = true;
			this.algStepControlOptionalWeightText.Properties.Appearance.Options.UseForeColor = true;
			this.algStepControlOptionalWeightText.Properties.Appearance.Options.UseTextOptions = true;
			this.algStepControlOptionalWeightText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.algStepControlOptionalWeightText.Properties.Mask.BeepOnError = true;
			this.algStepControlOptionalWeightText.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
			this.algStepControlOptionalWeightText.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.algStepControlOptionalWeightText.Properties.ReadOnly = true;
			this.algStepControlOptionalWeightText.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.algStepControlOptionalWeightText.Size = new System.Drawing.Size(160, 25);
			this.algStepControlOptionalWeightText.TabIndex = 55;
			this.algStepControlOptionalWeightText.Visible = false;
			// 
			// algStepControlUnitLabel
			// 
			this.algStepControlUnitLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algStepControlUnitLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.algStepControlUnitLabel.Appearance.Options.UseFont = true;
			this.algStepControlUnitLabel.Appearance.Options.UseForeColor = true;
			this.algStepControlUnitLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.algStepControlUnitLabel.Location = new System.Drawing.Point(458, 43);
			this.algStepControlUnitLabel.Name = "algStepControlUnitLabel";
			this.algStepControlUnitLabel.Size = new System.Drawing.Size(30, 26);
			this.algStepControlUnitLabel.TabIndex = 54;
			this.algStepControlUnitLabel.Text = "kg";
			this.algStepControlUnitLabel.Visible = false;
			// 
			// algStepControlOptionalWeight
			// 
			this.algStepControlOptionalWeight.AutoSize = true;
			this.algStepControlOptionalWeight.Checked = true;
			this.algStepControlOptionalWeight.CheckState = System.Windows.Forms.CheckState.Checked;
			this.algStepControlOptionalWeight.Location = new System.Drawing.Point(232, 39);
			this.algStepControlOptionalWeight.Name = "algStepControlOptionalWeight";
			this.algStepControlOptionalWeight.Size = new System.Drawing.Size(63, 30);
			this.algStepControlOptionalWeight.TabIndex = 53;
			this.algStepControlOptionalWeight.Text = "Change\r\nWeight";
			this.algStepControlOptionalWeight.UseVisualStyleBackColor = true;
			this.algStepControlOptionalWeight.Visible = false;
			this.algStepControlOptionalWeight.CheckedChanged += new System.EventHandler(this.StepControlOptionalWeight_CheckedChanged);
			// 
			// algRefWeightLabel
			// 
			this.algRefWeightLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algRefWeightLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.algRefWeightLabel.Appearance.Options.UseFont = true;
			this.algRefWeightLabel.Appearance.Options.UseForeColor = true;
			this.algRefWeightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.algRefWeightLabel.Location = new System.Drawing.Point(12, 12);
			this.algRefWeightLabel.Name = "algRefWeightLabel";
			this.algRefWeightLabel.Size = new System.Drawing.Size(144, 26);
			this.algRefWeightLabel.TabIndex = 47;
			this.algRefWeightLabel.Text = "Reference Weight:";
			// 
			// algDisplayText
			// 
			this.algDisplayText.Appearance.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algDisplayText.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.algDisplayText.Appearance.Options.UseFont = true;
			this.algDisplayText.Appearance.Options.UseForeColor = true;
			this.algDisplayText.Appearance.Options.UseTextOptions = true;
			this.algDisplayText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.algDisplayText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.algDisplayText.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.algDisplayText.Location = new System.Drawing.Point(12, 65);
			this.algDisplayText.Name = "algDisplayText";
			this.algDisplayText.Size = new System.Drawing.Size(476, 35);
			this.algDisplayText.TabIndex = 51;
			// 
			// algStatusListView
			// 
			this.algStatusListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.algStatusListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnEvent,
			this.columnTime});
			this.algStatusListView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algStatusListView.FullRowSelect = true;
			this.algStatusListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.algStatusListView.Location = new System.Drawing.Point(12, 119);
			this.algStatusListView.MultiSelect = false;
			this.algStatusListView.Name = "algStatusListView";
			this.algStatusListView.Size = new System.Drawing.Size(476, 156);
			this.algStatusListView.SmallImageList = this.imageEvent;
			this.algStatusListView.TabIndex = 50;
			this.algStatusListView.UseCompatibleStateImageBehavior = false;
			this.algStatusListView.View = System.Windows.Forms.View.Details;
			// 
			// columnEvent
			// 
			this.columnEvent.Text = "Instruction / State";
			this.columnEvent.Width = 260;
			// 
			// columnTime
			// 
			this.columnTime.Text = "Time";
			this.columnTime.Width = 160;
			// 
			// imageEvent
			// 
			this.imageEvent.Images.AddRange(new System.Drawing.Image[] { LARSII.Properties.Resources.Info_16x16, LARSII.Properties.Resources.Passed_16x16, LARSII.Properties.Resources.Warning_32x32, LARSII.Properties.Resources.Failed_16x16 });
			this.imageEvent.TransparentColor = System.Drawing.Color.Transparent;
			this.imageEvent.Images.SetKeyName(0, "Event_Info.png");
			this.imageEvent.Images.SetKeyName(1, "Event_Check.png");
			this.imageEvent.Images.SetKeyName(2, "Event_Warning.png");
			this.imageEvent.Images.SetKeyName(3, "Event_Stop.png");
			// 
			// algRefWeightText
			// 
			this.algRefWeightText.EditValue = "100";
			this.algRefWeightText.Location = new System.Drawing.Point(292, 12);
			this.algRefWeightText.Name = "algRefWeightText";
			this.algRefWeightText.Properties.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algRefWeightText.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.algRefWeightText.Properties.Appearance.Options.UseFont = true;
			this.algRefWeightText.Properties.Appearance.Options.UseForeColor = true;
			this.algRefWeightText.Properties.Appearance.Options.UseTextOptions = true;
			this.algRefWeightText.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.algRefWeightText.Properties.Mask.BeepOnError = true;
			this.algRefWeightText.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
			this.algRefWeightText.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.algRefWeightText.Properties.ReadOnly = true;
			this.algRefWeightText.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.algRefWeightText.Size = new System.Drawing.Size(160, 25);
			this.algRefWeightText.TabIndex = 49;
			// 
			// algRefWeightUnit
			// 
			this.algRefWeightUnit.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.algRefWeightUnit.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
			this.algRefWeightUnit.Appearance.Options.UseFont = true;
			this.algRefWeightUnit.Appearance.Options.UseForeColor = true;
			this.algRefWeightUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.algRefWeightUnit.Location = new System.Drawing.Point(458, 12);
			this.algRefWeightUnit.Name = "algRefWeightUnit";
			this.algRefWeightUnit.Size = new System.Drawing.Size(30, 26);
			this.algRefWeightUnit.TabIndex = 48;
			this.algRefWeightUnit.Text = "kg";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// AdjustLinGeneral
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Controls.Add(this.panelCommands);
			this.Name = "AdjustLinGeneral";
			this.Size = new System.Drawing.Size(600, 286);
			this.Load += new System.EventHandler(this.AdjustLinGeneral_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			this.xtraScrollableControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.algStepControlOptionalWeightText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.algRefWeightText.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelCommands;
		protected DevExpress.XtraEditors.SimpleButton buttonStart;
		protected DevExpress.XtraEditors.SimpleButton buttonCancel;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
		protected DevExpress.XtraEditors.TextEdit algRefWeightText;
		protected DevExpress.XtraEditors.LabelControl algRefWeightUnit;
		protected DevExpress.XtraEditors.LabelControl algRefWeightLabel;
		private System.Windows.Forms.ListView algStatusListView;
		private System.Windows.Forms.ColumnHeader columnEvent;
		private System.Windows.Forms.ColumnHeader columnTime;
		private System.Windows.Forms.ImageList imageEvent;
		protected DevExpress.XtraEditors.LabelControl algDisplayText;
		protected DevExpress.XtraEditors.SimpleButton weightsButton;
		private System.Windows.Forms.Timer timer1;
		protected System.Windows.Forms.ComboBox algStepControlStatus;
		protected DevExpress.XtraEditors.SimpleButton buttonNextConfirm;
		protected DevExpress.XtraEditors.TextEdit algStepControlOptionalWeightText;
		protected DevExpress.XtraEditors.LabelControl algStepControlUnitLabel;
		protected DevExpress.XtraEditors.LabelControl algStepControlLabel;
		protected System.Windows.Forms.CheckBox algStepControlOptionalWeight;
	}
}
