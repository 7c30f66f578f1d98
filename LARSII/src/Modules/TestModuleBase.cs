using System;
using System.Diagnostics;
using System.Windows.Forms;
using PRIRONOR.DevicePackage.Kernel;
using PRIRONOR.Lars.Core;
using LARSII.Properties;
using LARSII.Language;
using System.Threading;
using DevExpress.XtraEditors;

namespace LARSII.Modules
{
    /// <summary>
    /// Base for device test modules. Initialize wires the Next, Reset, Undo and Cancel buttons.
    /// SetWaitState blocks or frees the buttons around a device operation. HandleErrorEvent and
    /// OnServiceNotification end the wait when the device replies.
    /// </summary>
    public class TestModuleBase : LarsModuleBase
    {
        /// <summary>
        /// Written only by SetWaitState. It is read by the Cancel hover handlers, and by both reply
        /// handlers to decide whether the wait must be cleared.
        /// </summary>
        private bool waitState = false;
        /// <summary>
        /// Set each time SetWaitState(true) runs while a NextButton exists, even if the button was
        /// already disabled. It is consumed and cleared by the next SetWaitState(false) that finds
        /// the button disabled.
        /// </summary>
        private bool nextButtonAutoDisabled = false;
        private bool manualEntry = false;

        protected bool ManualEntry
        {
            get { return manualEntry; }
            set { manualEntry = value; }
        }

        public DevExpress.XtraEditors.SimpleButton NextButton { get; set; }
        public DevExpress.XtraEditors.SimpleButton ResetButton { get; set; }
        public DevExpress.XtraEditors.SimpleButton UndoButton { get; set; }

        public Boolean ComInterfaceRequiredNotRequired { get; set; }

        public override bool Initialize()
        {
            // Unless ComInterfaceRequiredNotRequired is true, the device interface must be
            // connected. Otherwise a message is shown, the module closes with Cancel, and
            // base.Initialize is never reached.
            if (!this.ComInterfaceRequiredNotRequired && !PRIRONOR.DevicePackage.Devices.DeviceManager.Instance.Interface.Connected)
            {
                XtraMessageBox.Show(LanguageHelper.GetCaption("IDP_SERIALCOMMCLOSED"), LanguageHelper.LarsII);
                Close(ModuleCloseMethod.Cancel);
                return false;

            }
            // While Started is false, SetWaitState leaves the OK, Reset and Undo buttons
            // untouched. Only NextButton is toggled until Started is set.
            this.Started = false;
            if (NextButton != null)
            {
                // Removing the handler before adding it keeps one subscription per button, even
                // when Initialize runs again on the same buttons. Each click then fires the
                // handler once.
                NextButton.Click -= new System.EventHandler(this.NextButton_Click);
                NextButton.Click += new System.EventHandler(this.NextButton_Click);
            }
            if (ResetButton != null)
            {
                ResetButton.Click -= new System.EventHandler(this.ResetButton_Click);
                ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            }
            if (UndoButton != null)
            {
                UndoButton.Click -= new System.EventHandler(this.UndoButton_Click);
                UndoButton.Click += new System.EventHandler(this.UndoButton_Click);
            }
            // The Cancel hover handlers let the pointer over Cancel drop the wait cursor while an
            // operation runs. Cancel then looks usable during the wait.
            if (CancelButton != null)
            {
                CancelButton.MouseLeave -= new System.EventHandler(this.CancelButton_MouseLeave);
                CancelButton.MouseLeave += new System.EventHandler(this.CancelButton_MouseLeave);
            }
            if (CancelButton != null)
            {
                CancelButton.MouseEnter -= new System.EventHandler(this.CancelButton_MouseEnter);
                CancelButton.MouseEnter += new System.EventHandler(this.CancelButton_MouseEnter);
            }
            return base.Initialize();
        }
        /// <summary>
        /// Enters the wait state (true) or leaves it (false). It switches the wait cursor and
        /// disables or re-enables the action buttons to match.
        /// </summary>
        protected virtual void SetWaitState(bool state)
        {
            waitState = state;
            if (waitState)
            {
                UseWaitCursor = true;
            }
            else
            {
                UseWaitCursor = false;
                // Resetting the current cursor and the Cancel cursor undoes the AppStarting cursor
                // that CancelButton_MouseEnter may have set during the wait.
                Cursor.Current = Cursors.Default;
                if (CancelButton != null)
                    CancelButton.Cursor = Cursors.Default;
            }

            if (NextButton != null)
            {
                // This branch runs only when leaving the wait with Next already disabled. Next is
                // re-enabled only if the wait itself had disabled it.
                if (!NextButton.Enabled && !state)
                {
                    if (nextButtonAutoDisabled)
                    {
                        // A bool Tag acts as a lock that keeps Next disabled. Tag true means Next
                        // stays disabled after the wait; Tag false, null or non-bool means it is
                        // re-enabled. For example, Tag = true with the flag set leaves Enabled
                        // false, but the flag is still cleared.
                        if (NextButton.Tag != null && NextButton.Tag.GetType() == typeof(bool))
                        {
                            if (!(bool)NextButton.Tag)
                            {
                                NextButton.Enabled = true;
                            }
                        }
                        else
                        {
                            NextButton.Enabled = true;
                        }
                        nextButtonAutoDisabled = false;
                    }
                }
                else
                {
                    // Reached when entering a wait, or when leaving one with Next already enabled.
                    // Entering gives Enabled = false and sets the flag; leaving keeps it enabled.
                    NextButton.Enabled = !state;
                    if (NextButton.Enabled == false)
                    {
                        nextButtonAutoDisabled = true;
                    }
                }
            }

            // OK, Reset and Undo simply follow the inverse of the state, with no memory of their
            // earlier Enabled value, and only once Started is true.
            if (OKButton != null && Started)
                OKButton.Enabled = !state;

            if (ResetButton != null && Started)
                ResetButton.Enabled = !state;

            if (UndoButton != null && Started)
                UndoButton.Enabled = !state;

        }

