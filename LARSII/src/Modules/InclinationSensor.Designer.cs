namespace LARSII.Modules
{
	partial class InclinationSensor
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
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.mBnNext = new DevExpress.XtraEditors.SimpleButton();
			this.mBnAdjust = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
			this.mIDB = new System.Windows.Forms.PictureBox();
			this.mStBmLight = new System.Windows.Forms.PictureBox();
			this.mEdStrState = new DevExpress.XtraEditors.LabelControl();
			this.mGrpIllumination = new DevExpress.XtraEditors.GroupControl();
			this.mRdGrpIllumination = new DevExpress.XtraEditors.RadioGroup();
			this.mStStrMode = new DevExpress.XtraEditors.LabelControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			this.xtraScrollableControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mIDB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mStBmLight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGrpIllumination)).BeginInit();
			this.mGrpIllumination.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mRdGrpIllumination.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelCommands
			// 
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.mBnNext);
			this.panelCommands.Controls.Add(this.mBnAdjust);
			this.panelCommands.Controls.Add(this.buttonCancel);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelCommands.Location = new System.Drawing.Point(0, 0);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
			this.panelCommands.Size = new System.Drawing.Size(101, 272);
			this.panelCommands.TabIndex = 9;
			// 
			// mBnNext
			// 
			this.mBnNext.Image = global::LARSII.Properties.Resources.Next_16x16;
			this.mBnNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.mBnNext.Location = new System.Drawing.Point(11, 65);
			this.mBnNext.Name = "mBnNext";
			this.mBnNext.Size = new System.Drawing.Size(75, 48);
			this.mBnNext.TabIndex = 8;
			this.mBnNext.Text = "Next";
			this.mBnNext.Click += new System.EventHandler(this.NextButton_Click);
			// 
			// mBnAdjust
			// 
			this.mBnAdjust.Image = global::LARSII.Properties.Resources.Passed_16x16;
			this.mBnAdjust.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.mBnAdjust.Location = new System.Drawing.Point(11, 11);
			this.mBnAdjust.Name = "mBnAdjust";
			this.mBnAdjust.Size = new System.Drawing.Size(75, 48);
			this.mBnAdjust.TabIndex = 6;
			this.mBnAdjust.Text = "Adjust";
			this.mBnAdjust.Click += new System.EventHandler(this.AdjustButton_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
			this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonCancel.Location = new System.Drawing.Point(11, 119);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 48);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			// 
			// xtraScrollableControl1
			// 
			this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(341, 264);
			this.xtraScrollableControl1.Controls.Add(this.mIDB);
			this.xtraScrollableControl1.Controls.Add(this.mStBmLight);
			this.xtraScrollableControl1.Controls.Add(this.mEdStrState);
			this.xtraScrollableControl1.Controls.Add(this.mGrpIllumination);
			this.xtraScrollableControl1.Controls.Add(this.mStStrMode);
			this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
			this.xtraScrollableControl1.Name = "xtraScrollableControl1";
			this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
			this.xtraScrollableControl1.Size = new System.Drawing.Size(349, 272);
			this.xtraScrollableControl1.TabIndex = 10;
			// 
			// mIDB
			// 
			this.mIDB.Image = global::LARSII.Properties.Resources.Inclination_Sensor;
			this.mIDB.Location = new System.Drawing.Point(189, 53);
			this.mIDB.Name = "mIDB";
			this.mIDB.Size = new System.Drawing.Size(133, 133);
			this.mIDB.TabIndex = 7;
			this.mIDB.TabStop = false;
			// 
			// mStBmLight
			// 
			this.mStBmLight.Image = global::LARSII.Properties.Resources.Inclinometer_Light;
			this.mStBmLight.Location = new System.Drawing.Point(170, 34);
			this.mStBmLight.Name = "mStBmLight";
			this.mStBmLight.Size = new System.Drawing.Size(170, 170);
			this.mStBmLight.TabIndex = 8;
			this.mStBmLight.TabStop = false;
			// 
			// mEdStrState
			// 
			this.mEdStrState.Appearance.BackColor = System.Drawing.Color.LightYellow;
			this.mEdStrState.Appearance.ForeColor = System.Drawing.Color.Green;
			this.mEdStrState.Appearance.Image = global::LARSII.Properties.Resources.Info_16x16;
			this.mEdStrState.Appearance.Options.UseBackColor = true;
			this.mEdStrState.Appearance.Options.UseForeColor = true;
			this.mEdStrState.Appearance.Options.UseImage = true;
			this.mEdStrState.Appearance.Options.UseTextOptions = true;
			this.mEdStrState.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			this.mEdStrState.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.mEdStrState.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.mEdStrState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.mEdStrState.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.mEdStrState.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			this.mEdStrState.Location = new System.Drawing.Point(11, 215);
			this.mEdStrState.Name = "mEdStrState";
			this.mEdStrState.Padding = new System.Windows.Forms.Padding(8);
			this.mEdStrState.Size = new System.Drawing.Size(329, 46);
			this.mEdStrState.TabIndex = 6;
			// 
			// mGrpIllumination
			// 
			this.mGrpIllumination.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.mGrpIllumination.AppearanceCaption.Options.UseFont = true;
			this.mGrpIllumination.Controls.Add(this.mRdGrpIllumination);
			this.mGrpIllumination.Location = new System.Drawing.Point(12, 40);
			this.mGrpIllumination.Name = "mGrpIllumination";
			this.mGrpIllumination.Padding = new System.Windows.Forms.Padding(8);
			this.mGrpIllumination.Size = new System.Drawing.Size(148, 90);
			this.mGrpIllumination.TabIndex = 3;
			this.mGrpIllumination.Text = "Illumination";
			// 
			// mRdGrpIllumination
			// 
			this.mRdGrpIllumination.Location = new System.Drawing.Point(11, 24);
			this.mRdGrpIllumination.Name = "mRdGrpIllumination";
			this.mRdGrpIllumination.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.mRdGrpIllumination.Properties.Appearance.Options.UseBackColor = true;
			this.mRdGrpIllumination.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mRdGrpIllumination.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Off"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "On")});
			this.mRdGrpIllumination.Size = new System.Drawing.Size(100, 58);
			this.mRdGrpIllumination.TabIndex = 8;
			this.mRdGrpIllumination.SelectedIndexChanged += new System.EventHandler(this.RadioGroup2_SelectedIndexChanged);
			// 
			// mStStrMode
			// 
			this.mStStrMode.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.mStStrMode.Appearance.Options.UseFont = true;
			this.mStStrMode.Location = new System.Drawing.Point(12, 12);
			this.mStStrMode.Name = "mStStrMode";
			this.mStStrMode.Size = new System.Drawing.Size(74, 13);
			this.mStStrMode.TabIndex = 1;
			this.mStStrMode.Text = "Normal Mode";
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
			// 
			// InclinationSensor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.xtraScrollableControl1);
			this.Controls.Add(this.panelCommands);
			this.Name = "InclinationSensor";
			this.Size = new System.Drawing.Size(450, 272);
			this.Load += new System.EventHandler(this.InclinationSensor_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			this.xtraScrollableControl1.ResumeLayout(false);
			this.xtraScrollableControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mIDB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mStBmLight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGrpIllumination)).EndInit();
			this.mGrpIllumination.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mRdGrpIllumination.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton mBnAdjust;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private DevExpress.XtraEditors.SimpleButton mBnNext;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
		private DevExpress.XtraEditors.GroupControl mGrpIllumination;
		private DevExpress.XtraEditors.LabelControl mStStrMode;
		private DevExpress.XtraEditors.RadioGroup mRdGrpIllumination;
		private DevExpress.XtraEditors.LabelControl mEdStrState;
		private System.Windows.Forms.PictureBox mIDB;
		private System.Windows.Forms.PictureBox mStBmLight;
		private System.Windows.Forms.Timer timer1;
	}
}
