/*
 * Lets the user view and set a device's last service date through one of two paths, chosen when
 * the module is constructed. In device mode the module starts the LastServiceDate service, whose
 * Complete notification fills the current-setting label and the date editor. In that mode Load
 * queues SetServiceDate, and the outcome comes back through OnServiceNotification. In remote mode
 * the current setting is read from ModernTimesTest when the module loads, and Load writes the
 * chosen date there synchronously. Both paths record a successful write in ServiceReport. When
 * hosted from the combo, the module skips its own start-up on Load, hides Cancel and stays open
 * after a device write; StartFunction, Run and EndFunction are its IServiceIntervalFunction entry
 * points.
 */
namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data;
    using PRIRONOR.Lars.Core.Maintenance;
    using PRIRONOR.ModernTimes;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    public class LastServiceDate : LarsModuleBase, IServiceIntervalFunction
    {
        /// <summary>
        /// True sends reads and writes to the ModernTimesTest remote connection; false uses the
        /// device service through base.Activity.
        /// </summary>
        private bool ModernTimesMode = false;
        /// <summary>
        /// True when hosted from the combo: Cancel is hidden, a successful device write does not
        /// close the module, and the Load event does not start the service.
        /// </summary>
        private bool startFromCombo = false;
        /// <summary>
        /// Receives each editor change as LastServiceDateValue; within this class it is only
        /// written, never read.
        /// </summary>
        private ServiceIntervalData data;
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private IContainer components;
        private LabelControl labelCurrent;
        private LabelControl lsdCurrentSettingLabel;
        private PanelControl panelCommands;
        private PanelControl panelControl7;
        private XtraScrollableControl xtraScrollableControl1;

        private DevExpress.XtraEditors.DateEdit dateEdit1;
        private DevExpress.XtraEditors.LabelControl lsdLastServiceDateLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// args[0] is the remote-connection mode, args[1] the combo-hosted flag, args[2] the
        /// ServiceIntervalData. With one or two arguments a fresh ServiceIntervalData is created.
        /// </summary>
        public LastServiceDate(params object[] args)
        {
            // Any other argument count, including none, leaves both flags false and data null.
            // Each flag argument must be a boxed bool, or the cast throws.
            if (args.Length == 1)
            {
                this.ModernTimesMode = (bool)args[0];
                this.data = new ServiceIntervalData();
            }
            else if (args.Length == 2)
            {
                this.ModernTimesMode = (bool)args[0];
                this.startFromCombo = (bool)args[1];
                this.data = new ServiceIntervalData();
            }
            else if (args.Length == 3)
            {
                this.ModernTimesMode = (bool)args[0];
                this.startFromCombo = (bool)args[1];
                this.data = (ServiceIntervalData)args[2];
            }

            this.InitializeComponent();

            // The mask must be set after InitializeComponent, because the editor does not exist
            // until then.
            this.dateEdit1.Properties.Mask.Culture = LarsApplication.SavedCultureInfo;
            this.dateEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;

            // buttonCancel is registered as the cancel button even when it is hidden just below
            // for combo hosting.
            this.CancelButton = this.buttonCancel;
            if (this.startFromCombo == true)
            {
                this.buttonCancel.Visible = false;
            }
        }

        public override bool Initialize()
        {
            // When the base refuses, no service is started and Activity is left as it was.
            if (base.Initialize())
            {
                // The argument-less Execute right after starting the service is what produces the
                // Complete notification that fills both fields.
                base.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.LastServiceDate);
                base.Activity.Execute(new object[0]);
                // Resets the Cancel caption, since an earlier successful write may have relabelled
                // it Close.
                this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // This cast result is used only in the Complete and Successful branches; the Error
            // branch reads e.Result.Data directly with its own casts.
            DateDataResult data = e.Result.Data as DateDataResult;
            ActivityEventState state = e.Result.State;
            switch (state)
            {
                case ActivityEventState.Complete:
                    // Complete brings the current date and a proposed new date. The null test is on
                    // the raw result, so the data must be a DateDataResult.
                    if (e.Result.Data != null)
                    {
                        this.dateEdit1.DateTime = data.NewDate;
                        DateTime date = data.Date;
                        // Shown in the current culture's long date pattern, unlike the German
                        // short date the remote path shows.
                        this.labelCurrent.Text = data.Date.ToLongDateString();
                    }
                    return true;

                // Successful with data means the write succeeded. When hosted from the combo the
                // module stays open, so Cancel is relabelled Close.
                case ActivityEventState.Successful:
                    if (e.Result.Data != null)
                    {
                        ServiceReport.Instance.Update(data.Data);
                        // data.Data is the DataItem just passed to the report; its value must be a
                        // boxed DateTime or this cast throws.
                        this.labelCurrent.Text = ((DateTime)data.Data.Data).ToLongDateString();
                        this.buttonCancel.Text = LanguageHelper.GetCaption("buttonClose");
                        if (this.startFromCombo == false)
                        {
                            this.Close(ModuleCloseMethod.Ok);
                        }
                    }
                    return true;

                case ActivityEventState.Progress:
                    break;

                // Error notifications return true so the base handler never sees them. An error
                // code not listed gets no message. Progress and other states fall through to the
                // base.
                default:
                    if (state == ActivityEventState.Error)
                    {
                        // A host error whose DataID is anything other than InvalidLastSvcDate
                        // shows nothing and leaves the module open.
                        switch (e.Result.Error)
                        {
                            case DevicePackageError.DpErrValidateData:
                            case DevicePackageError.DpErrInvalidData:
                                XtraMessageBox.Show(base.ParentForm, LanguageHelper.GetCaption("IDS_REPORT_INVALIDDATE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                break;

                            case DevicePackageError.DpErrHost:
                                // For a host error the result data is a DataID, not a date. Only a
                                // missing last service date closes the module.
                                if ((DataID)e.Result.Data == DataID.InvalidLastSvcDate)
                                {
                                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_NOSERVICEDATE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Close(ModuleCloseMethod.Cancel);
                                }
                                break;

                            // Here the result data is the device's text, shown in the message and
                            // as the current setting.
                            case DevicePackageError.DpErrInvalidParameter:
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_INVALIDSETTING") + "\r\n" + ((string)e.Result.Data), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // The label then holds the device's raw text rather than a
                                // formatted date.
                                this.labelCurrent.Text = (string)e.Result.Data;
                                break;
                        }
                        return true;
                    }
                    break;
            }
            return base.OnServiceNotification(sender, e);
        }

        /// <summary>
        /// Also reached from Run, which passes arguments this method ignores.
        /// </summary>
        private void LoadButton_Click(object sender, EventArgs e)
        {
            // The remote path is synchronous and closes here on success. The device path only
            // queues SetServiceDate, and its outcome arrives later through OnServiceNotification.
            if (this.ModernTimesMode)
            {
                try
                {
                    // A cleared editor reads as DateTime.MinValue, which is rejected here before
                    // anything reaches the remote connection.
                    if (this.dateEdit1.DateTime == DateTime.MinValue)
                    {
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_REPORT_INVALIDDATE"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                       
                        // The remote connection gets the date as a German short-date string
                        // (two-digit day, month, then year, separated by dots), whatever the UI
                        // culture; the same string is then shown as the current setting.
                        string lastServiceDate = this.dateEdit1.DateTime.ToString("d", System.Globalization.CultureInfo.CreateSpecificCulture("de-DE"));
                        inMotionService.InMotionError error = ModernTimesTest.Instance.SetLastServiceDate(lastServiceDate);
                        // A non-zero code shows the formatted error and leaves both the label and
                        // the module as they were, so the user can try again.
                        if (error.errorCode != 0)
                        {
                            XtraMessageBox.Show(this, ModernTimesTest.Instance.FormatInMotionError(error), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            this.labelCurrent.Text = lastServiceDate;
                            // The report entry keeps the DateTime itself, not the German string
                            // sent to the remote connection.
                            DataItem data = new DataItem(DataID.Data214, this.dateEdit1.DateTime, DataItemState.Modified);
                           
                            ServiceReport.Instance.Update(data);

                            this.Close(ModuleCloseMethod.Ok);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the remote calls or the formatting is logged with its
                    // stack trace and shown, and the module stays open.
                    PRIRONOR.DevicePackage.Kernel.ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
                    XtraMessageBox.Show(this, "Error:\r\n" + ex.Message, LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
            }
            else
            {
                // No MinValue check is made on this path; the editor's DateTime goes to the
                // service unchanged, and any validation error comes back as a notification.
                base.Activity.Execute(new object[] { DevicePackageFunction.SetServiceDate, this.dateEdit1.DateTime });
            }
        }

        /// <summary>
        /// Runs on the Load event wired in InitializeComponent.
        /// </summary>
        private void LastServiceDate_Load(object sender, EventArgs e)
        {
            if (this.ModernTimesMode)
            {
                // The label takes the remote string as returned, without parsing it as a date; the
                // editor starts at the current time rather than at the stored date.
                this.labelCurrent.Text = ModernTimesTest.Instance.GetLastServiceDate();
                this.dateEdit1.DateTime = DateTime.Now;
            }
            else
            {
                // When hosted from the combo, the host calls StartFunction, so initialising here
                // would start the service twice.
                if (this.startFromCombo == false)
                {
                    this.Initialize();
                }
            }
            // Focus goes to the date editor in both modes.
            base.ActiveControl = this.dateEdit1;
        }

        private void DateEdit1_Popup(object sender, EventArgs e)
        {
            // Set on every popup, so the calendar offers its Today button whenever it opens.
            this.dateEdit1.Properties.ShowToday = true;
        }

        public override void Close(ModuleCloseMethod method)
        {
            base.Close(method);
        }

        /// <summary>
        /// Replaces the designer's English texts with captions looked up by key; the Cancel caption
        /// is reset here as well.
        /// </summary>
        protected override void TranslateControls()
        {
            this.lsdCurrentSettingLabel.Text = LanguageHelper.GetCaption("IDS_UI_CURRENTSETTING");
            this.lsdLastServiceDateLabel.Text = LanguageHelper.GetCaption("IDS_UI_LASTSERVICEDATE");
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");            
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the module with Ok while the remote connection is up; otherwise it
            // closes with Cancel.
            if (PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected)
            {
                Close(ModuleCloseMethod.Ok);
            }
            else
            {
                Close(ModuleCloseMethod.Cancel);
            }
        }

        #region IServiceIntervalFunction Members

        /// <summary>
        /// Starts the service the same way the Load event does in stand-alone device mode, then
        /// moves focus to the editor and resets the help reference.
        /// </summary>
        public void StartFunction()
        {
            this.Initialize();
            base.ActiveControl = this.dateEdit1;
            LanguageHelper.SetHelpReferenceToDefault();
        }

        /// <summary>
        /// Ends the application's current service, detaches this module's handler from
        /// ServiceNotify and clears Activity.
        /// </summary>
        public void EndFunction()
        {
            // The null check makes a repeated call harmless, because the service is ended and
            // unsubscribed only once.
            if (base.Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
                base.Activity = null;
            }
        }

        #endregion

        /// <summary>
        /// The arguments are ignored; this acts like pressing Load with the date in the editor.
        /// </summary>
        public void Run(params object[] args)
        {
            // A fresh sender and empty event args are enough, since LoadButton_Click uses neither.
            this.LoadButton_Click(new object(), new EventArgs());
        }

        /// <summary>
        /// Fires for every change, including those made by code, such as the Complete notification
        /// or Load setting the editor.
        /// </summary>
        private void dateEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (this.dateEdit1.EditValue != null)
            {
                // This keeps the shared data in step with the editor. A cleared editor stores
                // MinValue, the same value Load rejects.
                this.data.LastServiceDateValue = Convert.ToDateTime(this.dateEdit1.EditValue);
            }
            else
            {
                // Reached when the editor is cleared, so a cleared editor and a rejected date look
                // the same in data.
                this.data.LastServiceDateValue = DateTime.MinValue;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases components; the child controls are released by the
            // base control's disposal.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a command strip docked left with Load and Cancel, and a scrollable area holding
        /// one row with the date label and editor above the current-setting panel. It wires the
        /// Click, EditValueChanged, Popup and Load handlers, so the module's behaviour depends on
        /// this running before any of those events.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonLoad = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lsdLastServiceDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.labelCurrent = new DevExpress.XtraEditors.LabelControl();
            this.lsdCurrentSettingLabel = new DevExpress.XtraEditors.LabelControl();
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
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
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonLoad.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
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
            this.buttonCancel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.AutoScrollMinSize = new System.Drawing.Size(355, 121);
            this.xtraScrollableControl1.Controls.Add(this.tableLayoutPanel1);
            this.xtraScrollableControl1.Controls.Add(this.panelControl7);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(8);
            this.xtraScrollableControl1.Size = new System.Drawing.Size(425, 281);
            this.xtraScrollableControl1.TabIndex = 16;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.Controls.Add(this.lsdLastServiceDateLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateEdit1, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 11);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(383, 46);
            this.tableLayoutPanel1.TabIndex = 51;
            // 
            // lsdLastServiceDateLabel
            // 
            this.lsdLastServiceDateLabel.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lsdLastServiceDateLabel.Appearance.ForeColor = System.Drawing.Color.SteelBlue;
            this.lsdLastServiceDateLabel.Appearance.Options.UseFont = true;
            this.lsdLastServiceDateLabel.Appearance.Options.UseForeColor = true;
            this.lsdLastServiceDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lsdLastServiceDateLabel.Location = new System.Drawing.Point(3, 3);
            this.lsdLastServiceDateLabel.Name = "lsdLastServiceDateLabel";
            this.lsdLastServiceDateLabel.Size = new System.Drawing.Size(185, 19);
            this.lsdLastServiceDateLabel.TabIndex = 1;
            this.lsdLastServiceDateLabel.Text = "Last service date:";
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
            this.dateEdit1.Size = new System.Drawing.Size(167, 25);
            this.dateEdit1.TabIndex = 2;
            this.dateEdit1.EditValueChanged += new System.EventHandler(this.dateEdit1_EditValueChanged);
            this.dateEdit1.Popup += new System.EventHandler(this.DateEdit1_Popup);
            // 
            // panelControl7
            // 
            this.panelControl7.Appearance.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelControl7.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControl7.Appearance.Options.UseBackColor = true;
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.labelCurrent);
            this.panelControl7.Controls.Add(this.lsdCurrentSettingLabel);
            this.panelControl7.Location = new System.Drawing.Point(11, 87);
            this.panelControl7.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl7.LookAndFeel.UseWindowsXPTheme = true;
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Padding = new System.Windows.Forms.Padding(8);
            this.panelControl7.Size = new System.Drawing.Size(383, 26);
            this.panelControl7.TabIndex = 50;
            // 
            // labelCurrent
            // 
            this.labelCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCurrent.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelCurrent.Appearance.Options.UseForeColor = true;
            this.labelCurrent.Appearance.Options.UseTextOptions = true;
            this.labelCurrent.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelCurrent.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelCurrent.Location = new System.Drawing.Point(155, 7);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(228, 13);
            this.labelCurrent.TabIndex = 11;
            this.labelCurrent.Text = "-----------";
            // 
            // lsdCurrentSettingLabel
            // 
            this.lsdCurrentSettingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lsdCurrentSettingLabel.Appearance.BorderColor = System.Drawing.Color.White;
            this.lsdCurrentSettingLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lsdCurrentSettingLabel.Appearance.Options.UseBorderColor = true;
            this.lsdCurrentSettingLabel.Appearance.Options.UseForeColor = true;
            this.lsdCurrentSettingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lsdCurrentSettingLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lsdCurrentSettingLabel.Location = new System.Drawing.Point(0, 0);
            this.lsdCurrentSettingLabel.Name = "lsdCurrentSettingLabel";
            this.lsdCurrentSettingLabel.Padding = new System.Windows.Forms.Padding(6);
            this.lsdCurrentSettingLabel.Size = new System.Drawing.Size(383, 26);
            this.lsdCurrentSettingLabel.TabIndex = 4;
            this.lsdCurrentSettingLabel.Text = "Current Setting";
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
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            this.panelCommands.TabIndex = 15;
            // 
            // LastServiceDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "LastServiceDate";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new System.EventHandler(this.LastServiceDate_Load);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