        /// <summary>
        /// During a wait, hovering over Cancel swaps the form-wide wait cursor for AppStarting on
        /// Cancel. The user can then see that Cancel still responds.
        /// </summary>
        private void CancelButton_MouseEnter(object sender, EventArgs e)
        {
            if (waitState)
            {
                UseWaitCursor = false;
                CancelButton.Cursor = Cursors.AppStarting; ;
                Cursor.Current = Cursors.AppStarting;
            }
        }

        private void CancelButton_MouseLeave(object sender, EventArgs e)
        {
            if (waitState)
            {
                // Only the form-wide wait cursor is restored. Cancel keeps its AppStarting cursor
                // until SetWaitState(false) resets it.
                UseWaitCursor = true;
            }
        }
        /// <summary>
        /// The default Next action only enters the wait state. The wait is ended by
        /// HandleErrorEvent or OnServiceNotification when a device reply arrives.
        /// </summary>
        protected virtual void OnNextButtonClick(object sender, EventArgs e)
        {
            SetWaitState(true);
        }

        /// <summary>
        /// The private handlers forward to virtual methods. Subclasses can then override behaviour
        /// without touching the subscriptions made in Initialize.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            OnNextButtonClick(sender, e);
        }

        protected virtual void OnResetButtonClick(object sender, EventArgs e)
        {
            // Asks Activity to run the device Reset function. The Undo button does the same with
            // DevicePackageFunction.Undo.
            Activity.Execute(DevicePackageFunction.Reset);
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            OnResetButtonClick(sender, e);
        }

        protected virtual void OnUndoButtonClick(object sender, EventArgs e)
        {
            Activity.Execute(DevicePackageFunction.Undo);
        }

        private void UndoButton_Click(object sender, EventArgs e)
        {
            OnUndoButtonClick(sender, e);
        }

        #region HandleErrors

