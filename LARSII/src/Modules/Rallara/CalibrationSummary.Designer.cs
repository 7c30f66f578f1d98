namespace LARSII.Modules.Rallara
{
    partial class CalibrationSummary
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
            this.listCalibraionSummary = new System.Windows.Forms.ListView();
            this.columnPadding = new System.Windows.Forms.ColumnHeader();
            this.columnCalibrationID = new System.Windows.Forms.ColumnHeader();
            this.columnCertificateID = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.columnCalibrationDate = new System.Windows.Forms.ColumnHeader();
            this.columnNextCalibrationDate = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listCalibraionSummary
            // 
            this.listCalibraionSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listCalibraionSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnPadding,
            this.columnCalibrationID,
            this.columnCertificateID,
            this.columnDescription,
            this.columnCalibrationDate,
            this.columnNextCalibrationDate});
            this.listCalibraionSummary.FullRowSelect = true;
            this.listCalibraionSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listCalibraionSummary.HideSelection = false;
            this.listCalibraionSummary.Location = new System.Drawing.Point(3, 6);
            this.listCalibraionSummary.MultiSelect = false;
            this.listCalibraionSummary.Name = "listCalibraionSummary";
            this.listCalibraionSummary.Size = new System.Drawing.Size(666, 358);
            this.listCalibraionSummary.TabIndex = 1;
            this.listCalibraionSummary.UseCompatibleStateImageBehavior = false;
            this.listCalibraionSummary.View = System.Windows.Forms.View.Details;
            this.listCalibraionSummary.SelectedIndexChanged += new System.EventHandler(this.listCalibrationSummary_SelectedIndexChanged);
            // 
            // columnPadding
            // 
            this.columnPadding.DisplayIndex = 5;
            this.columnPadding.Width = 0;
            // 
            // columnCalibrationID
            // 
            this.columnCalibrationID.DisplayIndex = 0;
            this.columnCalibrationID.Text = "Calibration ID";
            this.columnCalibrationID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnCalibrationID.Width = 77;
            // 
            // columnCertificateID
            // 
            this.columnCertificateID.DisplayIndex = 1;
            this.columnCertificateID.Text = "Certificate ID";
            this.columnCertificateID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnCertificateID.Width = 88;
            // 
            // columnDescription
            // 
            this.columnDescription.DisplayIndex = 2;
            this.columnDescription.Text = "Description (Name)";
            this.columnDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnDescription.Width = 110;
            // 
            // columnCalibrationDate
            // 
            this.columnCalibrationDate.DisplayIndex = 3;
            this.columnCalibrationDate.Text = "Calibration Date";
            this.columnCalibrationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnCalibrationDate.Width = 103;
            // 
            // columnNextCalibrationDate
            // 
            this.columnNextCalibrationDate.DisplayIndex = 4;
            this.columnNextCalibrationDate.Text = "Next Calibration Date";
            this.columnNextCalibrationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnNextCalibrationDate.Width = 124;
            // 
            // CalibrationSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.listCalibraionSummary);
            this.Name = "CalibrationSummary";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(672, 367);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listCalibraionSummary;
        private System.Windows.Forms.ColumnHeader columnPadding;
        private System.Windows.Forms.ColumnHeader columnCalibrationID;
        private System.Windows.Forms.ColumnHeader columnCertificateID;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.ColumnHeader columnCalibrationDate;
        private System.Windows.Forms.ColumnHeader columnNextCalibrationDate;
    }
}
