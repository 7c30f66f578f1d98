namespace LARSII.Modules
{
    partial class ModernTimesManualMechanics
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
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancelMT = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelTowerB = new DevExpress.XtraEditors.LabelControl();
            this.button_TowerArmB = new DevExpress.XtraEditors.SimpleButton();
            this.button_TowerB = new DevExpress.XtraEditors.SimpleButton();
            this.labelTowerA = new DevExpress.XtraEditors.LabelControl();
            this.labelTowerArm = new DevExpress.XtraEditors.LabelControl();
            this.button_TowerArmA = new DevExpress.XtraEditors.SimpleButton();
            this.button_TowerA = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelRackDrive = new DevExpress.XtraEditors.LabelControl();
            this.buttonRackDriveTurnCW = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRackDriveTurnCCW = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRackDriveStop = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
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
            this.panelCommands.Size = new System.Drawing.Size(101, 500);
            this.panelCommands.TabIndex = 14;
            // 
            // buttonCancelMT
            // 
            this.buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancelMT.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancelMT.Location = new System.Drawing.Point(11, 11);
            this.buttonCancelMT.Name = "buttonCancelMT";
            this.buttonCancelMT.Size = new System.Drawing.Size(75, 48);
            this.buttonCancelMT.TabIndex = 11;
            this.buttonCancelMT.Text = "Close";
            this.buttonCancelMT.Click += new System.EventHandler(this.ButtonCancelMT_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupBox3);
            this.xtraScrollableControl1.Controls.Add(this.groupBox2);
            this.xtraScrollableControl1.Controls.Add(this.groupBox1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(617, 500);
            this.xtraScrollableControl1.TabIndex = 22;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelTowerA);
            this.groupBox2.Controls.Add(this.labelTowerArm);
            this.groupBox2.Controls.Add(this.button_TowerArmA);
            this.groupBox2.Controls.Add(this.button_TowerA);
            this.groupBox2.Location = new System.Drawing.Point(12, 236);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(277, 248);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // labelTowerB
            // 
            this.labelTowerB.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTowerB.Appearance.Options.UseFont = true;
            this.labelTowerB.Location = new System.Drawing.Point(34, 54);
            this.labelTowerB.Name = "labelTowerB";
            this.labelTowerB.Size = new System.Drawing.Size(45, 13);
            this.labelTowerB.TabIndex = 16;
            this.labelTowerB.Text = "Tower B";
            // 
            // button_TowerArmB
            // 
            this.button_TowerArmB.Image = global::LARSII.Properties.Resources.arrow_hor_green_100x25;
            this.button_TowerArmB.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_TowerArmB.Location = new System.Drawing.Point(103, 86);
            this.button_TowerArmB.Name = "button_TowerArmB";
            this.button_TowerArmB.Size = new System.Drawing.Size(120, 40);
            this.button_TowerArmB.TabIndex = 7;
            this.button_TowerArmB.Click += new System.EventHandler(this.ButtonTowerMove_Click);
            // 
            // button_TowerB
            // 
            this.button_TowerB.Image = global::LARSII.Properties.Resources.arrow_vert_blue_25x100;
            this.button_TowerB.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_TowerB.Location = new System.Drawing.Point(35, 86);
            this.button_TowerB.Name = "button_TowerB";
            this.button_TowerB.Size = new System.Drawing.Size(40, 130);
            this.button_TowerB.TabIndex = 9;
            this.button_TowerB.Click += new System.EventHandler(this.ButtonTowerMove_Click);
            // 
            // labelTowerA
            // 
            this.labelTowerA.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTowerA.Appearance.Options.UseFont = true;
            this.labelTowerA.Location = new System.Drawing.Point(34, 54);
            this.labelTowerA.Name = "labelTowerA";
            this.labelTowerA.Size = new System.Drawing.Size(47, 13);
            this.labelTowerA.TabIndex = 11;
            this.labelTowerA.Text = "Tower A";
            // 
            // labelTowerArm
            // 
            this.labelTowerArm.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTowerArm.Appearance.Options.UseFont = true;
            this.labelTowerArm.Location = new System.Drawing.Point(17, 21);
            this.labelTowerArm.Name = "labelTowerArm";
            this.labelTowerArm.Size = new System.Drawing.Size(180, 13);
            this.labelTowerArm.TabIndex = 3;
            this.labelTowerArm.Text = "Manual Operation: Tower && Arm";
            // 
            // button_TowerArmA
            // 
            this.button_TowerArmA.Image = global::LARSII.Properties.Resources.arrow_hor_green_100x25;
            this.button_TowerArmA.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_TowerArmA.Location = new System.Drawing.Point(103, 86);
            this.button_TowerArmA.Name = "button_TowerArmA";
            this.button_TowerArmA.Size = new System.Drawing.Size(120, 40);
            this.button_TowerArmA.TabIndex = 3;
            this.button_TowerArmA.Click += new System.EventHandler(this.ButtonTowerMove_Click);
            // 
            // button_TowerA
            // 
            this.button_TowerA.Image = global::LARSII.Properties.Resources.arrow_vert_blue_25x100;
            this.button_TowerA.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.button_TowerA.Location = new System.Drawing.Point(35, 86);
            this.button_TowerA.Name = "button_TowerA";
            this.button_TowerA.Size = new System.Drawing.Size(40, 130);
            this.button_TowerA.TabIndex = 5;
            this.button_TowerA.Click += new System.EventHandler(this.ButtonTowerMove_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelRackDrive);
            this.groupBox1.Controls.Add(this.buttonRackDriveTurnCW);
            this.groupBox1.Controls.Add(this.buttonRackDriveTurnCCW);
            this.groupBox1.Controls.Add(this.buttonRackDriveStop);
            this.groupBox1.Location = new System.Drawing.Point(12, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 219);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // labelRackDrive
            // 
            this.labelRackDrive.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRackDrive.Appearance.Options.UseFont = true;
            this.labelRackDrive.Location = new System.Drawing.Point(17, 21);
            this.labelRackDrive.Name = "labelRackDrive";
            this.labelRackDrive.Size = new System.Drawing.Size(167, 13);
            this.labelRackDrive.TabIndex = 3;
            this.labelRackDrive.Text = "Manual Operation: Rack Drive";
            // 
            // buttonRackDriveTurnCW
            // 
            this.buttonRackDriveTurnCW.Image = global::LARSII.Properties.Resources.Rotate_CW_80;
            this.buttonRackDriveTurnCW.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRackDriveTurnCW.Location = new System.Drawing.Point(164, 50);
            this.buttonRackDriveTurnCW.Name = "buttonRackDriveTurnCW";
            this.buttonRackDriveTurnCW.Size = new System.Drawing.Size(90, 90);
            this.buttonRackDriveTurnCW.TabIndex = 1;
            this.buttonRackDriveTurnCW.Click += new System.EventHandler(this.ButtonRackDriveTurn_Click);
            // 
            // buttonRackDriveTurnCCW
            // 
            this.buttonRackDriveTurnCCW.Image = global::LARSII.Properties.Resources.Rotate_CCW_80;
            this.buttonRackDriveTurnCCW.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRackDriveTurnCCW.Location = new System.Drawing.Point(35, 51);
            this.buttonRackDriveTurnCCW.Name = "buttonRackDriveTurnCCW";
            this.buttonRackDriveTurnCCW.Size = new System.Drawing.Size(90, 90);
            this.buttonRackDriveTurnCCW.TabIndex = 0;
            this.buttonRackDriveTurnCCW.Click += new System.EventHandler(this.ButtonRackDriveTurn_Click);
            // 
            // buttonRackDriveStop
            // 
            this.buttonRackDriveStop.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRackDriveStop.Appearance.ForeColor = System.Drawing.Color.Red;
            this.buttonRackDriveStop.Appearance.Options.UseFont = true;
            this.buttonRackDriveStop.Appearance.Options.UseForeColor = true;
            this.buttonRackDriveStop.Location = new System.Drawing.Point(101, 161);
            this.buttonRackDriveStop.Name = "buttonRackDriveStop";
            this.buttonRackDriveStop.Size = new System.Drawing.Size(85, 40);
            this.buttonRackDriveStop.TabIndex = 2;
            this.buttonRackDriveStop.Text = "STOP";
            this.buttonRackDriveStop.Click += new System.EventHandler(this.ButtonRackDriveStop_Click);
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelTowerB);
            this.groupBox3.Controls.Add(this.button_TowerB);
            this.groupBox3.Controls.Add(this.button_TowerArmB);
            this.groupBox3.Location = new System.Drawing.Point(288, 236);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(277, 248);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            // 
            // ModernTimesManualMechanics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "ModernTimesManualMechanics";
            this.Size = new System.Drawing.Size(718, 500);
            this.Load += new System.EventHandler(this.ModernTimesManualMechanics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancelMT;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.LabelControl labelTowerArm;
        private DevExpress.XtraEditors.SimpleButton button_TowerArmA;
        private DevExpress.XtraEditors.SimpleButton button_TowerA;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.LabelControl labelRackDrive;
        private DevExpress.XtraEditors.SimpleButton buttonRackDriveTurnCW;
        private DevExpress.XtraEditors.SimpleButton buttonRackDriveTurnCCW;
        private DevExpress.XtraEditors.SimpleButton buttonRackDriveStop;
        private DevExpress.XtraEditors.LabelControl labelTowerA;
        private DevExpress.XtraEditors.LabelControl labelTowerB;
        private DevExpress.XtraEditors.SimpleButton button_TowerArmB;
        private DevExpress.XtraEditors.SimpleButton button_TowerB;
        private System.Windows.Forms.GroupBox groupBox3;
    }
}
