/*
 * Reads and changes the device's ESD algorithm mode through a LARS service activity. Loading the
 * control starts the GetESD service, and every answer returns through OnServiceNotification, which
 * fills the labels and radio buttons on success or shows a message on failure. Pressing Load with
 * a mode chosen sends SetESD; the Resumed answer asks the user to confirm, stores the values in
 * ServiceReport and runs ExecuteESD with the mode held in algomode. Cancel, closing the tab and
 * the Finished state all send Cancel, and the IsCancelled answer closes the module. Activity is
 * set in Initialize, so it must run before any button handler uses it.
 */
using System;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Data;

using DevExpress.XtraEditors;
using LARSII.Language;

namespace LARSII.Modules
{
    public partial class ESDTest : LarsModuleBase
    {
        /// <summary>
        /// Mode chosen in buttonLoad_Click, where 0 means nothing was chosen; it stays set between
        /// notifications because the Resumed branch and the ESD_SetStatusFailedOrCancelled message
        /// read it later.
        /// </summary>
        int algomode = 0;

        public ESDTest()
        {
            InitializeComponent();
        }

        #region Method - LARS Initialize -

        /// <summary>
        /// Wired to the control's Load event in InitializeComponent, so the ESD read starts as soon
        /// as the control is shown.
        /// </summary>
        private void ESDTest_Load(object sender, EventArgs e)
        {
            Initialize();
        }

        public override bool Initialize()
        {
            // The wait cursor is cleared by the Succeeded, Failure or IsCancelled notification, not
            // here.
            System.Windows.Forms.Application.UseWaitCursor = true;
            // Activity is kept on the module; the button handlers and the notification branches
            // all issue their later requests through it.
            Activity = LarsApplication.Instance.StartService(this, LarsServiceId.GetESD);
            Activity.Execute();

            return base.Initialize();
        }

        #endregion
        
        #region Button Click -
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            // Reset first so a mode from an earlier click does not carry over when neither radio
            // button is checked.
            algomode = 0;

            if (ESDSetStandard.Checked)
                algomode = (int)ESDValues.ESDSTD;
            else if(ESDSetRobust.Checked)
                algomode = (int)ESDValues.ESDROB;

            // With no radio button checked nothing is sent to the service.
            if (algomode == 0)
                return;

            // SetESD carries no mode; the service answers with Resumed, and that branch reads
            // algomode.
            Activity.Execute(ESDState.SetESD);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.UseWaitCursor = true;
            Activity.Execute(ESDState.Cancel,true);
        }
        #endregion  

