namespace LARSII.Modules
{
    partial class CCLinearity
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonUndo = new DevExpress.XtraEditors.SimpleButton();
            this.buttonReset = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNext = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.linTargetUnit = new System.Windows.Forms.Label();
            this.linStabTimeUnit = new System.Windows.Forms.Label();
            this.linTestWeightUnit = new System.Windows.Forms.Label();
            this.linTargetValue = new DevExpress.XtraEditors.TextEdit();
            this.linTargetLabel = new DevExpress.XtraEditors.LabelControl();
            this.linStabTimeValue = new DevExpress.XtraEditors.TextEdit();
            this.linTestWeightValue = new DevExpress.XtraEditors.TextEdit();
            this.linStabTimeLabel = new DevExpress.XtraEditors.LabelControl();
            this.linTestWeightLabel = new DevExpress.XtraEditors.LabelControl();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.senSensitivityOffsetUnit = new DevExpress.XtraEditors.LabelControl();
            this.linTestResultStatus = new DevExpress.XtraEditors.LabelControl();
            this.senSensitivityOffsetValue = new DevExpress.XtraEditors.LabelControl();
            this.linTestResultLabel = new DevExpress.XtraEditors.LabelControl();
            this.linLinearityDeviationLabel = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linTargetValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linStabTimeValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linTestWeightValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUndo
            // 
            this.buttonUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonUndo.Location = new System.Drawing.Point(96, 15);
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(75, 21);
            this.buttonUndo.TabIndex = 10;
            this.buttonUndo.Text = "Undo";
            // 
            // buttonReset
            // 
            this.buttonReset.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonReset.Location = new System.Drawing.Point(177, 15);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 21);
            this.buttonReset.TabIndex = 9;
            this.buttonReset.Text = "Reset";
            // 
            // buttonNext
            // 
            this.buttonNext.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonNext.Location = new System.Drawing.Point(15, 15);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 21);
            this.buttonNext.TabIndex = 8;
            this.buttonNext.Text = "Next";
            // 
            // buttonOK
            // 
            this.buttonOK.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonOK.Location = new System.Drawing.Point(258, 15);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 21);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.buttonOK);
            this.xtraScrollableControl1.Controls.Add(this.buttonReset);
            this.xtraScrollableControl1.Controls.Add(this.buttonUndo);
            this.xtraScrollableControl1.Controls.Add(this.linTargetUnit);
            this.xtraScrollableControl1.Controls.Add(this.linStabTimeUnit);
            this.xtraScrollableControl1.Controls.Add(this.buttonNext);
            this.xtraScrollableControl1.Controls.Add(this.linTestWeightUnit);
            this.xtraScrollableControl1.Controls.Add(this.linTargetValue);
            this.xtraScrollableControl1.Controls.Add(this.linTargetLabel);
            this.xtraScrollableControl1.Controls.Add(this.linStabTimeValue);
            this.xtraScrollableControl1.Controls.Add(this.linTestWeightValue);
            this.xtraScrollableControl1.Controls.Add(this.linStabTimeLabel);
            this.xtraScrollableControl1.Controls.Add(this.linTestWeightLabel);
            this.xtraScrollableControl1.Controls.Add(this.webBrowser1);
            this.xtraScrollableControl1.Controls.Add(this.panelControl1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(736, 542);
            this.xtraScrollableControl1.TabIndex = 17;
            // 
            // linTargetUnit
            // 
            this.linTargetUnit.AutoSize = true;
            this.linTargetUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.linTargetUnit.Location = new System.Drawing.Point(664, 111);
            this.linTargetUnit.Name = "linTargetUnit";
            this.linTargetUnit.Size = new System.Drawing.Size(13, 13);
            this.linTargetUnit.TabIndex = 70;
            this.linTargetUnit.Text = "g";
            // 
            // linStabTimeUnit
            // 
            this.linStabTimeUnit.AutoSize = true;
            this.linStabTimeUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.linStabTimeUnit.Location = new System.Drawing.Point(664, 88);
            this.linStabTimeUnit.Name = "linStabTimeUnit";
            this.linStabTimeUnit.Size = new System.Drawing.Size(23, 13);
            this.linStabTimeUnit.TabIndex = 69;
            this.linStabTimeUnit.Text = "sec";
            // 
            // linTestWeightUnit
            // 
            this.linTestWeightUnit.AutoSize = true;
            this.linTestWeightUnit.ForeColor = System.Drawing.Color.SteelBlue;
            this.linTestWeightUnit.Location = new System.Drawing.Point(664, 66);
            this.linTestWeightUnit.Name = "linTestWeightUnit";
            this.linTestWeightUnit.Size = new System.Drawing.Size(29, 13);
            this.linTestWeightUnit.TabIndex = 68;
            this.linTestWeightUnit.Text = "baht";
            // 
            // linTargetValue
            // 
            this.linTargetValue.Enabled = false;
            this.linTargetValue.Location = new System.Drawing.Point(531, 106);
            this.linTargetValue.Name = "linTargetValue";
            this.linTargetValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.linTargetValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.linTargetValue.Properties.Appearance.Options.UseBackColor = true;
            this.linTargetValue.Properties.Appearance.Options.UseForeColor = true;
            this.linTargetValue.Properties.Mask.EditMask = "[0-9]*\\.[0-9]*";
            this.linTargetValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.linTargetValue.Size = new System.Drawing.Size(130, 20);
            this.linTargetValue.TabIndex = 60;
            // 
            // linTargetLabel
            // 
            this.linTargetLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.linTargetLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.linTargetLabel.Appearance.Options.UseBorderColor = true;
            this.linTargetLabel.Appearance.Options.UseForeColor = true;
            this.linTargetLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.linTargetLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.linTargetLabel.Location = new System.Drawing.Point(12, 105);
            this.linTargetLabel.Name = "linTargetLabel";
            this.linTargetLabel.Padding = new System.Windows.Forms.Padding(6);
            this.linTargetLabel.Size = new System.Drawing.Size(699, 22);
            this.linTargetLabel.TabIndex = 59;
            this.linTargetLabel.Text = "Specification";
            // 
            // linStabTimeValue
            // 
            this.linStabTimeValue.Enabled = false;
            this.linStabTimeValue.Location = new System.Drawing.Point(531, 84);
            this.linStabTimeValue.Name = "linStabTimeValue";
            this.linStabTimeValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.linStabTimeValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.linStabTimeValue.Properties.Appearance.Options.UseBackColor = true;
            this.linStabTimeValue.Properties.Appearance.Options.UseForeColor = true;
            this.linStabTimeValue.Properties.Mask.EditMask = "[0-9]*";
            this.linStabTimeValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.linStabTimeValue.Size = new System.Drawing.Size(130, 20);
            this.linStabTimeValue.TabIndex = 59;
            // 
            // linTestWeightValue
            // 
            this.linTestWeightValue.Enabled = false;
            this.linTestWeightValue.Location = new System.Drawing.Point(531, 62);
            this.linTestWeightValue.Name = "linTestWeightValue";
            this.linTestWeightValue.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.linTestWeightValue.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.linTestWeightValue.Properties.Appearance.Options.UseBackColor = true;
            this.linTestWeightValue.Properties.Appearance.Options.UseForeColor = true;
            this.linTestWeightValue.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
            this.linTestWeightValue.Properties.Mask.EditMask = "[0-9]*";
            this.linTestWeightValue.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.linTestWeightValue.Size = new System.Drawing.Size(130, 20);
            this.linTestWeightValue.TabIndex = 58;
            // 
            // linStabTimeLabel
            // 
            this.linStabTimeLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.linStabTimeLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.linStabTimeLabel.Appearance.Options.UseBorderColor = true;
            this.linStabTimeLabel.Appearance.Options.UseForeColor = true;
            this.linStabTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.linStabTimeLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.linStabTimeLabel.Location = new System.Drawing.Point(12, 83);
            this.linStabTimeLabel.Name = "linStabTimeLabel";
            this.linStabTimeLabel.Padding = new System.Windows.Forms.Padding(6);
            this.linStabTimeLabel.Size = new System.Drawing.Size(699, 22);
            this.linStabTimeLabel.TabIndex = 56;
            this.linStabTimeLabel.Text = "Stabilization Time";
            // 
            // linTestWeightLabel
            // 
            this.linTestWeightLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.linTestWeightLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.linTestWeightLabel.Appearance.Options.UseBorderColor = true;
            this.linTestWeightLabel.Appearance.Options.UseForeColor = true;
            this.linTestWeightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.linTestWeightLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.linTestWeightLabel.Location = new System.Drawing.Point(12, 61);
            this.linTestWeightLabel.Name = "linTestWeightLabel";
            this.linTestWeightLabel.Padding = new System.Windows.Forms.Padding(6);
            this.linTestWeightLabel.Size = new System.Drawing.Size(699, 22);
            this.linTestWeightLabel.TabIndex = 56;
            this.linTestWeightLabel.Text = "Nominal Weight";
            // 
            // webBrowser1
            // 
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(11, 132);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(700, 340);
            this.webBrowser1.TabIndex = 55;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl1.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pictureBox2);
            this.panelControl1.Controls.Add(this.senSensitivityOffsetUnit);
            this.panelControl1.Controls.Add(this.linTestResultStatus);
            this.panelControl1.Controls.Add(this.senSensitivityOffsetValue);
            this.panelControl1.Controls.Add(this.linTestResultLabel);
            this.panelControl1.Controls.Add(this.linLinearityDeviationLabel);
            this.panelControl1.Location = new System.Drawing.Point(11, 480);
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl1.Size = new System.Drawing.Size(700, 45);
            this.panelControl1.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.pictureBox2.Location = new System.Drawing.Point(670, 25);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // senSensitivityOffsetUnit
            // 
            this.senSensitivityOffsetUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.senSensitivityOffsetUnit.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.senSensitivityOffsetUnit.Appearance.Options.UseForeColor = true;
            this.senSensitivityOffsetUnit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senSensitivityOffsetUnit.Location = new System.Drawing.Point(665, 5);
            this.senSensitivityOffsetUnit.Name = "senSensitivityOffsetUnit";
            this.senSensitivityOffsetUnit.Size = new System.Drawing.Size(22, 13);
            this.senSensitivityOffsetUnit.TabIndex = 10;
            this.senSensitivityOffsetUnit.Text = "kg";
            // 
            // linTestResultStatus
            // 
            this.linTestResultStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linTestResultStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linTestResultStatus.Appearance.Options.UseForeColor = true;
            this.linTestResultStatus.Appearance.Options.UseTextOptions = true;
            this.linTestResultStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.linTestResultStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.linTestResultStatus.Location = new System.Drawing.Point(526, 26);
            this.linTestResultStatus.Name = "linTestResultStatus";
            this.linTestResultStatus.Size = new System.Drawing.Size(140, 13);
            this.linTestResultStatus.TabIndex = 9;
            this.linTestResultStatus.Text = "----";
            // 
            // senSensitivityOffsetValue
            // 
            this.senSensitivityOffsetValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.senSensitivityOffsetValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.senSensitivityOffsetValue.Appearance.Options.UseForeColor = true;
            this.senSensitivityOffsetValue.Appearance.Options.UseTextOptions = true;
            this.senSensitivityOffsetValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.senSensitivityOffsetValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.senSensitivityOffsetValue.Location = new System.Drawing.Point(519, 5);
            this.senSensitivityOffsetValue.Name = "senSensitivityOffsetValue";
            this.senSensitivityOffsetValue.Size = new System.Drawing.Size(140, 13);
            this.senSensitivityOffsetValue.TabIndex = 9;
            this.senSensitivityOffsetValue.Text = "0.0";
            // 
            // linTestResultLabel
            // 
            this.linTestResultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linTestResultLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.linTestResultLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linTestResultLabel.Appearance.Options.UseBorderColor = true;
            this.linTestResultLabel.Appearance.Options.UseForeColor = true;
            this.linTestResultLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.linTestResultLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.linTestResultLabel.Location = new System.Drawing.Point(1, 22);
            this.linTestResultLabel.Name = "linTestResultLabel";
            this.linTestResultLabel.Padding = new System.Windows.Forms.Padding(6);
            this.linTestResultLabel.Size = new System.Drawing.Size(700, 22);
            this.linTestResultLabel.TabIndex = 5;
            this.linTestResultLabel.Text = "Test Result";
            // 
            // linLinearityDeviationLabel
            // 
            this.linLinearityDeviationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linLinearityDeviationLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.linLinearityDeviationLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linLinearityDeviationLabel.Appearance.Options.UseBorderColor = true;
            this.linLinearityDeviationLabel.Appearance.Options.UseForeColor = true;
            this.linLinearityDeviationLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.linLinearityDeviationLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.linLinearityDeviationLabel.Location = new System.Drawing.Point(1, 1);
            this.linLinearityDeviationLabel.Name = "linLinearityDeviationLabel";
            this.linLinearityDeviationLabel.Padding = new System.Windows.Forms.Padding(6);
            this.linLinearityDeviationLabel.Size = new System.Drawing.Size(700, 22);
            this.linLinearityDeviationLabel.TabIndex = 2;
            this.linLinearityDeviationLabel.Text = "Linearity Deviation";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // CCLinearity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "CCLinearity";
            this.Size = new System.Drawing.Size(736, 542);
            this.Load += new System.EventHandler(this.CCRepeatabilityABA_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linTargetValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linStabTimeValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linTestWeightValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton buttonUndo;
        private DevExpress.XtraEditors.SimpleButton buttonReset;
        private DevExpress.XtraEditors.SimpleButton buttonNext;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.LabelControl linTestResultLabel;
        private DevExpress.XtraEditors.LabelControl linTestResultStatus;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl linLinearityDeviationLabel;
        private DevExpress.XtraEditors.LabelControl senSensitivityOffsetValue;
        private DevExpress.XtraEditors.LabelControl senSensitivityOffsetUnit;
        private DevExpress.XtraEditors.LabelControl linStabTimeLabel;
        private DevExpress.XtraEditors.TextEdit linStabTimeValue;
        private System.Windows.Forms.Label linStabTimeUnit;
        private DevExpress.XtraEditors.LabelControl linTestWeightLabel;
        private DevExpress.XtraEditors.TextEdit linTestWeightValue;
        private System.Windows.Forms.Label linTestWeightUnit;
        private DevExpress.XtraEditors.LabelControl linTargetLabel;
        private DevExpress.XtraEditors.TextEdit linTargetValue;
        private System.Windows.Forms.Label linTargetUnit;
        private System.Windows.Forms.Timer timer1;
    }
}
