namespace LARSII.Modules
{
    partial class SelectableCalibrationModule
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Benutzerdefinierte Bereinigung der verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonLoad = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.csSelection8 = new DevExpress.XtraEditors.CheckEdit();
            this.csSelection7 = new DevExpress.XtraEditors.CheckEdit();
            this.csSelection6 = new DevExpress.XtraEditors.CheckEdit();
            this.csSelection5 = new DevExpress.XtraEditors.CheckEdit();
            this.csSelection4 = new DevExpress.XtraEditors.CheckEdit();
            this.csSelection3 = new DevExpress.XtraEditors.CheckEdit();
            this.csSelection2 = new DevExpress.XtraEditors.CheckEdit();
            this.csSelection1 = new DevExpress.XtraEditors.CheckEdit();
            this.scStatusText = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection1.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.panelCommands.Size = new System.Drawing.Size(101, 310);
            this.panelCommands.TabIndex = 11;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonLoad.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.TabIndex = 6;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.LoadButton_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(271, 291);
            this.xtraScrollableControl1.Controls.Add(this.csSelection8);
            this.xtraScrollableControl1.Controls.Add(this.csSelection7);
            this.xtraScrollableControl1.Controls.Add(this.csSelection6);
            this.xtraScrollableControl1.Controls.Add(this.csSelection5);
            this.xtraScrollableControl1.Controls.Add(this.csSelection4);
            this.xtraScrollableControl1.Controls.Add(this.csSelection3);
            this.xtraScrollableControl1.Controls.Add(this.csSelection2);
            this.xtraScrollableControl1.Controls.Add(this.csSelection1);
            this.xtraScrollableControl1.Controls.Add(this.scStatusText);
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(311, 307);
            this.xtraScrollableControl1.TabIndex = 12;
            // 
            // csSelection8
            // 
            this.csSelection8.Location = new System.Drawing.Point(21, 264);
            this.csSelection8.Name = "csSelection8";
            this.csSelection8.Properties.Caption = "Time calibration permissible";
            this.csSelection8.Size = new System.Drawing.Size(258, 19);
            this.csSelection8.TabIndex = 8;
            // 
            // csSelection7
            // 
            this.csSelection7.Location = new System.Drawing.Point(21, 232);
            this.csSelection7.Name = "csSelection7";
            this.csSelection7.Properties.Caption = "Power-on FACT active";
            this.csSelection7.Size = new System.Drawing.Size(258, 19);
            this.csSelection7.TabIndex = 7;
            // 
            // csSelection6
            // 
            this.csSelection6.Location = new System.Drawing.Point(21, 200);
            this.csSelection6.Name = "csSelection6";
            this.csSelection6.Properties.Caption = "Calibration status external";
            this.csSelection6.Size = new System.Drawing.Size(258, 19);
            this.csSelection6.TabIndex = 6;
            // 
            // csSelection5
            // 
            this.csSelection5.Location = new System.Drawing.Point(21, 168);
            this.csSelection5.Name = "csSelection5";
            this.csSelection5.Properties.Caption = "FACT status active";
            this.csSelection5.Size = new System.Drawing.Size(258, 19);
            this.csSelection5.TabIndex = 5;
            // 
            // csSelection4
            // 
            this.csSelection4.Location = new System.Drawing.Point(21, 136);
            this.csSelection4.Name = "csSelection4";
            this.csSelection4.Properties.Caption = "FACT can be switched on or off";
            this.csSelection4.Size = new System.Drawing.Size(258, 19);
            this.csSelection4.TabIndex = 4;
            // 
            // csSelection3
            // 
            this.csSelection3.Location = new System.Drawing.Point(21, 104);
            this.csSelection3.Name = "csSelection3";
            this.csSelection3.Properties.Caption = "FACT permissible";
            this.csSelection3.Size = new System.Drawing.Size(258, 19);
            this.csSelection3.TabIndex = 3;
            // 
            // csSelection2
            // 
            this.csSelection2.Location = new System.Drawing.Point(21, 72);
            this.csSelection2.Name = "csSelection2";
            this.csSelection2.Properties.Caption = "Internal calibration permissible";
            this.csSelection2.Size = new System.Drawing.Size(258, 19);
            this.csSelection2.TabIndex = 2;
            // 
            // csSelection1
            // 
            this.csSelection1.Location = new System.Drawing.Point(21, 40);
            this.csSelection1.Name = "csSelection1";
            this.csSelection1.Properties.Caption = "External calibration permissible";
            this.csSelection1.Size = new System.Drawing.Size(258, 19);
            this.csSelection1.TabIndex = 1;
            // 
            // scStatusText
            // 
            this.scStatusText.Location = new System.Drawing.Point(21, 11);
            this.scStatusText.Name = "scStatusText";
            this.scStatusText.Size = new System.Drawing.Size(59, 13);
            this.scStatusText.TabIndex = 0;
            this.scStatusText.Text = "Status Read";
            // 
            // SelectableCalibrationModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelCommands);
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "SelectableCalibrationModule";
            this.Size = new System.Drawing.Size(415, 310);
            this.Load += new System.EventHandler(this.SelectableCalibration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.csSelection1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton buttonLoad;
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.LabelControl scStatusText;
        private DevExpress.XtraEditors.CheckEdit csSelection7;
        private DevExpress.XtraEditors.CheckEdit csSelection6;
        private DevExpress.XtraEditors.CheckEdit csSelection5;
        private DevExpress.XtraEditors.CheckEdit csSelection4;
        private DevExpress.XtraEditors.CheckEdit csSelection3;
        private DevExpress.XtraEditors.CheckEdit csSelection2;
        private DevExpress.XtraEditors.CheckEdit csSelection1;
        private DevExpress.XtraEditors.CheckEdit csSelection8;
    }
}
