namespace LARSII.Modules {
    partial class HeaterTest {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonStart = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tempTemperature = new DevExpress.XtraEditors.LabelControl();
            this.trackBarControl = new DevExpress.XtraEditors.TrackBarControl();
            this.currentTemp = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelTargetTemp = new DevExpress.XtraEditors.LabelControl();
            this.labelCurrentTemp = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonStart);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 284);
            this.panelCommands.TabIndex = 14;
            // 
            // buttonStart
            // 
            this.buttonStart.Image = global::LARSII.Properties.Resources.Next_16x16;
            this.buttonStart.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonStart.Location = new System.Drawing.Point(11, 11);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 48);
            this.buttonStart.TabIndex = 9;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.ButtonStart_Click);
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
            // 
            // tempTemperature
            // 
            this.tempTemperature.Appearance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tempTemperature.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.tempTemperature.Appearance.Options.UseFont = true;
            this.tempTemperature.Appearance.Options.UseForeColor = true;
            this.tempTemperature.Appearance.Options.UseTextOptions = true;
            this.tempTemperature.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tempTemperature.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tempTemperature.Location = new System.Drawing.Point(116, 196);
            this.tempTemperature.Name = "tempTemperature";
            this.tempTemperature.Size = new System.Drawing.Size(317, 69);
            this.tempTemperature.TabIndex = 15;
            // 
            // trackBarControl
            // 
            this.trackBarControl.EditValue = 50;
            this.trackBarControl.Location = new System.Drawing.Point(116, 84);
            this.trackBarControl.Name = "trackBarControl";
            this.trackBarControl.Properties.Maximum = 150;
            this.trackBarControl.Properties.Minimum = 50;
            this.trackBarControl.Size = new System.Drawing.Size(325, 45);
            this.trackBarControl.TabIndex = 16;
            this.trackBarControl.Value = 50;
            this.trackBarControl.EditValueChanged += new System.EventHandler(this.TrackBarControl_EditValueChanged);
            // 
            // currentTemp
            // 
            this.currentTemp.Appearance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentTemp.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.currentTemp.Appearance.Options.UseFont = true;
            this.currentTemp.Appearance.Options.UseForeColor = true;
            this.currentTemp.Appearance.Options.UseTextOptions = true;
            this.currentTemp.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.currentTemp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.currentTemp.Location = new System.Drawing.Point(277, 11);
            this.currentTemp.Name = "currentTemp";
            this.currentTemp.Size = new System.Drawing.Size(156, 67);
            this.currentTemp.TabIndex = 17;
            // 
            // labelTargetTemp
            // 
            this.labelTargetTemp.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTargetTemp.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelTargetTemp.Appearance.Options.UseFont = true;
            this.labelTargetTemp.Appearance.Options.UseForeColor = true;
            this.labelTargetTemp.Location = new System.Drawing.Point(116, 29);
            this.labelTargetTemp.Name = "labelTargetTemp";
            this.labelTargetTemp.Size = new System.Drawing.Size(156, 19);
            this.labelTargetTemp.TabIndex = 18;
            this.labelTargetTemp.Text = "Target Temperature:";
            // 
            // labelCurrentTemp
            // 
            this.labelCurrentTemp.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentTemp.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.labelCurrentTemp.Appearance.Options.UseFont = true;
            this.labelCurrentTemp.Appearance.Options.UseForeColor = true;
            this.labelCurrentTemp.Location = new System.Drawing.Point(116, 153);
            this.labelCurrentTemp.Name = "labelCurrentTemp";
            this.labelCurrentTemp.Size = new System.Drawing.Size(165, 19);
            this.labelCurrentTemp.TabIndex = 19;
            this.labelCurrentTemp.Text = "Current Temperature:";
            // 
            // HeaterTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCurrentTemp);
            this.Controls.Add(this.labelTargetTemp);
            this.Controls.Add(this.currentTemp);
            this.Controls.Add(this.trackBarControl);
            this.Controls.Add(this.tempTemperature);
            this.Controls.Add(this.panelCommands);
            this.Name = "HeaterTest";
            this.Size = new System.Drawing.Size(459, 284);
            this.Load += new System.EventHandler(this.HeaterTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.LabelControl tempTemperature;
        private DevExpress.XtraEditors.TrackBarControl trackBarControl;
        private DevExpress.XtraEditors.LabelControl currentTemp;
        private DevExpress.XtraEditors.SimpleButton buttonStart;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.LabelControl labelTargetTemp;
        private DevExpress.XtraEditors.LabelControl labelCurrentTemp;
    }
}
