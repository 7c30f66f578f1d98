namespace LARSII.Modules.Rallara
{
    partial class ToleranceProfileDescription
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
            this.txtEditTolName = new DevExpress.XtraEditors.TextEdit();
            this.lblTolIsDefault = new DevExpress.XtraEditors.LabelControl();
            this.lblTolAllowedUnits = new DevExpress.XtraEditors.LabelControl();
            this.lblTolName = new DevExpress.XtraEditors.LabelControl();
            this.txtEditTolProfID = new DevExpress.XtraEditors.TextEdit();
            this.lblToleranceProfID = new DevExpress.XtraEditors.LabelControl();
            this.cmbBoxIsDefault = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkCmbBoxAllowedUnits = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditTolName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditTolProfID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBoxIsDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCmbBoxAllowedUnits.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtEditTolName
            // 
            this.txtEditTolName.EditValue = "";
            this.txtEditTolName.Location = new System.Drawing.Point(184, 63);
            this.txtEditTolName.Name = "txtEditTolName";
            this.txtEditTolName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditTolName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEditTolName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditTolName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditTolName.Size = new System.Drawing.Size(195, 20);
            this.txtEditTolName.TabIndex = 5;
            this.txtEditTolName.EditValueChanged += new System.EventHandler(this.txtEditTolName_EditValueChanged);
            this.txtEditTolName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEditTolName_KeyPress);
            // 
            // lblTolIsDefault
            // 
            this.lblTolIsDefault.Location = new System.Drawing.Point(22, 92);
            this.lblTolIsDefault.Name = "lblTolIsDefault";
            this.lblTolIsDefault.Size = new System.Drawing.Size(47, 13);
            this.lblTolIsDefault.TabIndex = 2;
            this.lblTolIsDefault.Text = "Is Default";
            // 
            // lblTolAllowedUnits
            // 
            this.lblTolAllowedUnits.Location = new System.Drawing.Point(22, 118);
            this.lblTolAllowedUnits.Name = "lblTolAllowedUnits";
            this.lblTolAllowedUnits.Size = new System.Drawing.Size(64, 13);
            this.lblTolAllowedUnits.TabIndex = 3;
            this.lblTolAllowedUnits.Text = "Allowed Units";
            // 
            // lblTolName
            // 
            this.lblTolName.Location = new System.Drawing.Point(22, 66);
            this.lblTolName.Name = "lblTolName";
            this.lblTolName.Size = new System.Drawing.Size(27, 13);
            this.lblTolName.TabIndex = 1;
            this.lblTolName.Text = "Name";
            // 
            // txtEditTolProfID
            // 
            this.txtEditTolProfID.EditValue = "";
            this.txtEditTolProfID.Location = new System.Drawing.Point(184, 37);
            this.txtEditTolProfID.Name = "txtEditTolProfID";
            this.txtEditTolProfID.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEditTolProfID.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtEditTolProfID.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEditTolProfID.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtEditTolProfID.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditTolProfID.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEditTolProfID.Properties.ReadOnly = true;
            this.txtEditTolProfID.Size = new System.Drawing.Size(195, 20);
            this.txtEditTolProfID.TabIndex = 4;
            // 
            // lblToleranceProfID
            // 
            this.lblToleranceProfID.Location = new System.Drawing.Point(22, 40);
            this.lblToleranceProfID.Name = "lblToleranceProfID";
            this.lblToleranceProfID.Size = new System.Drawing.Size(94, 13);
            this.lblToleranceProfID.TabIndex = 0;
            this.lblToleranceProfID.Text = "Tolerance Profile ID";
            // 
            // cmbBoxIsDefault
            // 
            this.cmbBoxIsDefault.Location = new System.Drawing.Point(184, 89);
            this.cmbBoxIsDefault.Name = "cmbBoxIsDefault";
            this.cmbBoxIsDefault.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBoxIsDefault.Properties.Items.AddRange(new object[] {
            "True",
            "False"});
            this.cmbBoxIsDefault.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbBoxIsDefault.Size = new System.Drawing.Size(100, 20);
            this.cmbBoxIsDefault.TabIndex = 6;
            this.cmbBoxIsDefault.SelectedIndexChanged += new System.EventHandler(this.cmbBoxIsDefault_SelectedIndexChanged);
            // 
            // chkCmbBoxAllowedUnits
            // 
            this.chkCmbBoxAllowedUnits.Location = new System.Drawing.Point(184, 115);
            this.chkCmbBoxAllowedUnits.Name = "chkCmbBoxAllowedUnits";
            this.chkCmbBoxAllowedUnits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chkCmbBoxAllowedUnits.Size = new System.Drawing.Size(100, 20);
            this.chkCmbBoxAllowedUnits.TabIndex = 7;
            this.chkCmbBoxAllowedUnits.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.chkCmbBoxAllowedUnits_Closed);
            // 
            // ToleranceProfileDescription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(413, 168);
            this.Controls.Add(this.chkCmbBoxAllowedUnits);
            this.Controls.Add(this.cmbBoxIsDefault);
            this.Controls.Add(this.txtEditTolName);
            this.Controls.Add(this.lblTolIsDefault);
            this.Controls.Add(this.lblTolAllowedUnits);
            this.Controls.Add(this.lblTolName);
            this.Controls.Add(this.txtEditTolProfID);
            this.Controls.Add(this.lblToleranceProfID);
            this.Name = "ToleranceProfileDescription";
            this.Size = new System.Drawing.Size(413, 168);
            ((System.ComponentModel.ISupportInitialize)(this.txtEditTolName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditTolProfID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBoxIsDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCmbBoxAllowedUnits.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Member Variables

        protected DevExpress.XtraEditors.TextEdit txtEditTolName;
        protected DevExpress.XtraEditors.LabelControl lblTolIsDefault;
        protected DevExpress.XtraEditors.LabelControl lblTolAllowedUnits;
        protected DevExpress.XtraEditors.LabelControl lblTolName;
        protected DevExpress.XtraEditors.TextEdit txtEditTolProfID;
        protected DevExpress.XtraEditors.LabelControl lblToleranceProfID;
        private DevExpress.XtraEditors.ComboBoxEdit cmbBoxIsDefault;
        private DevExpress.XtraEditors.CheckedComboBoxEdit chkCmbBoxAllowedUnits;

        #endregion
    }

}
