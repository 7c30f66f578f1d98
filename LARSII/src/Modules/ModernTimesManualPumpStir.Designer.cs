namespace LARSII.Modules
{
    partial class ModernTimesManualPumpStir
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
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancelMT = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupBoxStirrer = new System.Windows.Forms.GroupBox();
            this.buttonStirrerStart = new DevExpress.XtraEditors.SimpleButton();
            this.spinEditSpeedStirrer = new DevExpress.XtraEditors.SpinEdit();
            this.comboBoxEditStirrers = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSpeedStirrer = new DevExpress.XtraEditors.LabelControl();
            this.labelManualStirrer = new DevExpress.XtraEditors.LabelControl();
            this.buttonStirrerStop = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxPump = new System.Windows.Forms.GroupBox();
            this.labelNotePump = new DevExpress.XtraEditors.LabelControl();
            this.buttonPumpStart = new DevExpress.XtraEditors.SimpleButton();
            this.spinEditSpeedPump = new DevExpress.XtraEditors.SpinEdit();
            this.comboBoxEditPumps = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelSpeedPump = new DevExpress.XtraEditors.LabelControl();
            this.labelManualPump = new DevExpress.XtraEditors.LabelControl();
            this.buttonPumpStop = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.groupBoxStirrer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpeedStirrer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditStirrers.Properties)).BeginInit();
            this.groupBoxPump.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpeedPump.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPumps.Properties)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonCancelMT);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 441);
            this.panelCommands.TabIndex = 14;
            // 
            // buttonCancelMT
            // 
            this.buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancelMT.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancelMT.Location = new System.Drawing.Point(11, 11);
            this.buttonCancelMT.Name = "buttonCancelMT";
            this.buttonCancelMT.Size = new System.Drawing.Size(75, 48);
            this.buttonCancelMT.TabIndex = 7;
            this.buttonCancelMT.Text = "Close";
            this.buttonCancelMT.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupBoxStirrer);
            this.xtraScrollableControl1.Controls.Add(this.groupBoxPump);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(501, 441);
            this.xtraScrollableControl1.TabIndex = 22;
            // 
            // groupBoxStirrer
            // 
            this.groupBoxStirrer.Controls.Add(this.buttonStirrerStart);
            this.groupBoxStirrer.Controls.Add(this.spinEditSpeedStirrer);
            this.groupBoxStirrer.Controls.Add(this.comboBoxEditStirrers);
            this.groupBoxStirrer.Controls.Add(this.labelSpeedStirrer);
            this.groupBoxStirrer.Controls.Add(this.labelManualStirrer);
            this.groupBoxStirrer.Controls.Add(this.buttonStirrerStop);
            this.groupBoxStirrer.Location = new System.Drawing.Point(10, 201);
            this.groupBoxStirrer.Name = "groupBoxStirrer";
            this.groupBoxStirrer.Size = new System.Drawing.Size(366, 162);
            this.groupBoxStirrer.TabIndex = 9;
            this.groupBoxStirrer.TabStop = false;
            // 
            // buttonStirrerStart
            // 
            this.buttonStirrerStart.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStirrerStart.Appearance.Options.UseFont = true;
            this.buttonStirrerStart.Image = global::LARSII.Properties.Resources.Indicator_Green_24x24;
            this.buttonStirrerStart.Location = new System.Drawing.Point(162, 95);
            this.buttonStirrerStart.Name = "buttonStirrerStart";
            this.buttonStirrerStart.Size = new System.Drawing.Size(80, 35);
            this.buttonStirrerStart.TabIndex = 3;
            this.buttonStirrerStart.Text = "start";
            this.buttonStirrerStart.Click += new System.EventHandler(this.ButtonStirrerStart_Click);
            // 
            // spinEditSpeedStirrer
            // 
            this.spinEditSpeedStirrer.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditSpeedStirrer.Location = new System.Drawing.Point(79, 102);
            this.spinEditSpeedStirrer.Name = "spinEditSpeedStirrer";
            this.spinEditSpeedStirrer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinEditSpeedStirrer.Properties.Appearance.Options.UseFont = true;
            this.spinEditSpeedStirrer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditSpeedStirrer.Properties.Mask.EditMask = "(\\d)+";
            this.spinEditSpeedStirrer.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.spinEditSpeedStirrer.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditSpeedStirrer.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditSpeedStirrer.Size = new System.Drawing.Size(55, 20);
            this.spinEditSpeedStirrer.TabIndex = 7;
            // 
            // comboBoxEditStirrers
            // 
            this.comboBoxEditStirrers.Location = new System.Drawing.Point(14, 55);
            this.comboBoxEditStirrers.Name = "comboBoxEditStirrers";
            this.comboBoxEditStirrers.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEditStirrers.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditStirrers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditStirrers.Size = new System.Drawing.Size(332, 20);
            this.comboBoxEditStirrers.TabIndex = 0;
            // 
            // labelSpeedStirrer
            // 
            this.labelSpeedStirrer.Location = new System.Drawing.Point(14, 105);
            this.labelSpeedStirrer.Name = "labelSpeedStirrer";
            this.labelSpeedStirrer.Size = new System.Drawing.Size(59, 13);
            this.labelSpeedStirrer.TabIndex = 1;
            this.labelSpeedStirrer.Text = "Speed (%) :";
            // 
            // labelManualStirrer
            // 
            this.labelManualStirrer.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManualStirrer.Appearance.Options.UseFont = true;
            this.labelManualStirrer.Location = new System.Drawing.Point(14, 25);
            this.labelManualStirrer.Name = "labelManualStirrer";
            this.labelManualStirrer.Size = new System.Drawing.Size(143, 13);
            this.labelManualStirrer.TabIndex = 5;
            this.labelManualStirrer.Text = "Manual Operation: Stirrer";
            // 
            // buttonStirrerStop
            // 
            this.buttonStirrerStop.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStirrerStop.Appearance.Options.UseFont = true;
            this.buttonStirrerStop.Image = global::LARSII.Properties.Resources.Indicator_Red_24x24;
            this.buttonStirrerStop.Location = new System.Drawing.Point(266, 95);
            this.buttonStirrerStop.Name = "buttonStirrerStop";
            this.buttonStirrerStop.Size = new System.Drawing.Size(80, 35);
            this.buttonStirrerStop.TabIndex = 4;
            this.buttonStirrerStop.Text = "stop";
            this.buttonStirrerStop.Click += new System.EventHandler(this.ButtonStirrerStop_Click);
            // 
            // groupBoxPump
            // 
            this.groupBoxPump.Controls.Add(this.labelNotePump);
            this.groupBoxPump.Controls.Add(this.buttonPumpStart);
            this.groupBoxPump.Controls.Add(this.spinEditSpeedPump);
            this.groupBoxPump.Controls.Add(this.comboBoxEditPumps);
            this.groupBoxPump.Controls.Add(this.labelSpeedPump);
            this.groupBoxPump.Controls.Add(this.labelManualPump);
            this.groupBoxPump.Controls.Add(this.buttonPumpStop);
            this.groupBoxPump.Location = new System.Drawing.Point(10, 4);
            this.groupBoxPump.Name = "groupBoxPump";
            this.groupBoxPump.Size = new System.Drawing.Size(366, 191);
            this.groupBoxPump.TabIndex = 8;
            this.groupBoxPump.TabStop = false;
            // 
            // labelNotePump
            // 
            this.labelNotePump.Location = new System.Drawing.Point(13, 156);
            this.labelNotePump.Name = "labelNotePump";
            this.labelNotePump.Size = new System.Drawing.Size(165, 26);
            this.labelNotePump.TabIndex = 8;
            this.labelNotePump.Text = "SPR200:   0 ... 100%\r\nother pumps:    0% / 50% / 100%\r\n";
            // 
            // buttonPumpStart
            // 
            this.buttonPumpStart.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPumpStart.Appearance.Options.UseFont = true;
            this.buttonPumpStart.Image = global::LARSII.Properties.Resources.Indicator_Green_24x24;
            this.buttonPumpStart.Location = new System.Drawing.Point(162, 95);
            this.buttonPumpStart.Name = "buttonPumpStart";
            this.buttonPumpStart.Size = new System.Drawing.Size(80, 35);
            this.buttonPumpStart.TabIndex = 3;
            this.buttonPumpStart.Text = "start";
            this.buttonPumpStart.Click += new System.EventHandler(this.ButtonPumpStart_Click);
            // 
            // spinEditSpeedPump
            // 
            this.spinEditSpeedPump.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditSpeedPump.Location = new System.Drawing.Point(79, 102);
            this.spinEditSpeedPump.Name = "spinEditSpeedPump";
            this.spinEditSpeedPump.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinEditSpeedPump.Properties.Appearance.Options.UseFont = true;
            this.spinEditSpeedPump.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditSpeedPump.Properties.Mask.EditMask = "(\\d)+";
            this.spinEditSpeedPump.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.spinEditSpeedPump.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditSpeedPump.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditSpeedPump.Size = new System.Drawing.Size(55, 20);
            this.spinEditSpeedPump.TabIndex = 7;
            // 
            // comboBoxEditPumps
            // 
            this.comboBoxEditPumps.Location = new System.Drawing.Point(14, 55);
            this.comboBoxEditPumps.Name = "comboBoxEditPumps";
            this.comboBoxEditPumps.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxEditPumps.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditPumps.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditPumps.Size = new System.Drawing.Size(332, 20);
            this.comboBoxEditPumps.TabIndex = 0;
            // 
            // labelSpeedPump
            // 
            this.labelSpeedPump.Location = new System.Drawing.Point(14, 105);
            this.labelSpeedPump.Name = "labelSpeedPump";
            this.labelSpeedPump.Size = new System.Drawing.Size(59, 13);
            this.labelSpeedPump.TabIndex = 1;
            this.labelSpeedPump.Text = "Speed (%) :";
            // 
            // labelManualPump
            // 
            this.labelManualPump.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManualPump.Appearance.Options.UseFont = true;
            this.labelManualPump.Location = new System.Drawing.Point(14, 25);
            this.labelManualPump.Name = "labelManualPump";
            this.labelManualPump.Size = new System.Drawing.Size(138, 13);
            this.labelManualPump.TabIndex = 5;
            this.labelManualPump.Text = "Manual Operation: Pump";
            // 
            // buttonPumpStop
            // 
            this.buttonPumpStop.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPumpStop.Appearance.Options.UseFont = true;
            this.buttonPumpStop.Image = global::LARSII.Properties.Resources.Indicator_Red_24x24;
            this.buttonPumpStop.Location = new System.Drawing.Point(266, 95);
            this.buttonPumpStop.Name = "buttonPumpStop";
            this.buttonPumpStop.Size = new System.Drawing.Size(80, 35);
            this.buttonPumpStop.TabIndex = 4;
            this.buttonPumpStop.Text = "stop";
            this.buttonPumpStop.Click += new System.EventHandler(this.ButtonPumpStop_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;

            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));

            this.tableLayoutPanel3.Controls.Add(this.labelControl11, 0, 0);

            this.tableLayoutPanel3.Controls.Add(this.labelControl12, 0, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);

            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(3, 3);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(50, 13);
            this.labelControl11.TabIndex = 69;
            this.labelControl11.Text = "Rack Info:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(3, 43);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(27, 13);
            this.labelControl12.TabIndex = 70;
            this.labelControl12.Text = "Rack:";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(3, 10);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(49, 13);
            this.labelControl13.TabIndex = 71;
            this.labelControl13.Text = "Rack Size:";
            // 
            // ModernTimesManualPumpStir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "ModernTimesManualPumpStir";
            this.Size = new System.Drawing.Size(602, 441);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.groupBoxStirrer.ResumeLayout(false);
            this.groupBoxStirrer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpeedStirrer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditStirrers.Properties)).EndInit();
            this.groupBoxPump.ResumeLayout(false);
            this.groupBoxPump.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSpeedPump.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPumps.Properties)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancelMT;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelManualPump;
        private DevExpress.XtraEditors.SimpleButton buttonPumpStop;
        private DevExpress.XtraEditors.SimpleButton buttonPumpStart;
        private DevExpress.XtraEditors.LabelControl labelSpeedPump;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPumps;
        private DevExpress.XtraEditors.SpinEdit spinEditSpeedPump;
        private System.Windows.Forms.GroupBox groupBoxPump;
        private System.Windows.Forms.GroupBox groupBoxStirrer;
        private DevExpress.XtraEditors.SimpleButton buttonStirrerStart;
        private DevExpress.XtraEditors.SpinEdit spinEditSpeedStirrer;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditStirrers;
        private DevExpress.XtraEditors.LabelControl labelSpeedStirrer;
        private DevExpress.XtraEditors.LabelControl labelManualStirrer;
        private DevExpress.XtraEditors.SimpleButton buttonStirrerStop;
        private DevExpress.XtraEditors.LabelControl labelNotePump;
    }
}
