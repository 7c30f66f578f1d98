/*
 * Runs a device user-data backup or restore as a module. Loading the module starts the core
 * service for the chosen direction, the user picks a file, and Start sends the path to that
 * service. The service then reports through OnServiceNotification, which moves the progress bar
 * and status line. On success it confirms and closes the module; on failure it shows the error.
 * The backupMode flag, set at construction, picks the service, the file dialog, the captions and
 * whether the file must already exist.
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
    using PRIRONOR.Lars.Core.Data.BackupRestore;

    /// <summary>
    /// Saves the user configuration of the device to a file, or loads it back from one, through
    /// the core BackupRestoreUserData activity.
    /// </summary>
    public class UserConfiguration : LarsModuleBase
    {
        /// <summary>
        /// Fixed for the module's lifetime; it chooses the service, the dialog type, the captions
        /// and whether Start requires an existing file.
        /// </summary>
        private readonly bool backupMode;
        private SimpleButton buttonStart;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelFile;
        private ButtonEdit editFile;
        private ProgressBar progressBar;
        private LabelControl labelStatus;

        /// <param name="backupMode">true saves the device's data to a file, false restores it.</param>
        public UserConfiguration(bool backupMode)
        {
            this.backupMode = backupMode;
            this.InitializeComponent();
            // Set after InitializeComponent, because that is where buttonCancel is created; before
            // that call the field is null.
            this.CancelButton = this.buttonCancel;
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                // Activity is only assigned when base.Initialize succeeds; ButtonStart_Click later
                // sends the file path through this same activity.
                this.Activity = LarsApplication.Instance.StartService(this, this.backupMode ? LarsServiceId.UserConfigurationBackup : LarsServiceId.UserConfigurationRestore);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            BackupRestoreUserDataResult result = e.Result.Data as BackupRestoreUserDataResult;
            if (result != null)
            {
                // Maximum is kept at least 1 and Value is clamped into 0..Maximum, so a range of 0
                // with step 5 shows a full bar of 1/1 rather than an out-of-range value.
                this.progressBar.Maximum = Math.Max(result.ProgressRange, 1);
                this.progressBar.Value = Math.Min(Math.Max(result.CurrentStep, 0), this.progressBar.Maximum);
                // An empty CommandLine leaves the previous status text in place.
                if (!string.IsNullOrEmpty(result.CommandLine))
                {
                    this.labelStatus.Text = result.CommandLine;
                }
            }
            switch (e.Result.State)
            {
                case ActivityEventState.Queued:
                case ActivityEventState.Running:
                case ActivityEventState.Wait:
                    return true;

                case ActivityEventState.Ready:
                    this.progressBar.Value = this.progressBar.Maximum;
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption(this.backupMode ? "maintainUserDataBackup" : "maintainUserDataRestore") + ": OK",
                        LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close(ModuleCloseMethod.Ok);
                    return true;

                case ActivityEventState.Failed:
                    this.ShowErrorMessage(e.Result.Error);
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void EditFile_ButtonClick(object sender, EventArgs e)
        {
            FileDialog dialog = this.backupMode ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            dialog.Filter = "User configuration (*.txt)|*.txt|*.*|*.*";
            dialog.InitialDirectory = LarsApplication.DataFolderRoot;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.editFile.Text = dialog.FileName;
            }
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            string path = this.editFile.Text.Trim();
            // Restore needs an existing file, while backup may name a new one; in either failing
            // case the file dialog opens instead of starting.
            if (path.Length == 0 || (!this.backupMode && !File.Exists(path)))
            {
                this.EditFile_ButtonClick(sender, e);
                return;
            }
            // Disabled before the request so the path and Start can't be changed or sent again
            // while the service runs.
            this.buttonStart.Enabled = false;
            this.editFile.Enabled = false;
            this.Activity.Execute(DevicePackageFunction.LoadFile, path);
        }

        private void UserConfiguration_Load(object sender, EventArgs e)
        {
            // Runs when the form loads, through the Load handler wired in InitializeComponent;
            // this is where the service gets started.
            this.Initialize();
        }

        protected override void TranslateControls()
        {
            this.labelFile.Text = LanguageHelper.GetCaption(this.backupMode ? "maintainUserDataBackup" : "maintainUserDataRestore");
            this.buttonStart.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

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
            this.labelFile.Text = "File";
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
            // UserConfiguration
            // 
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.editFile);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panelCommands);
            this.Name = "UserConfiguration";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.UserConfiguration_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
