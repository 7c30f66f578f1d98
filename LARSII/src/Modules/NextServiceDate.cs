/*
 * A DevExpress user control for viewing and setting a next service date, with two write paths
 * chosen by the constructor arguments. In ModernTimesMode it reads and writes the date directly
 * through the ModernTimesTest singleton. Otherwise Initialize starts a LarsApplication service
 * activity, LoadButton_Click asks that activity to write, and OnServiceNotification receives the
 * read, success and failure results. When hosted from a combo (startFromCombo), the wizard drives
 * it through StartFunction, Run and EndFunction, and the radio buttons and date editor copy their
 * state into the shared ServiceIntervalData object.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;
using PRIRONOR.DevicePackage;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core.Maintenance;

namespace LARSII.Modules
{
    /// <summary>
    /// Module for setting the next service date on the unit.
    /// </summary>
    public partial class NextServiceDate : LarsModuleBase, IServiceIntervalFunction
    {
        /// <summary>
        /// When true, the Load button and Load event go through ModernTimesTest instead of the
        /// service activity.
        /// </summary>
        bool ModernTimesMode = false;
        /// <summary>
        /// When true, the control hides its Cancel button, shows the Enabled/Disabled radios and
        /// never closes itself; Initialize then waits for StartFunction.
        /// </summary>
        bool startFromCombo = false;
        /// <summary>
        /// Shared with the caller when passed as the third argument; the radio and date handlers
        /// write into it.
        /// </summary>
        ServiceIntervalData data;

        /// <summary>
        /// Initializes a new instance of the next service date module
        /// </summary>
        public NextServiceDate(params object[] args) : base()
        {
            // The argument count decides which settings are read: args[0] and args[1] must be bool
            // and args[2] a ServiceIntervalData, or the casts throw; any other count leaves every
            // field at its default.
            if (args.Length == 1)
            {
                ModernTimesMode = (bool)args[0];
                data = new ServiceIntervalData();
            }
            else if (args.Length == 2)
            {
                ModernTimesMode = (bool)args[0];
                startFromCombo = (bool)args[1];
                data = new ServiceIntervalData();
            }
            else if(args.Length == 3)
            {
                ModernTimesMode = (bool)args[0];
                startFromCombo = (bool)args[1];
                data = (ServiceIntervalData)args[2];
            }

            InitializeComponent();

            // Typed and displayed dates follow the application's saved culture, not the thread
            // culture.
            dateEdit1.Properties.Mask.Culture = LarsApplication.SavedCultureInfo;
            dateEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;

            if(ModernTimesMode)//Use MT mode settings and controls
            {
                this.CancelButton = buttonCancel;                
            }

            if(startFromCombo)
            {
                this.buttonCancel.Visible = false;
                rdEnabled.Visible = true;
                rdDisabled.Visible = true;
            }
            else
            {
                // Outside combo mode Escape maps to Cancel and the radios are hidden, so
                // rdDisabled stays unchecked and Load writes the editor's date.
                this.CancelButton = buttonCancel;

                this.buttonCancel.Visible = true;
                rdEnabled.Visible = false;
                rdDisabled.Visible = false;
            }

            // The designer already checks rdEnabled, and RadioButton raises CheckedChanged only on
            // a real change, so the editor stays empty here until the Completed notification runs
            // the handler.
            rdEnabled.Checked = true;
        }

        #region implementation of LarsModuleBase

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            // Service results arrive later through OnServiceNotification, so Initialize returns
            // before any date is known.
            if (base.Initialize())
            {
                // Create a service activity and execute its default function
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.NextServiceDate);
                this.Activity.Execute();

                // Translate the dialog controls
                buttonCancel.Text = LARSII.Language.LanguageHelper.GetCaption("buttonCancel");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called when a service event occurred
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // Cast with as; only the Completed and Successful branches use the result.
            DateDataResult dateResult = e.Result.Data as DateDataResult;
            switch(e.Result.State)
            {
                case ActivityEventState.Completed:
                    // Unless data is read-only, rerunning the radio handler proposes today plus
                    // one year and refreshes data.
                    if(!data.SetReadOnlyMode)
                        RdEnabled_CheckedChanged(this, new EventArgs());
                    this.labelCurrent.Text = dateResult.Date.ToLongDateString();
                       break;
                case ActivityEventState.Successful:
                    // Successful means the write was confirmed. The report gets the returned item,
                    // and the label shows the written date. A standalone control closes with Ok
                    // before the change report is written.
                    ServiceReport.Instance.Update(dateResult.Data);
                    this.labelCurrent.Text = ((DateTime)dateResult.Data.Data).ToLongDateString();
                    this.buttonCancel.Text = LARSII.Language.LanguageHelper.GetCaption("buttonClose");

                    if(!startFromCombo)
                        Close(ModuleCloseMethod.Ok);

                    //write report of next service date change
                    ServiceEventsReport.Instance.WriteReport_Nextservicedatechanged((DateTime)dateResult.Data.Data);

                    break;
                case ActivityEventState.Failed:
                    // The two checks are independent. The two listed error codes show an
                    // invalid-date error. A missing default service date shows an information
                    // message and closes a standalone control with Cancel.
                    if (e.Result.Error == DevicePackageError.Err_SICS_L || e.Result.Error == DevicePackageError.Err_CustomError)
                    {
                        XtraMessageBox.Show(this.ParentForm, LARSII.Language.LanguageHelper.GetCaption("IDS_REPORT_INVALIDDATE"),
                            LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (e.Result.Error == DevicePackageError.Err_Data_NotAvailable && ((DataID)e.Result.Data) == DataID.DiDefaultServiceDate)
                    {
                        XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("IDP_NOSERVICEDATE"),
                                LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if(!startFromCombo)
                            Close(ModuleCloseMethod.Cancel);
                    }
                   
                    break;
                // Unhandled states go to the base and return its answer; handled states return
                // true.
                default: return base.OnServiceNotification(sender, e);
            }

            return true;
        }

        /// <summary>
        /// LoadButton click handler 
        /// Calls the service module to load the new settings into the device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadButton_Click(object sender, System.EventArgs e)
        {
            if(ModernTimesMode)
            {
                try
                {
                    // An empty editor yields default(DateTime), which is treated as no date
                    // entered.
                    if (this.dateEdit1.DateTime == default(DateTime))
                    {
                        XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("IDS_REPORT_INVALIDDATE"),
                            LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Formatted with the German short pattern, so 15 March 2025 becomes
                    // "15.03.2025"; the same string is shown as the current setting.
                    var date = this.dateEdit1.DateTime.ToString("d",CultureInfo.CreateSpecificCulture("de-DE"));
                    var error = PRIRONOR.ModernTimes.ModernTimesTest.Instance.SetNextServiceDate(date);
                    // A nonzero errorCode shows the formatted error and keeps the control open so
                    // the user can retry.
                    if(error.errorCode != 0)
                    {
                        XtraMessageBox.Show(this, PRIRONOR.ModernTimes.ModernTimesTest.Instance.FormatInMotionError(error), LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        this.labelCurrent.Text = date;
                        // On success the report records the new date under
                        // DiServiceMaintenanceDate as a New item before closing.
                        DataItem newDate = new DataItem(DataID.DiServiceMaintenanceDate, this.dateEdit1.DateTime, DataItemState.New);
                        ServiceReport.Instance.Update(newDate);

                        Close(ModuleCloseMethod.Ok);
                    }                    
                }
                catch(Exception dex)
                {
                    // Any exception is logged with its stack trace and shown, and the control
                    // stays open.
                    ErrorLogger.Instance.LogError(dex.Message + "\r\n" + dex.StackTrace);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "Error:\r\n" + dex.Message, LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
            }
            else
            {
                DateTime dateData = this.dateEdit1.DateTime;
                // Disabled is sent as 1 January 2050, the same value dateEdit1_EditValueChanged
                // stores for an empty editor.
                if (this.rdDisabled.Checked)
                {
                    dateData = new DateTime(2050, 1, 1);
                }
                this.Activity.Execute(DevicePackageFunction.BtWriteServiceMaintenanceData, dateData);
            }   
        }

        private void NextServiceDate_Load(object sender, EventArgs e)
        {
            if(ModernTimesMode)
            {
                // The current date comes from ModernTimesTest as a ready string, and the editor
                // proposes one year from now.
                this.labelCurrent.Text = PRIRONOR.ModernTimes.ModernTimesTest.Instance.GetNextServiceDate();
                dateEdit1.DateTime = DateTime.Now.AddYears(1);
            }
            else if (!startFromCombo)
            {
                // A standalone control starts its service here. A combo-hosted one is started by
                // StartFunction instead, so the service is not started twice.
                this.Initialize();
            }

            this.ActiveControl = dateEdit1;
        }

        /// <summary>
        /// Translates all controls
        /// </summary>
        protected override void TranslateControls()
        {
            nsdCurrentSettingLabel.Text = LARSII.Language.LanguageHelper.GetCaption("IDS_UI_CURRENTSETTING");
            nsdNextServiceDateLabel.Text = LARSII.Language.LanguageHelper.GetCaption("IDS_UI_NEXTSERVICEDATE");        
            buttonLoad.Text = LARSII.Language.LanguageHelper.GetCaption("buttonLoad");

            buttonCancel.Text = LARSII.Language.LanguageHelper.GetCaption("buttonCancel");
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // In ModernTimesMode, Cancel closes the control only while ModernTimesTest reports a
            // connection.
            if(!ModernTimesMode || PRIRONOR.ModernTimes.ModernTimesTest.Instance.Connected)
                Close(ModuleCloseMethod.Cancel);
        }
        #endregion
        #region implementation of IServiceIntervalFunction
        /// <summary>
        /// Called when the wizard's function is activated
        /// </summary>
        public void StartFunction()
        {
            // Starts the service activity and focuses the date editor so the wizard page opens
            // ready for input.
            this.Initialize();

            this.ActiveControl = dateEdit1;
            LARSII.Language.LanguageHelper.SetHelpReferenceToDefault();
        }

        /// <summary>
        /// Called when the wizard's function gets deactivated
        /// </summary>
        public void EndFunction()
        {
            // Guarded by Activity, so a second call does nothing. It ends the service,
            // unsubscribes from notifications and clears Activity.
            if (this.Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
                this.Activity = null;
            }
        }

        public void Run(params object[] args) 
        {
            // Performs the same write as pressing Load; the sender and arguments are placeholders.
            LoadButton_Click(new object(), new EventArgs());
        }
        #endregion

        private void RdEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler, so one toggle runs it twice, once for each radio.
            // Setting or clearing the editor also fires dateEdit1_EditValueChanged, which updates
            // NextServiceDateValue.
            if (rdEnabled.Checked)
            {
                dateEdit1.DateTime = DateTime.Now.AddYears(1);
                this.dateEdit1.Enabled = true;
            }
            else
            {
                dateEdit1.EditValue = null;
                this.dateEdit1.Enabled = false;
            }

            data.NextServiceDateEnabledValue = rdEnabled.Checked;
        }

        private void dateEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if(dateEdit1.EditValue == null)
            {
                // An empty editor maps to 1 January 2050, for example after Disabled is chosen,
                // matching the value LoadButton_Click sends for Disabled.
                data.NextServiceDateValue = new DateTime(2050, 1, 1);
            }
            else
            {
                data.NextServiceDateValue = dateEdit1.DateTime;
            }
        }
    }
}
