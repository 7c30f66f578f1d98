/*
 * Lets the user enter an ID or serial number, pick one of three file types and ask the Download
 * service to queue that file. Load calls Initialize, which subscribes OnServiceNotification,
 * starts the service and keeps its Activity. The Download button starts timer1 and the background
 * worker, which runs the request on a separate thread and aborts it when cancellation is
 * requested. Service updates arrive in OnServiceNotification: progress steps reset the tick
 * counter, errors reset the dialog and cancel the worker, and completion closes the form with OK.
 * If no progress arrives for about 30 ticks, Timer1_Tick cancels the worker and reports a timeout.
 */
namespace LARSII
{
    #region using

    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.DSMTools;

    #endregion

    public partial class DownDataForm : XtraForm, ILarsModule
    {
        #region Private Members

        /// <summary>
        /// Counts ticks of timer1 since the download started or since the last in-progress
        /// notification. Timer1_Tick times out once this has reached 30, so with the 1000 ms
        /// interval the wait is about 31 seconds without progress.
        /// </summary>
        private int seconds = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Activity returned by StartService in Initialize. It stays null until the form has
        /// loaded, and FormClosed checks for that before tearing down.
        /// </summary>
        protected Activity Activity { get; set; }

        #endregion

        #region Constructor

        public DownDataForm()
        {
            this.InitializeComponent();
            // Cancel is the default result, so every close path except the finished notification
            // reports Cancel. The Cancel button, which CancelButton gives that result, takes none,
            // so that a request kept by No at its prompt leaves the dialog open.
            this.DialogResult = DialogResult.Cancel;
            this.buttonCancel.DialogResult = DialogResult.None;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles each service update, whether error, progress step or completion, and returns
        /// true in every case.
        /// </summary>
        protected bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // This is read only in the InProgress branch.
            DownloadDataResult reslt = e.Result.Data as DownloadDataResult;
            string downFileType = string.Empty;
            switch (e.Result.State)
            {
                case ActivityEventState.Error:
                    this.timer1.Stop();

                    // Each handled error puts the bar back to Blocks, clears the status line and
                    // re-enables Download so another request can be made.
                    switch (e.Result.Error)
                    {
                        case DevicePackageError.CouldNotFindCellDataFile:
                            progressBar1.Style = ProgressBarStyle.Blocks;
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_CELLDATANOTFOUND"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            labelDownloadStatus.Text = string.Empty;
                            this.buttonDownload.Enabled = true;
                            // Selects the entered number and focuses it so a corrected one can be
                            // typed straight over it.
                            mDFSerialNumberEdit.SelectAll();
                            this.ActiveControl = mDFSerialNumberEdit;
                            break;
                        case DevicePackageError.DownloadProductCondFilesFailedFileNotAvailable:
                            // The message depends on the selected file type: index 1 is analog PCB
                            // data and index 2 is the device configuration file.
                            if (radioGroup1.SelectedIndex == 1)
                            {
                                downFileType = LanguageHelper.GetCaption("IDP_ANALOGBOARDFILENOTFOUND");
                            }
                            else if (radioGroup1.SelectedIndex == 2)
                            {
                                downFileType = LanguageHelper.GetCaption("IDP_PRODUCTFILENOTFOUND");
                            }
                            progressBar1.Style = ProgressBarStyle.Blocks;
                            XtraMessageBox.Show(this, downFileType, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            labelDownloadStatus.Text = string.Empty;
                            this.buttonDownload.Enabled = true;
                            mDFSerialNumberEdit.SelectAll();
                            this.ActiveControl = mDFSerialNumberEdit;
                            break;
                        case DevicePackageError.DoesntMake:
                            progressBar1.Style = ProgressBarStyle.Blocks;
                            XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_SELECTFILETYPETODOWNLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            labelDownloadStatus.Text = string.Empty;
                            this.buttonDownload.Enabled = true;
                            break;
                        case DevicePackageError.CancelRestoreFactoryDefaultScaleSetup:
                            progressBar1.Style = ProgressBarStyle.Blocks;
                            // Only CustomError 1 shows a message; other values just reset the
                            // dialog.
                            if (e.Result.CustomError == 1)
                            {
                                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_DASHBOARDNOTCONNECTED"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            labelDownloadStatus.Text = string.Empty;
                            this.buttonDownload.Enabled = true;
                            break;
                    }

                    // Stops the worker's polling loop, which then aborts the thread running the
                    // request.
                    this.backgroundWorker1.CancelAsync();
                    break;

                case ActivityEventState.InProgress:
                    this.timer1.Stop();
                    // Each progress step restarts the 30-tick timeout, so only the gap between
                    // steps counts, not the whole download.
                    this.seconds = 0;
                    switch (reslt.DownloadDataResultState)
                    {
                        case DownloadDataResultState.CheckingServerConnection:
                            this.labelDownloadStatus.Text = "Checking for connection to the server...";
                            break;
                        case DownloadDataResultState.GettingListOfFilesFromServer:
                            this.labelDownloadStatus.Text = "Getting the list of files from the server...";
                            break;
                        case DownloadDataResultState.SearchingForFile:
                            this.labelDownloadStatus.Text = "Searching for the file...";
                            break;
                        case DownloadDataResultState.AddingToDownLoadQueue:
                            this.labelDownloadStatus.Text = "Adding to the download queue...";
                            break;
                    }
                    this.timer1.Start();
                    break;

                case ActivityEventState.Completed:
                    this.timer1.Stop();
                    progressBar1.Style = ProgressBarStyle.Blocks;
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_REQUESTEDFILESQUEUEDFORDOWNLOAD"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Close(Ok) ends the service and raises ModuleClosed before the result is set
                    // to OK.
                    this.Close(ModuleCloseMethod.Ok);
                    this.DialogResult = DialogResult.OK;
                    break;
            }

            return true;
        }

        private void DownDataForm_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }
        #endregion

        #region ILarsModule Members

        /// <summary>
        /// Called from Load. Subscribes to ServiceNotify before starting the Download service, so
        /// this Execute call and the later download request report through OnServiceNotification.
        /// Index 0 makes cell data the default choice.
        /// </summary>
        public void Initialize()
        {
            LarsApplication.Instance.ServiceNotify += this.OnServiceNotification;
            this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.Download);
            this.Activity.Execute();

            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
            this.mDFSerialNumber.Text = "ID or Serial number:";
            radioGroup1.SelectedIndex = 0;
        }

