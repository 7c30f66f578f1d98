namespace LARSII.Modules
{
    partial class NextServiceDate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.rdDisabled = new System.Windows.Forms.RadioButton();
            this.rdEnabled = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.nsdNextServiceDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.labelCurrent = new DevExpress.XtraEditors.LabelControl();
            this.nsdCurrentSettingLabel = new DevExpress.XtraEditors.LabelControl();
            this.buttonLoad = new DevExpress.XtraEditors.SimpleButton();
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(355, 121);
            this.xtraScrollableControl1.Controls.Add(this.rdDisabled);
            this.xtraScrollableControl1.Controls.Add(this.rdEnabled);
            this.xtraScrollableControl1.Controls.Add(this.tableLayoutPanel1);
            this.xtraScrollableControl1.Controls.Add(this.panelControl7);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(439, 300);
            this.xtraScrollableControl1.TabIndex = 18;
            // 
            // rdDisabled
            // 
            this.rdDisabled.AutoSize = true;
            this.rdDisabled.Location = new System.Drawing.Point(17, 92);
            this.rdDisabled.Name = "rdDisabled";
            this.rdDisabled.Size = new System.Drawing.Size(65, 17);
            this.rdDisabled.TabIndex = 54;
            this.rdDisabled.TabStop = true;
            this.rdDisabled.Text = "Disabled";
            this.rdDisabled.UseVisualStyleBackColor = true;
            this.rdDisabled.CheckedChanged += new System.EventHandler(this.RdEnabled_CheckedChanged);
            // 
            // rdEnabled
            // 
            this.rdEnabled.AutoSize = true;
            this.rdEnabled.Location = new System.Drawing.Point(17, 69);
            this.rdEnabled.Name = "rdEnabled";
            this.rdEnabled.Size = new System.Drawing.Size(63, 17);
            this.rdEnabled.TabIndex = 53;
            this.rdEnabled.TabStop = true;
            this.rdEnabled.Text = "Enabled";
            this.rdEnabled.UseVisualStyleBackColor = true;
            this.rdEnabled.Checked = true;
            this.rdEnabled.CheckedChanged += new System.EventHandler(this.RdEnabled_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.Controls.Add(this.nsdNextServiceDateLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateEdit1, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(382, 46);
            this.tableLayoutPanel1.TabIndex = 51;
            // 
            // nsdNextServiceDateLabel
            // 
            this.nsdNextServiceDateLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nsdNextServiceDateLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.nsdNextServiceDateLabel.Appearance.Options.UseFont = true;
            this.nsdNextServiceDateLabel.Appearance.Options.UseForeColor = true;
            this.nsdNextServiceDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.nsdNextServiceDateLabel.Location = new System.Drawing.Point(3, 3);
            this.nsdNextServiceDateLabel.Name = "nsdNextServiceDateLabel";
            this.nsdNextServiceDateLabel.Size = new System.Drawing.Size(185, 19);
            this.nsdNextServiceDateLabel.TabIndex = 1;
            this.nsdNextServiceDateLabel.Text = "Next service date:";
            // 
            // dateEdit1
            // 
            this.dateEdit1.EditValue = null;
            this.dateEdit1.Location = new System.Drawing.Point(213, 3);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.dateEdit1.Properties.Appearance.Options.UseFont = true;
            this.dateEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit1.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.dateEdit1.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.dateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit1.Size = new System.Drawing.Size(166, 25);
            this.dateEdit1.TabIndex = 2;
            this.dateEdit1.EditValueChanged += new System.EventHandler(this.dateEdit1_EditValueChanged);
            // 
            // panelControl7
            // 
            this.panelControl7.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl7.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControl7.Appearance.Options.UseBackColor = true;
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.labelCurrent);
            this.panelControl7.Controls.Add(this.nsdCurrentSettingLabel);
            this.panelControl7.Location = new System.Drawing.Point(11, 126);
            this.panelControl7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl7.LookAndFeel.UseWindowsXPTheme = true;
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl7.Size = new System.Drawing.Size(382, 26);
            this.panelControl7.TabIndex = 50;
            // 
            // labelCurrent
            // 
            this.labelCurrent.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelCurrent.Appearance.Options.UseForeColor = true;
            this.labelCurrent.Appearance.Options.UseTextOptions = true;
            this.labelCurrent.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelCurrent.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelCurrent.Location = new System.Drawing.Point(154, 7);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(228, 13);
            this.labelCurrent.TabIndex = 11;
            this.labelCurrent.Text = "-----------";
            // 
            // nsdCurrentSettingLabel
            // 
            this.nsdCurrentSettingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nsdCurrentSettingLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.nsdCurrentSettingLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.nsdCurrentSettingLabel.Appearance.Options.UseBorderColor = true;
            this.nsdCurrentSettingLabel.Appearance.Options.UseForeColor = true;
            this.nsdCurrentSettingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.nsdCurrentSettingLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.nsdCurrentSettingLabel.Location = new System.Drawing.Point(0, 0);
            this.nsdCurrentSettingLabel.Name = "nsdCurrentSettingLabel";
            this.nsdCurrentSettingLabel.Padding = new System.Windows.Forms.Padding(6);
            this.nsdCurrentSettingLabel.Size = new System.Drawing.Size(382, 26);
            this.nsdCurrentSettingLabel.TabIndex = 4;
            this.nsdCurrentSettingLabel.Text = "Current Setting";
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonLoad.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.TabIndex = 6;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.LoadButton_Click);
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonLoad);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 300);
            this.panelCommands.TabIndex = 17;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // NextServiceDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "NextServiceDate";
            this.Size = new System.Drawing.Size(540, 300);
            this.Load += new System.EventHandler(this.NextServiceDate_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.LabelControl nsdNextServiceDateLabel;
        private DevExpress.XtraEditors.SimpleButton buttonLoad;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.LabelControl labelCurrent;
        private DevExpress.XtraEditors.LabelControl nsdCurrentSettingLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton rdDisabled;
        private System.Windows.Forms.RadioButton rdEnabled;
    }
}