        public override void Close(ModuleCloseMethod method)
        {
            // Closing the tab does not close the module here; it cancels the activity and returns,
            // and the IsCancelled notification later calls Close with Ok.
            if (method == ModuleCloseMethod.TabClosed)
            {
                this.buttonCancel_Click(this, new EventArgs());
                return;
            }

            base.Close(method);
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            ESDResult result = e.Result.Data  as ESDResult;

            string message = string.Empty;
            bool isCriticalError = false;
            
            switch (e.Result.State)
            {
                case ActivityEventState.Succeeded:
                    //Actual data received handling
                    ESDModeIndexValue.Text = result.ESDAlgoMode;
                    // Only "1" shows Standard; any other value shows Robust. For "2", Robust is
                    // shown and only ESDSetRobust is checked; a value that is neither leaves both
                    // buttons unchecked.
                    ESDModeValue.Text = result.ESDAlgoMode == "1" ? "Standard" : "Robust";
                    ESDSWIDValue.Text = result.SWIDNumber;
                    ESDSWVersionValue.Text = result.SWVersion;
                    ESDSetStandard.Checked = result.ESDAlgoMode == "1" ? true : false;
                    ESDSetRobust.Checked = result.ESDAlgoMode == "2" ? true : false;
                    System.Windows.Forms.Application.UseWaitCursor = false;

                    return true;
                case ActivityEventState.Failure:

                    // The message chosen here is shown below; isCriticalError makes the module
                    // close with Cancel after the user dismisses it.
                    switch (e.Result.Error)
                    {
                        case DevicePackageError.Core_Tool_not_connected:
                            message = "Unable to connect to the device.";
                            break;
                            
                        case DevicePackageError.EsdEsdFailed:
                            isCriticalError = true;
                            message = LanguageHelper.GetCaption("ESDnotSupported");
                            break;
                        case DevicePackageError.EsdDataError:

                            // All fields are cleared before the sub-switch so no values from an
                            // earlier read stay on screen; ESD_ConfigNotSupported then refills
                            // some of them.
                            ESDModeIndexValue.Text = string.Empty;
                            ESDModeValue.Text = string.Empty;
                            ESDSWIDValue.Text = string.Empty;
                            ESDSWVersionValue.Text = string.Empty;
                            ESDSetStandard.Checked = false;
                            ESDSetRobust.Checked = false;

                            switch (e.Result.CustomError)
                            {
                                // An empty message still reaches the message box shown after the
                                // switch.
                                case (int)ESDErrors.ESD_LightsOut :
                                    message = "";
                                    break;
                                case (int)ESDErrors.ESD_EDSNotDetected:

                                    message = LanguageHelper.GetCaption("ESDnotDetected");
                                    // EDSState is sent before the module is closed as a critical
                                    // error.
                                    Activity.Execute(ESDState.EDSState, true);
                                    isCriticalError = true;
                                    break;

                                case (int)ESDErrors.ESD_ConfigNotSupported:
                                    message = string.Format(LanguageHelper.GetCaption("ESDConfigNotSupported"), result.SWIDNumber);
                                    // Index "1" and the "Standard" text follow the same rule as
                                    // the Succeeded branch, where "1" means standard.
                                    ESDModeIndexValue.Text = "1";
                                    ESDModeValue.Text = "Standard";
                                    ESDSWIDValue.Text = result.SWIDNumber;
                                    ESDSWVersionValue.Text = result.SWVersion;
                                    isCriticalError = true;
                                    break;
                                case (int)ESDErrors.ESD_ReadStatusFailedOrCancelled:
                                    message = "";
                                    break;
                                case (int)ESDErrors.ESD_SetStatusFailedOrCancelled:
                                    // Formatted with the SW ID and the numeric algomode, for
                                    // example 2 when Robust was chosen.
                                    message = string.Format(LanguageHelper.GetCaption("ESDModeNotSupported"), result.SWIDNumber, this.algomode);
                                    break;
                                case (int)ESDErrors.ESD_SW_Not_Updated:
                                    message = "";
                                    break;

                                default:
                                    message = "Unknown Error";
                                    break;
                            }
                            break;
                        default:
                            message = "Unknown Error";
                            break;
                    }
                    
                    // Shown for every failure; the wait cursor is cleared only after a critical
                    // error has closed the module.
                    XtraMessageBox.Show(this, message, LanguageHelper.LarsII);
                    
                    if (isCriticalError)
                        Close(ModuleCloseMethod.Cancel);
                    
                    System.Windows.Forms.Application.UseWaitCursor = false;
                    return false;
                   
                case ActivityEventState.IsCancelled:

                    // Reconnection happens only when the result does not report a cancel; the cast
                    // needs the parent form to be a MainForm.
                    if (!result.IsCancelled)
                    {
                        ((MainForm)this.ParentForm).ReconnectBalance();
                    }

                    System.Windows.Forms.Application.UseWaitCursor = false;
                    Close(ModuleCloseMethod.Ok);
                    return true;
                case ActivityEventState.Resumed:
                    // Reached after SetESD. The mode text compares algomode with ESDSTD, so any
                    // other value, including ESDROB, reads as Robust.
                    message = LanguageHelper.GetCaption("ESDSetMode") + "\n\n" +
                              "ESD Mode: " + (this.algomode == (int)ESDValues.ESDSTD ? "Standard" : "Robust") +
                              "\nESD Mode Index: " + this.algomode + 
                              "\nSW Identification Number: " + ESDSWIDValue.Text +
                              "\nESD SW Version: " + ESDSWVersionValue.Text +
                              "\n\n" +
                              "After the device restarts, LARS will reconnect to the device.";
                    if (XtraMessageBox.Show(this, message, LanguageHelper.LarsII, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        System.Windows.Forms.Application.UseWaitCursor = true;
                        // Order is mode, SW ID, SW version, taken from the chosen mode and the
                        // labels filled by the last successful read.
                        string[] esd = { this.algomode.ToString(), ESDSWIDValue.Text, ESDSWVersionValue.Text};
                        DataItem dataItem = new DataItem(DataID.ESDResultData, esd, DataItemState.Updated);
                        ServiceReport.Instance.Update(dataItem);
                        // Runs only when the user presses OK; on Cancel nothing is sent and the
                        // module stays open.
                        Activity.Execute(ESDState.ExecuteESD,this.algomode);
                    }
                    return true;

                case ActivityEventState.Finished:
                    // Finished is answered with Cancel, whose IsCancelled notification then closes
                    // the module.
                    Activity.Execute(ESDState.Cancel, false);
                    return true;
            }

            // Any state not handled above is passed to the base class.
            return base.OnServiceNotification(sender, e);
        }

    }
}
