using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace LARSII.Modules
{
    partial class FlashLoaderModule
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public enum enumFlashLoadMode
        {
            Balance,
            Terminal,
            LV12
        }


        private PanelControl panelCommands;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Button buttonLoad;
        private Button buttonFlash;
        private SimpleButton buttonCancel;
        private Label labelSettings;
        private Label labelCurrentStatus;
        private Label statusLabel;
        private Label labelInstruction;
        private Button buttonClearRam;
        private Label labelNumber;
        private XtraScrollableControl xtraScrollableControl1;
        private ProgressBar progressBar1;
        private GroupControl flgroupControl;
        private ButtonEdit motFileName;
        private SimpleButton browseButton;
        private System.Windows.Forms.Timer timer1;
        private Button buttonCheckLV12Connect;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.buttonCheckLV12Connect = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelCurrentStatus = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.labelInstruction = new System.Windows.Forms.Label();
            this.buttonClearRam = new System.Windows.Forms.Button();
            this.labelNumber = new System.Windows.Forms.Label();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonFlash = new System.Windows.Forms.Button();
            this.labelSettings = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flgroupControl = new DevExpress.XtraEditors.GroupControl();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.motFileName = new DevExpress.XtraEditors.ButtonEdit();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgroupControl)).BeginInit();
            this.flgroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.motFileName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 514);
            this.panelCommands.TabIndex = 17;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonCancel.Location = new System.Drawing.Point(11, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.buttonCheckLV12Connect);
            this.xtraScrollableControl1.Controls.Add(this.progressBar1);
            this.xtraScrollableControl1.Controls.Add(this.labelCurrentStatus);
            this.xtraScrollableControl1.Controls.Add(this.statusLabel);
            this.xtraScrollableControl1.Controls.Add(this.labelInstruction);
            this.xtraScrollableControl1.Controls.Add(this.buttonClearRam);
            this.xtraScrollableControl1.Controls.Add(this.labelNumber);
            this.xtraScrollableControl1.Controls.Add(this.buttonLoad);
            this.xtraScrollableControl1.Controls.Add(this.buttonFlash);
            this.xtraScrollableControl1.Controls.Add(this.labelSettings);
            this.xtraScrollableControl1.Controls.Add(this.pictureBox1);
            this.xtraScrollableControl1.Controls.Add(this.flgroupControl);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(379, 514);
            this.xtraScrollableControl1.TabIndex = 18;
            // 
            // buttonCheckLV12Connect
            // 
            this.buttonCheckLV12Connect.Location = new System.Drawing.Point(23, 199);
            this.buttonCheckLV12Connect.Name = "CheckLV12Connect";
            this.buttonCheckLV12Connect.Size = new System.Drawing.Size(225, 23);
            this.buttonCheckLV12Connect.TabIndex = 11;
            this.buttonCheckLV12Connect.Text = "Check Connection";
            this.buttonCheckLV12Connect.UseVisualStyleBackColor = true;
            this.buttonCheckLV12Connect.Click += new System.EventHandler(this.CheckLV12Connect_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(7, 398);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(361, 23);
            this.progressBar1.TabIndex = 10;
            // 
            // labelCurrentStatus
            // 
            this.labelCurrentStatus.Location = new System.Drawing.Point(81, 368);
            this.labelCurrentStatus.Name = "labelCurrentStatus";
            this.labelCurrentStatus.Size = new System.Drawing.Size(282, 23);
            this.labelCurrentStatus.TabIndex = 9;
            this.labelCurrentStatus.Text = "Current Status";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(6, 368);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(42, 13);
            this.statusLabel.TabIndex = 8;
            this.statusLabel.Text = "Status:";
            // 
            // labelInstruction
            // 
            this.labelInstruction.Location = new System.Drawing.Point(6, 254);
            this.labelInstruction.Name = "labelInstruction";
            this.labelInstruction.Size = new System.Drawing.Size(357, 97);
            this.labelInstruction.TabIndex = 7;
            this.labelInstruction.Text = "Short Flash Load Instruction";
            // 
            // buttonClearRam
            // 
            this.buttonClearRam.Location = new System.Drawing.Point(23, 228);
            this.buttonClearRam.Name = "buttonClearRam";
            this.buttonClearRam.Size = new System.Drawing.Size(225, 23);
            this.buttonClearRam.TabIndex = 6;
            this.buttonClearRam.Text = "Clear RAM (AX, U/MX)";
            this.buttonClearRam.UseVisualStyleBackColor = true;
            this.buttonClearRam.Click += new System.EventHandler(this.ButtonClearRam_Click);
            // 
            // labelNumber
            // 
            this.labelNumber.AutoSize = true;
            this.labelNumber.Location = new System.Drawing.Point(6, 233);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(17, 13);
            this.labelNumber.TabIndex = 5;
            this.labelNumber.Text = "1.";
            // 
            // buttonLoad
            // 
            this.buttonLoad.Location = new System.Drawing.Point(288, 228);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 23);
            this.buttonLoad.TabIndex = 4;
            this.buttonLoad.Text = "Load";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.ButtonLoad_Click);
            // 
            // buttonFlash
            // 
            this.buttonFlash.Location = new System.Drawing.Point(288, 138);
            this.buttonFlash.Name = "buttonFlash";
            this.buttonFlash.Size = new System.Drawing.Size(75, 23);
            this.buttonFlash.TabIndex = 3;
            this.buttonFlash.Text = "Flash?";
            this.buttonFlash.UseVisualStyleBackColor = true;
            this.buttonFlash.Click += new System.EventHandler(this.ButtonFlash_Click);
            // 
            // labelSettings
            // 
            this.labelSettings.Location = new System.Drawing.Point(43, 138);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(241, 71);
            this.labelSettings.TabIndex = 2;
            this.labelSettings.Text = "Settings";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(6, 134);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(31, 27);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // flgroupControl
            // 
            this.flgroupControl.Controls.Add(this.browseButton);
            this.flgroupControl.Controls.Add(this.motFileName);
            this.flgroupControl.Location = new System.Drawing.Point(6, 14);
            this.flgroupControl.Name = "flgroupControl";
            this.flgroupControl.Size = new System.Drawing.Size(362, 100);
            this.flgroupControl.TabIndex = 0;
            this.flgroupControl.Text = "Application File";
            // 
            // browseButton
            // 
            this.browseButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.browseButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.browseButton.Location = new System.Drawing.Point(280, 69);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(77, 26);
            this.browseButton.TabIndex = 9;
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // motFileName
            // 
            this.motFileName.Location = new System.Drawing.Point(5, 42);
            this.motFileName.Name = "motFileName";
            this.motFileName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.motFileName.Size = new System.Drawing.Size(352, 20);
            this.motFileName.TabIndex = 0;
            this.motFileName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.MotFileName_ButtonClick);
            // 
            // FlashLoaderModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "FlashLoaderModule";
            this.Size = new System.Drawing.Size(480, 514);
            this.Load += new System.EventHandler(this.FlashLoaderModule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flgroupControl)).EndInit();
            this.flgroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.motFileName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
