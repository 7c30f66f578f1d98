/*
 * Writes one type definition from a master file into the connected balance through the LoadTDNR
 * activity. Initialize starts the activity and refuses the screen if the first Execute fails. The
 * Load button validates the path and reads the definition for the typed number from the file. It
 * then checks the definition against the balance's current type name and only then passes it to
 * the activity. Service notifications drive the progress bar and the status label. A PartOK
 * notification carrying FinishedWithOK fills the bar, confirms success and closes the screen with
 * Ok.
 */
namespace LARSII.Modules
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Devices;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.TypeDefinition;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data.TDNRUtils;

    /// <summary>
    /// Loads a type definition into the device: the technician picks the master file and types
    /// the type definition number; the definition is taken from the file and written through the
    /// core TDLoader activity (LarsServiceId.LoadTDNR). The device restarts afterwards.
    /// </summary>
    public class TypeDefinition : LarsModuleBase
    {
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelFile;
        private ButtonEdit editFile;
        private LabelControl labelTDNR;
        private TextEdit textTDNR;
        private ProgressBar progressBar;
        private LabelControl labelStatus;

        public TypeDefinition()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        /// <summary>
        /// If base initialisation fails, no service is started and the screen reports false.
        /// </summary>
        public override bool Initialize()
        {
            if (base.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.LoadTDNR);
                if (!this.Activity.Execute())
                {
                    // The loader refuses the device as it is (e.g. the wrong cassette).
                    this.ShowCannotExecuteError();
                    return false;
                }
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // Without a loader result, the progress display is left untouched, but the state
            // switch below still runs.
            TDLoaderResult result = e.Result.Data as TDLoaderResult;
            if (result != null)
            {
                // Flags is a bit set, so one notification can both set the range and move the bar.
                if ((result.Flags & (int)TDLoaderResult.FlagValues.InitializeProgressBar) != 0)
                {
                    this.progressBar.Minimum = result.ProgressMin;
                    // The maximum is kept at least one above the minimum. For example, Min 0 and
                    // Max 0 become the range 0 to 1.
                    this.progressBar.Maximum = Math.Max(result.ProgressMax, result.ProgressMin + 1);
                }
                if ((result.Flags & ((int)TDLoaderResult.FlagValues.StepProgressBar | (int)TDLoaderResult.FlagValues.SetProgressBar)) != 0)
                {
                    // Progress is clamped into the range because ProgressBar.Value throws outside
                    // it. For example, with the range 0 to 100, a progress of 130 shows as 100 and
                    // -5 shows as 0.
                    this.progressBar.Value = Math.Min(Math.Max(result.Progress, this.progressBar.Minimum), this.progressBar.Maximum);
                }
                // Shows the name of the loader state.
                this.labelStatus.Text = result.State.ToString();
            }
            switch (e.Result.State)
            {
                // OK only confirms a step; there is nothing more to show.
                case ActivityEventState.OK:
                    return true;

                // The loader's last word: the definition is in and the device restarted.
                case ActivityEventState.PartOK:
                    // A PartOK in any other loader state is consumed and the screen stays open.
                    if (result != null && result.State == TDLoaderStatus.FinishedWithOK)
                    {
                        this.progressBar.Value = this.progressBar.Maximum;
                        XtraMessageBox.Show(this, LanguageHelper.GetCaption("dataTypeDefinition") + ": OK", LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close(ModuleCloseMethod.Ok);
                    }
                    return true;
            }
            // Other states, such as failures, are left to the base class.
            return base.OnServiceNotification(sender, e);
        }

        /// <summary>
        /// Cancelling the dialog leaves the current path unchanged.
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

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            // An empty or missing path opens the file picker instead of loading. Load must then be
            // pressed again.
            string path = this.editFile.Text.Trim();
            if (!File.Exists(path))
            {
                this.EditFile_ButtonClick(sender, e);
                return;
            }

            TDNRFileUtils fileUtils = new TDNRFileUtils();
            TDNRFileUtils.TDFileHeader header = new TDNRFileUtils.TDFileHeader();
            TDNR tdnr = new TDNR(this.textTDNR.Text.Trim());
            TD typeDefinition = null;
            // The file is read only after its version check passes. The header filled here is not
            // used further in this method.
            if (fileUtils.CheckFileVersion(path, ref header) == DevicePackageError.OK)
            {
                using (FileStream file = File.OpenRead(path))
                {
                    typeDefinition = fileUtils.GetTD(file, tdnr);
                }
            }
            // A null value means either that the version check failed or that GetTD gave no
            // definition for the number.
            if (typeDefinition == null)
            {
                XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDP_ERRORUNKNOWN"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The definition is checked against the balance, which takes it into its data block
            // for the loader; the type name stays the balance's own.
            DevicePackageError error = DevicePackageError.NoError;
            DevicePackageError error2 = DevicePackageError.NoError;
            // CheckTDCompatibility fills error, error2 and disconnect by reference. Only error is
            // shown, and only when the result is Red.
            bool disconnect = false;
            // The target is set before the compatibility check and the load.
            typeDefinition.TargetDevice = TargetDevice.WorkOrder;
            // If the data block has no string type, the check runs against an empty type name.
            string typeName = DeviceManager.Instance.CurrentDevice.GetDataFromDataBlock(DataID.Type).Data as string ?? string.Empty;
            // Only Red blocks the load; any other traffic light continues without a message.
            if (new TDCompatibilityTester().CheckTDCompatibility(typeDefinition, typeName, ref error, ref error2, ref disconnect) == TDTrafficLight.Red)
            {
                this.ShowErrorMessage(error);
                return;
            }

            // Nothing in this class enables Load again, so each opening of the screen allows one
            // load attempt.
            this.buttonLoad.Enabled = false;
            // The balance is left connected; the screen's owner resets it when the screen closes.
            this.Activity.Execute(typeDefinition, false);
        }

        /// <summary>
        /// The result of Initialize is ignored here. Focus goes to the type definition number,
        /// since the file is usually picked through the button.
        /// </summary>
        private void TypeDefinition_Load(object sender, EventArgs e)
        {
            this.Initialize();
            this.ActiveControl = this.textTDNR;
        }

        /// <summary>
        /// The file label is not translated and keeps its designer text.
        /// </summary>
        protected override void TranslateControls()
        {
            this.labelTDNR.Text = LanguageHelper.GetCaption("dataTypeDefinition");
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        /// <summary>
        /// The commands are docked in a panel on the left, and the other controls are placed at
        /// fixed positions to its right. The Load handler is wired here, so Initialize runs when
        /// the control is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelFile = new LabelControl();
            this.editFile = new ButtonEdit();
            this.labelTDNR = new LabelControl();
            this.textTDNR = new TextEdit();
            this.progressBar = new ProgressBar();
            this.labelStatus = new LabelControl();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new EventHandler(this.ButtonLoad_Click);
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
            this.panelCommands.Controls.Add(this.buttonLoad);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            // 
            // labelFile, editFile, labelTDNR, textTDNR, progressBar, labelStatus
            // 
            this.labelFile.Location = new System.Drawing.Point(115, 14);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(100, 19);
            this.labelFile.Text = "File";
            this.editFile.Location = new System.Drawing.Point(220, 11);
            this.editFile.Name = "editFile";
            this.editFile.Size = new System.Drawing.Size(290, 25);
            this.editFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler((s, a) => this.EditFile_ButtonClick(s, a));
            this.labelTDNR.Location = new System.Drawing.Point(115, 50);
            this.labelTDNR.Name = "labelTDNR";
            this.labelTDNR.Size = new System.Drawing.Size(100, 19);
            this.labelTDNR.Text = "Type Definition";
            this.textTDNR.Location = new System.Drawing.Point(220, 47);
            this.textTDNR.Name = "textTDNR";
            this.textTDNR.Size = new System.Drawing.Size(290, 25);
            this.progressBar.Location = new System.Drawing.Point(115, 86);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(395, 20);
            this.labelStatus.Location = new System.Drawing.Point(115, 116);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(395, 19);
            this.labelStatus.Text = string.Empty;
            // 
            // TypeDefinition
            // 
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.editFile);
            this.Controls.Add(this.labelTDNR);
            this.Controls.Add(this.textTDNR);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panelCommands);
            this.Name = "TypeDefinition";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.TypeDefinition_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
