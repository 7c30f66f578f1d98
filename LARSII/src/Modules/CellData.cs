/*
 * Lets the technician pick a cell data file and load it into the device, then reports the loader's
 * progress until the device restarts. Start checks that the file exists and calls Initialize. It
 * then disables the inputs and starts the LoadCellData service with the path. From then on
 * OnServiceNotification drives the screen: questions from the loader are answered through
 * Result.UserData, Success notifications update the status and progress bar according to their
 * flag bits, and CompleteUpdating closes the screen. Cancel closes the screen only while no
 * activity has been stored.
 */
namespace LARSII.Modules
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data.CellData;

    /// <summary>
    /// Loads a cell data file into the device, through the core CellDataLoader activity
    /// (LarsServiceId.LoadCellData). The loader asks before it loads a file that does not match
    /// the device and before it clears the adjustments; it ends with the device restarted.
    /// </summary>
    public class CellData : LarsModuleBase
    {
        private SimpleButton buttonStart;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelFile;
        private ButtonEdit editFile;
        private ProgressBar progressBar;
        private LabelControl labelStatus;

        public CellData()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The loader's result may come as the event result itself or wrapped in its Data, so
            // both casts are tried.
            CellDataLoaderResult result = e.Result as CellDataLoaderResult ?? e.Result.Data as CellDataLoaderResult;
            switch (e.Result.State)
            {
                // The loader waits for the answer in Result.UserData: true goes on.
                case ActivityEventState.NeedRequest:
                    // With the ClearAdjustments flag set, the file name is asked about; otherwise
                    // the mismatch message is filled with the serial number, or the cell ID when
                    // the serial number is null.
                    string question = (result.Flags & (int)CellDataLoaderResult.FlagValues.ClearAdjustments) != 0
                        ? LanguageHelper.GetCaption("IDS_CELLDATA") + ": " + result.CellDataFileName + "?"
                        : string.Format(LanguageHelper.GetCaption("ID_MSG_SNDIFFDEVICE"), result.SerialNumber ?? result.CellID, result.CellDataFileName);
                    ((Activity)sender).Result.UserData = XtraMessageBox.Show(this, question, LanguageHelper.LarsII,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
                    // Returning true keeps the base handler from also seeing this notification.
                    return true;

                case ActivityEventState.Success:
                    this.labelStatus.Text = result.Status.ToString();
                    if ((result.Flags & (int)CellDataLoaderResult.FlagValues.InitProgressBar) != 0)
                    {
                        this.progressBar.Minimum = result.ProgressMin;
                        // The range is kept at least one wide: for example, a minimum of 0 and a
                        // maximum of 0 gives a maximum of 1.
                        this.progressBar.Maximum = Math.Max(result.ProgressMax, result.ProgressMin + 1);
                    }
                    if ((result.Flags & (int)CellDataLoaderResult.FlagValues.StepProgress) != 0)
                    {
                        // The value is clamped because a ProgressBar throws when Value falls
                        // outside Minimum..Maximum: with 0..100, a progress of 130 becomes 100.
                        this.progressBar.Value = Math.Min(Math.Max(result.Progress, this.progressBar.Minimum), this.progressBar.Maximum);
                    }
                    // The else-if chain gives the error count priority over the service-mode
                    // prompt and the cancel check.
                    if ((result.Flags & (int)CellDataLoaderResult.FlagValues.ShowErrorCount) != 0)
                    {
                        this.ShowError(LanguageHelper.GetCaption("IDP_ERRORUNKNOWN") + " (" + result.AnswerErrorCount + ")");
                    }
                    else if ((result.Flags & (int)CellDataLoaderResult.FlagValues.PromptServiceMode) != 0)
                    {
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_LOADCD_SERVICEMODE"), LanguageHelper.LarsII);
                    }
                    else if (result.Status == CellDataLoaderStatus.No && result.Flags != (int)CellDataLoaderResult.FlagValues.UpdateState)
                    {
                        // Declined, or stopped before anything was written.
                        this.Close(ModuleCloseMethod.Cancel);
                    }
                    return true;

                // The device took the data and has restarted.
                case ActivityEventState.CompleteUpdating:
                    // The bar is filled before the success message blocks the UI.
                    this.progressBar.Value = this.progressBar.Maximum;
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_CELLDATASUCCESS"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        /// <summary>
        /// The dialog starts in the application's data folder, and only OK overwrites the path, so
        /// cancelling keeps the old text.
        /// </summary>
        private void EditFile_ButtonClick(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = LarsApplication.DataFolderRoot;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.editFile.Text = dialog.FileName;
            }
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // A missing or mistyped path opens the picker instead of loading, and the user must
            // press Start again.
            string path = this.editFile.Text.Trim();
            if (!File.Exists(path))
            {
                this.EditFile_ButtonClick(sender, e);
                return;
            }
            // If Initialize fails, nothing is disabled and no service starts.
            if (this.Initialize())
            {
                // The inputs are locked so that the path and the load cannot change while the
                // loader runs.
                this.buttonStart.Enabled = false;
                this.editFile.Enabled = false;
                // Storing the activity also turns the Cancel handler below into a no-op.
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.LoadCellData);
                this.Activity.Execute(path);
            }
        }

        /// <summary>
        /// Before Start nothing is hooked to the Cancel button, so it closes the screen here.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            if (this.Activity == null)
            {
                this.Close(ModuleCloseMethod.Cancel);
            }
        }

        protected override void TranslateControls()
        {
            // Only the fixed captions are translated; labelStatus is filled from the loader's
            // status.
            this.labelFile.Text = LanguageHelper.GetCaption("IDS_CELLDATA");
            this.buttonStart.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        /// <summary>
        /// The lambda lets the ButtonEdit's ButtonPressedEventHandler reach the EventArgs handler
        /// that opens the file picker.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonStart = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelFile = new LabelControl();
            this.editFile = new ButtonEdit();
            this.progressBar = new ProgressBar();
            this.labelStatus = new LabelControl();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonStart.Location = new System.Drawing.Point(11, 11);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 48);
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new EventHandler(this.ButtonStart_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonStart);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            // 
            // labelFile, editFile, progressBar, labelStatus
            // 
            this.labelFile.Location = new System.Drawing.Point(115, 14);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(100, 19);
            this.labelFile.Text = "Cell data";
            this.editFile.Location = new System.Drawing.Point(220, 11);
            this.editFile.Name = "editFile";
            this.editFile.Size = new System.Drawing.Size(290, 25);
            this.editFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler((s, a) => this.EditFile_ButtonClick(s, a));
            this.progressBar.Location = new System.Drawing.Point(115, 50);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(395, 20);
            this.labelStatus.Location = new System.Drawing.Point(115, 80);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(395, 19);
            this.labelStatus.Text = string.Empty;
            // 
            // CellData
            // 
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.editFile);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panelCommands);
            this.Name = "CellData";
            this.Size = new System.Drawing.Size(526, 281);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
