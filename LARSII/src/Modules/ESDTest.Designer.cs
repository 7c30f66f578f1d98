using DevExpress.LookAndFeel;
using LARSII.Language;
namespace LARSII.Modules
{
    partial class ESDTest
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
            this.buttonLoad = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ESDTitle = new System.Windows.Forms.Label();
            this.ESDModeLabel = new System.Windows.Forms.Label();
            this.ESDModeValue = new System.Windows.Forms.Label();
            this.ESDModeIndexLabel = new System.Windows.Forms.Label();
            this.ESDModeIndexValue = new System.Windows.Forms.Label();
            this.ESDSWIDLabel = new System.Windows.Forms.Label();
            this.ESDSWIDValue = new System.Windows.Forms.Label();
            this.linesep = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ESDSetRobust = new System.Windows.Forms.RadioButton();
            this.ESDSetStandard = new System.Windows.Forms.RadioButton();
            this.ESDSWVersionValue = new System.Windows.Forms.Label();
            this.ESDSWVersionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.panelCommands.Size = new System.Drawing.Size(101, 344);
            this.panelCommands.TabIndex = 15;
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;  
            this.buttonLoad.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;  
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.TabIndex = 8;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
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
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ESDTitle
            // 
            this.ESDTitle.AutoSize = true;
            this.ESDTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ESDTitle.Location = new System.Drawing.Point(121, 23);
            this.ESDTitle.Name = "ESDTitle";
            this.ESDTitle.Size = new System.Drawing.Size(207, 13);
            this.ESDTitle.TabIndex = 16;
            this.ESDTitle.Text = "Electrostatic Detection Information";
            // 
            // ESDModeLabel
            // 
            this.ESDModeLabel.AutoSize = true;
            this.ESDModeLabel.Location = new System.Drawing.Point(121, 55);
            this.ESDModeLabel.Name = "ESDModeLabel";
            this.ESDModeLabel.Size = new System.Drawing.Size(92, 13);
            this.ESDModeLabel.TabIndex = 17;
            this.ESDModeLabel.Text = "ESD Mode           :";
            // 
            // ESDModeValue
            // 
            this.ESDModeValue.AutoSize = true;
            this.ESDModeValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ESDModeValue.Location = new System.Drawing.Point(219, 55);
            this.ESDModeValue.Name = "ESDModeValue";
            this.ESDModeValue.Size = new System.Drawing.Size(27, 13);
            this.ESDModeValue.TabIndex = 18;
            this.ESDModeValue.Text = "----";
            // 
            // ESDModeIndexLabel
            // 
            this.ESDModeIndexLabel.AutoSize = true;
            this.ESDModeIndexLabel.Location = new System.Drawing.Point(121, 79);
            this.ESDModeIndexLabel.Name = "ESDModeIndexLabel";
            this.ESDModeIndexLabel.Size = new System.Drawing.Size(93, 13);
            this.ESDModeIndexLabel.TabIndex = 19;
            this.ESDModeIndexLabel.Text = "ESD Mode Index :";
            // 
            // ESDModeIndexValue
            // 
            this.ESDModeIndexValue.AutoSize = true;
            this.ESDModeIndexValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ESDModeIndexValue.Location = new System.Drawing.Point(220, 79);
            this.ESDModeIndexValue.Name = "ESDModeIndexValue";
            this.ESDModeIndexValue.Size = new System.Drawing.Size(27, 13);
            this.ESDModeIndexValue.TabIndex = 20;
            this.ESDModeIndexValue.Text = "----";
            // 
            // ESDSWIDLabel
            // 
            this.ESDSWIDLabel.AutoSize = true;
            this.ESDSWIDLabel.Location = new System.Drawing.Point(121, 103);
            this.ESDSWIDLabel.Name = "ESDSWIDLabel";
            this.ESDSWIDLabel.Size = new System.Drawing.Size(93, 13);
            this.ESDSWIDLabel.TabIndex = 21;
            this.ESDSWIDLabel.Text = "SW ID Number    :";
            // 
            // ESDSWIDValue
            // 
            this.ESDSWIDValue.AutoSize = true;
            this.ESDSWIDValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ESDSWIDValue.Location = new System.Drawing.Point(220, 103);
            this.ESDSWIDValue.Name = "ESDSWIDValue";
            this.ESDSWIDValue.Size = new System.Drawing.Size(27, 13);
            this.ESDSWIDValue.TabIndex = 22;
            this.ESDSWIDValue.Text = "----";
            // 
            // linesep
            // 
            this.linesep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.linesep.Location = new System.Drawing.Point(123, 45);
            this.linesep.Name = "linesep";
            this.linesep.Size = new System.Drawing.Size(200, 1);
            this.linesep.TabIndex = 23;
            this.linesep.Text = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ESDSetRobust);
            this.groupBox1.Controls.Add(this.ESDSetStandard);
            this.groupBox1.Location = new System.Drawing.Point(123, 153);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 83);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            // 
            // ESDSetRobust
            // 
            this.ESDSetRobust.AutoSize = true;
            this.ESDSetRobust.Location = new System.Drawing.Point(17, 49);
            this.ESDSetRobust.Name = "ESDSetRobust";
            this.ESDSetRobust.Size = new System.Drawing.Size(107, 17);
            this.ESDSetRobust.TabIndex = 1;
            this.ESDSetRobust.TabStop = true;
            this.ESDSetRobust.Text = "Set Robust Mode";
            this.ESDSetRobust.UseVisualStyleBackColor = true;
            // 
            // ESDSetStandard
            // 
            this.ESDSetStandard.AutoSize = true;
            this.ESDSetStandard.Location = new System.Drawing.Point(17, 23);
            this.ESDSetStandard.Name = "ESDSetStandard";
            this.ESDSetStandard.Size = new System.Drawing.Size(117, 17);
            this.ESDSetStandard.TabIndex = 0;
            this.ESDSetStandard.TabStop = true;
            this.ESDSetStandard.Text = "Set Standard Mode";
            this.ESDSetStandard.UseVisualStyleBackColor = true;
            // 
            // ESDSWVersionValue
            // 
            this.ESDSWVersionValue.AutoSize = true;
            this.ESDSWVersionValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ESDSWVersionValue.Location = new System.Drawing.Point(220, 127);
            this.ESDSWVersionValue.Name = "ESDSWVersionValue";
            this.ESDSWVersionValue.Size = new System.Drawing.Size(27, 13);
            this.ESDSWVersionValue.TabIndex = 26;
            this.ESDSWVersionValue.Text = "----";
            // 
            // ESDSWVersionLabel
            // 
            this.ESDSWVersionLabel.AutoSize = true;
            this.ESDSWVersionLabel.Location = new System.Drawing.Point(121, 127);
            this.ESDSWVersionLabel.Name = "ESDSWVersionLabel";
            this.ESDSWVersionLabel.Size = new System.Drawing.Size(93, 13);
            this.ESDSWVersionLabel.TabIndex = 25;
            this.ESDSWVersionLabel.Text = "ESD SW Version  :";
            // 
            // ESDTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ESDSWVersionValue);
            this.Controls.Add(this.ESDSWVersionLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.linesep);
            this.Controls.Add(this.ESDSWIDValue);
            this.Controls.Add(this.ESDSWIDLabel);
            this.Controls.Add(this.ESDModeIndexValue);
            this.Controls.Add(this.ESDModeIndexLabel);
            this.Controls.Add(this.ESDModeValue);
            this.Controls.Add(this.ESDModeLabel);
            this.Controls.Add(this.ESDTitle);
            this.Controls.Add(this.panelCommands);
            this.Name = "ESDTest";
            this.Size = new System.Drawing.Size(484, 344);
            this.Load += new System.EventHandler(this.ESDTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonLoad;
        private System.Windows.Forms.Label ESDTitle;

        private System.Windows.Forms.Label ESDModeLabel;
        private System.Windows.Forms.Label ESDModeValue;
        private System.Windows.Forms.Label ESDModeIndexLabel;
        private System.Windows.Forms.Label ESDModeIndexValue;
        private System.Windows.Forms.Label ESDSWIDLabel;
        private System.Windows.Forms.Label ESDSWIDValue;
        private System.Windows.Forms.Label linesep;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ESDSetRobust;
        private System.Windows.Forms.RadioButton ESDSetStandard;
        private System.Windows.Forms.Label ESDSWVersionValue;
        private System.Windows.Forms.Label ESDSWVersionLabel;

    }
}
