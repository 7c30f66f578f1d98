/*
 * Holds the form's private delegate types and the handler that drives the password-reset service
 * dialogue with the user. The handler branches on the activity state carried in the event's
 * result. On Start it asks the user to confirm the clear and writes the answer back into the
 * result's Data. On Stopped, None or Empty it first detaches every ServiceNotify subscriber and
 * ends the current service, then reports success or the error through message boxes. It returns
 * true on every path.
 */
using PRIRONOR.Lars.Core;
using PRIRONOR.DevicePackage.Kernel;
using LARSII.Language;
using System;
using System.Timers;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using Console = System.Console;

namespace LARSII
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Private delegate types of the form; DelReadData and DelSwitchModeAndReadData match the
        /// System.Timers Elapsed signature, DelHomeBalanceDisplay_ItemClick matches a DevExpress
        /// bar item click, and delStartGalileo is the only one with a return value (ILarsModule).
        /// </summary>
        private delegate void DelConnectToDevice(bool resetServiceReport);
        private delegate void DelEnableGUI(bool enable);
        private delegate void DelHomeBalanceDisplay_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e);
        private delegate void DelInitializeInterface();
        private delegate void DelReadData(object sender, System.Timers.ElapsedEventArgs e);
        private delegate void DelSwitchModeAndReadData(object sender, System.Timers.ElapsedEventArgs e);
        private delegate void DelUpdateModuleLabel(string label);
        private delegate void DelegateCallback();
        private delegate void delDisplayErrorMessage();
        private delegate void delEnableStatusConnect(bool enable);
        private delegate void delScreenshot();
        private delegate ILarsModule delStartGalileo();
        private delegate void delTestMinWeighOnline();
        private delegate void delTestUspOnline();

        /// <summary>
        /// Wird aufgerufen wenn der Status der Service_Ereignisse in der LarsApplication geändert wird
        /// </summary>
        private bool eventServicePropertyChanged(object mySender, UpdatedEventArgs myE)
        {
            // The state is read once here and selects one branch; a state matching none of them,
            // such as a running state, falls through to return true with no action.
            PRIRONOR.DevicePackage.Kernel.ActivityEventState res = myE.Result.State;
            if (res == PRIRONOR.DevicePackage.Kernel.ActivityEventState.Start)     // Wenn der Service gestarted wird.
            {
                // The user's choice is passed back through myE.Result.Data rather than the return
                // value, so the sender reads the decision from the shared result object.
                DialogResult clearPassword;
                clearPassword = XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgClearELoaderTermPwd"), "LARS II: Password Reset", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (clearPassword == DialogResult.Yes)
                {
                    myE.Result.Data = true; 
                }
                else
                {
                    myE.Result.Data = false; 
                }
            }
            else if (res == PRIRONOR.DevicePackage.Kernel.ActivityEventState.Stopped || res == PRIRONOR.DevicePackage.Kernel.ActivityEventState.None) // End der Activity
            {
                Delegate[] invocationList;

                // Every handler in the list is removed, not only this form's, so no subscriber
                // gets further service notifications; an entry that is not a ServiceNotification
                // becomes null under as, and removing null leaves the event unchanged.
                invocationList = LarsApplication.Instance.GetServiceNotifyInvocationList();
                foreach (Delegate del in invocationList)
                    LarsApplication.Instance.ServiceNotify -= del as ServiceNotification;
                // Called only after unsubscribing, so ending the service cannot raise this handler
                // again.
                LarsApplication.Instance.EndCurrentService();

                // A state of None also ends the service, but only Stopped counts as success. Only
                // Stopped writes the report entry and shows the restart prompt.
                if (myE.Result.State == PRIRONOR.DevicePackage.Kernel.ActivityEventState.Stopped)
                {
                    //update service report
                    var newDataItem = new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.Report_PasswordReset, LanguageHelper.GetCaption("msgTermBootPwdClearOK"), PRIRONOR.DevicePackage.Kernel.DataItemState.Ok);
                    // The report entry is written before the success message is shown.
                    ServiceReport.Instance.Update(newDataItem);
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgPwdClearOK"), LanguageHelper.LarsII);

                    // The restart prompt follows the success message.
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_RESTARTBALANCE", false), LanguageHelper.LarsII);
                }
            }
            else if (res == PRIRONOR.DevicePackage.Kernel.ActivityEventState.Empty)
            {
                // Same teardown as the Stopped/None branch: unsubscribe all handlers, then end the
                // service.
                Delegate[] invocationList;

                invocationList = LarsApplication.Instance.GetServiceNotifyInvocationList();
                foreach (Delegate del in invocationList)
                    LarsApplication.Instance.ServiceNotify -= del as ServiceNotification;
                LarsApplication.Instance.EndCurrentService();
                // Err_CannotExecute gets its own message; every other error shows the generic
                // password-clear error.
                if (myE.Result.Error == PRIRONOR.DevicePackage.Kernel.DevicePackageError.Err_CannotExecute)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("msgErrorNotExecute"), LanguageHelper.LarsII);
                }
                else
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_PWDCLEARERROR"), LanguageHelper.LarsII);
                }
                // Data is cast to bool without a check; within this handler only the Start branch
                // writes it, and true there is the user's Yes.
                if ((bool)myE.Result.Data)
                {
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_RESTARTBALANCE", false), LanguageHelper.LarsII);
                }
            }
            // The result is always true, whatever the state or the user's answer.
            return true;
        }
    }
}