        /// <returns>Returns true if the error has been handled</returns>
        protected virtual bool HandleErrorEvent(UpdatedEventArgs e)
        {
            // The wait state is cleared before the switch, so every path, including None, frees
            // the buttons. The return value is false for some cases that still show a message,
            // such as NoResponse, overload, underload, InvalidData and InvalidState.
            if (waitState)
                SetWaitState(false);

            switch (e.Result.Error)
            {
                #region No Error
                case DevicePackageError.None:
                    return false;
                #endregion

                #region Kernel Errors
                case DevicePackageError.NoResponse:
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_UNABLETOGETREPLY"), LanguageHelper.LarsII);
                    return false;
                // CannotExecute shows its message and then closes the module with Cancel, so the
                // test cannot continue.
                case DevicePackageError.CannotExecute:
                    ShowCannotExecuteError();
                    Close(ModuleCloseMethod.Cancel);
                    return true;
                case DevicePackageError.Timeout:
                    ShowTimeoutError();
                    return true;
                case DevicePackageError.NotReady:
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDP_NOTREADY"), LanguageHelper.LarsII);
                    return true;
                #endregion

                #region WeighCommand Response
                // Weighing errors show a message and report the error as handled. The module stays
                // open.
                case DevicePackageError.WeightNotStable:
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_UNABLETOGETSTABLEWEIGHT"), LanguageHelper.LarsII);
                    return true;
                case DevicePackageError.WeightError:
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_UNABLETOGETWEIGHT"), LanguageHelper.LarsII);
                    return true;

                case DevicePackageError.BalanceOverload:
                    ShowBalanceOverloadError();
                    return false;

                case DevicePackageError.BalanceUnderload:
                    ShowBalanceUnderloadError();
                    return false;

                case DevicePackageError.InvalidData:
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_ENTRYISINVALID"), LanguageHelper.LarsII);
                    return false;
                case DevicePackageError.InvalidState:
                    ShowCannotExecuteError();
                    return false;


                case DevicePackageError.BalanceOverloadUnderload:
                    // For this error, Data must hold a Weight. Its Status picks the overload or
                    // underload message. Any other status shows no message but still returns true.
                    if (((PRIRONOR.DevicePackage.DataTypes.Weight)e.Result.Data).Status == PRIRONOR.DevicePackage.DataTypes.WeightStatus.OverLoad)
                    {
                        XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_OVERLOADSTATE"), LanguageHelper.LarsII);
                    }
                    if (((PRIRONOR.DevicePackage.DataTypes.Weight)e.Result.Data).Status == PRIRONOR.DevicePackage.DataTypes.WeightStatus.UnderLoad)
                    {
                        XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_UNDERLOADSTATE"), LanguageHelper.LarsII);
                    }
                    return true;

                case DevicePackageError.CustomError:
                    // Only OpenDoorFirst and BalanceNotStarted are handled here, and only
                    // BalanceNotStarted also closes the module. Any other custom error falls
                    // through to return false.
                    switch (e.Result.CustomError)
                    {
                        case CommandCustomError.OpenDoorFirst:
                            XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_LARS_CANT_CONTROL_DOORS"), LanguageHelper.LarsII);
                            return true;
                        case CommandCustomError.BalanceNotStarted:
                            XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_UNDERLOADOROVERLOAD"), LanguageHelper.LarsII);
                            Close(ModuleCloseMethod.Cancel);
                            return true;
                    }
                    return false;


                // A missing tolerance closes the module with Cancel after the message.
                case DevicePackageError.NoToleranceAvailable:
                    XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_NOTOLERANCEAVAILABLE"), LanguageHelper.LarsII);
                    Close(ModuleCloseMethod.Cancel);
                    return true;
                #endregion
            }
            // Any error value not listed in the switch is reported as not handled.
            return false;

        }
        #endregion

        /// <summary>
        /// Any service notification ends a pending wait and frees the buttons. It then always
        /// reports true.
        /// </summary>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            if (waitState)
                SetWaitState(false);

            return true;
        }
    }
}
