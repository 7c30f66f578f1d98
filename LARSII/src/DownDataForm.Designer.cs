namespace LARSII
{
    partial class DownDataForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mDFSerialNumberEdit = new DevExpress.XtraEditors.TextEdit();
            this.mDFSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.buttonDownload = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelDownloadStatus = new DevExpress.XtraEditors.LabelControl();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.mDFSerialNumberEdit.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mDFSerialNumberEdit
            // 
            this.mDFSerialNumberEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mDFSerialNumberEdit.Location = new System.Drawing.Point(134, 12);
            this.mDFSerialNumberEdit.Name = "mDFSerialNumberEdit";
            this.mDFSerialNumberEdit.Size = new System.Drawing.Size(302, 20);
            this.mDFSerialNumberEdit.TabIndex = 0;
            // 
            // mDFSerialNumber
            // 
            this.mDFSerialNumber.Location = new System.Drawing.Point(12, 15);
            this.mDFSerialNumber.Name = "mDFSerialNumber";
            this.mDFSerialNumber.Size = new System.Drawing.Size(96, 13);
            this.mDFSerialNumber.TabIndex = 1;
            this.mDFSerialNumber.Text = "ID or Serial number:";
            // 
            // buttonDownload
            // 
            this.buttonDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDownload.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonDownload.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonDownload.Location = new System.Drawing.Point(280, 221);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(75, 48);
            this.buttonDownload.TabIndex = 4;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.Click += new System.EventHandler(this.ButtonDownload_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancel.Location = new System.Drawing.Point(361, 221);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelDownloadStatus);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Location = new System.Drawing.Point(10, 133);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(425, 75);
            this.panel1.TabIndex = 6;
            // 
            // labelDownloadStatus
            // 
            this.labelDownloadStatus.Location = new System.Drawing.Point(8, 19);
            this.labelDownloadStatus.Name = "labelDownloadStatus";
            this.labelDownloadStatus.Size = new System.Drawing.Size(0, 13);
            this.labelDownloadStatus.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(414, 17);
            this.progressBar1.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(18, 38);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(1)), "Cell data (Try Cell ID then Serial Number)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(2)), "Analog PCB data (Analog PCBAC ID)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((byte)(3)), "Device configuration file (Serial Number)")});
            this.radioGroup1.Size = new System.Drawing.Size(412, 89);
            this.radioGroup1.TabIndex = 8;
            // 
            // DownDataForm
            // 
            this.AcceptButton = this.buttonDownload;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(448, 281);
            this.Controls.Add(this.radioGroup1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.mDFSerialNumber);
            this.Controls.Add(this.mDFSerialNumberEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownDataForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Data";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DownDataForm_FormClosed);
            this.Load += new System.EventHandler(this.DownDataForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mDFSerialNumberEdit.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit mDFSerialNumberEdit;
        private DevExpress.XtraEditors.LabelControl mDFSerialNumber;
        private DevExpress.XtraEditors.SimpleButton buttonDownload;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private DevExpress.XtraEditors.LabelControl labelDownloadStatus;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.RadioGroup radioGroup1;
    }
}