        public event ModuleClosedNotification ModuleClosed;

        /// <summary>
        /// Ends the service, detaches the handler and raises ModuleClosed with the given method.
        /// base.Close then raises FormClosed, whose handler runs the same teardown with Cancel when
        /// Activity is set.
        /// </summary>
        public virtual void Close(ModuleCloseMethod method)
        {
            LarsApplication.Instance.EndCurrentService();
            //Release events
            LarsApplication.Instance.ServiceNotify -= this.OnServiceNotification;
            if (this.ModuleClosed != null)
                this.ModuleClosed(this, new ModuleClosedEventArgs(method));

            base.Close();
        }

        /// <summary>
        /// Closes at once with Cancel, without the confirmation that ButtonCancel_Click asks for
        /// while a request runs.
        /// </summary>
        public void ProcessEscapeKey()
        {
            this.Close(ModuleCloseMethod.Cancel);
        }

        public virtual void ApplyCopyToActiveControl()
        {
            // Copy, paste and cut act only when the focused control is a TextBox; otherwise
            // nothing happens.
            TextBox textbox = this.ActiveControl as TextBox;
            if (textbox != null)
                textbox.Copy();
        }

        public virtual void ApplyPasteToActiveControl()
        {
            TextBox textbox = this.ActiveControl as TextBox;
            if (textbox != null)
                textbox.Paste();
        }

        public virtual void ApplyCutToActiveControl()
        {
            TextBox textbox = this.ActiveControl as TextBox;
            if (textbox != null)
                textbox.Cut();
        }

        #endregion

        #region Events
        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            // Disabling Download keeps a second request from starting while the worker runs; the
            // handled error paths and the timeout re-enable it.
            this.buttonDownload.Enabled = false;
            progressBar1.Style = ProgressBarStyle.Marquee;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // Reset so the 30-tick timeout counts from this click.
            seconds = 0;
            this.timer1.Start();
            this.backgroundWorker1.RunWorkerAsync();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // While a request runs, only Yes cancels it and closes. No or Cancel at the prompt
            // returns and leaves both the dialog and the request running.
            if (this.backgroundWorker1.IsBusy)
            {
                if (XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_INCOMPLETECANCELANDRETRY"), LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.timer1.Stop();
                    this.seconds = 0;
                    this.backgroundWorker1.CancelAsync();
                }
                else
                {
                    return;
                }
            }
            this.Close(ModuleCloseMethod.Cancel);
        }

        private void DownDataForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including the title bar and Close(method). It is skipped when
            // Load never set Activity.
            if (this.Activity != null)
            {
                LarsApplication.Instance.EndCurrentService();
                //Release events
                LarsApplication.Instance.ServiceNotify -= this.OnServiceNotification;
                if (this.ModuleClosed != null)
                    this.ModuleClosed(this, new ModuleClosedEventArgs(ModuleCloseMethod.Cancel));
            }
        }

        /// <summary>
        /// Runs the request on its own thread so this loop can keep checking CancellationPending.
        /// It aborts that thread once CancelAsync is called from the timeout, an error notification
        /// or the Cancel prompt.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Thread th = new Thread(() =>
            {
                try
                {
                    // Selected index 0, 1 or 2 turns on exactly one of the three flags: cell data,
                    // analog PCB data or device configuration file, in the order of the radio
                    // items.
                    this.Activity.Execute(DevicePackageFunction.DownloadData, radioGroup1.SelectedIndex == 0 ? true : false, radioGroup1.SelectedIndex == 1 ? true : false, radioGroup1.SelectedIndex == 2 ? true : false, mDFSerialNumberEdit.Text);

                }
                catch (ThreadAbortException tex)
                {
                    // An abort from the polling loop ends here, so cancelling shows no message.
                    tex.ToString();
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(this.ParentForm, ex.Message + "\r\n\r\n" + LanguageHelper.GetCaption("IDP_FILESCANNOTBEDOWNLOADED"), LanguageHelper.LarsII);
                    return;
                }
            });
            th.Start();

            // try checking for abort
            while (th.IsAlive)
            {
                if (worker.CancellationPending)
                {
                    th.Abort();
                    e.Cancel = true;
                    return;
                }
                // Spins briefly and checks again until the request thread finishes by itself.
                Thread.SpinWait(1);
            }
            return;
        }

        /// <summary>
        /// Stops the timer during each tick so no further tick runs while the timeout message is
        /// showing; it restarts only while seconds is under 30. Example: starting from 0, ticks 1
        /// to 30 raise seconds to 30 and tick 31 times out.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Stop();
            if (this.seconds < 30)
            {
                this.seconds += 1;
            }
            else
            {
                this.progressBar1.Style = ProgressBarStyle.Blocks;
                this.backgroundWorker1.CancelAsync();
                XtraMessageBox.Show(LanguageHelper.GetCaption("ID_MSG_SERVERTIMEOUTRETRY"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.buttonDownload.Enabled = true;
                this.labelDownloadStatus.Text = string.Empty;
                return;
            }
            this.timer1.Start();
        }
        #endregion
    }
}
