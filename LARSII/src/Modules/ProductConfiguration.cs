/*
 * When Start is clicked, both chosen files and the query-only choice go to the
 * LoadProductConfiguration service through the Activity property. A second Execute call starts the
 * exchange. The device's replies come back through OnServiceNotification, which appends them to
 * the read-only log and shows a summary box at the end. ButtonCancel_Click closes the screen only
 * while Activity is still unset.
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

    /// <summary>
    /// Loads a product configuration into the device, or only queries the device for it, through
    /// the core ProductConfigurationLoader (LarsServiceId.LoadProductConfiguration). The
    /// technician picks the command configuration file and the product configuration file; the
    /// device's replies are listed as they come.
    /// </summary>
    public class ProductConfiguration : LarsModuleBase
    {
        private SimpleButton buttonStart;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelCommandFile;
        private ButtonEdit editCommandFile;
        private LabelControl labelProductFile;
        private ButtonEdit editProductFile;
        private CheckEdit checkQueryOnly;
        private MemoEdit memoLog;

        public ProductConfiguration()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        /// <summary>
        /// Initialized, Processing, Completed and Failed are handled here and return true; every
        /// other state is left to the base class.
        /// </summary>
        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                case ActivityEventState.Initialized:
                    return true;

                case ActivityEventState.Processing:
                    if (e.Result.UserData is string)
                    {
                        // The reply text is appended as given, with no separator, so any line
                        // breaks in the log come from the service's strings.
                        this.memoLog.Text += (string)e.Result.UserData;
                    }
                    return true;

                // The end: the loader gives the number of strings the device refused.
                case ActivityEventState.Completed:
                    // UserData that is not an int counts as 0 refused strings and reports OK. For
                    // example, 3 refused strings give the caption followed by ": 3 ES", with a
                    // warning icon.
                    int errors = e.Result.UserData is int ? (int)e.Result.UserData : 0;
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("dataProductConfiguration") + (errors == 0 ? ": OK" : ": " + errors + " ES"),
                        LanguageHelper.LarsII, MessageBoxButtons.OK, errors == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
                    // After a run the Cancel button shows the Close caption.
                    this.buttonCancel.Text = LanguageHelper.GetCaption("buttonClose");
                    return true;

                // A refused string is listed and the loader goes on with the next.
                case ActivityEventState.Failed:
                    if (e.Result.UserData is string)
                    {
                        this.memoLog.Text += (string)e.Result.UserData;
                        return true;
                    }
                    // A failure without text is not a refused string, so it goes to the common
                    // error display.
                    this.ShowErrorMessage(e.Result.Error);
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void PickFile(ButtonEdit edit)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // XML files are offered first and all files second, starting in the application's data
            // folder.
            dialog.Filter = "XML (*.xml)|*.xml|*.*|*.*";
            dialog.InitialDirectory = LarsApplication.DataFolderRoot;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                edit.Text = dialog.FileName;
            }
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // For a missing path the picker opens and the click ends there. Start must be clicked
            // again, once for each missing file.
            if (!File.Exists(this.editCommandFile.Text))
            {
                this.PickFile(this.editCommandFile);
                return;
            }
            if (!File.Exists(this.editProductFile.Text))
            {
                this.PickFile(this.editProductFile);
                return;
            }
            // If the base Initialize fails, nothing starts and the log keeps its old text.
            if (this.Initialize())
            {
                // Start stays disabled for the rest of the run. It is re-enabled only when the
                // first Execute call is refused.
                this.buttonStart.Enabled = false;
                this.memoLog.Text = string.Empty;
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.LoadProductConfiguration);
                if (!this.Activity.Execute(this.editCommandFile.Text, this.editProductFile.Text, this.checkQueryOnly.Checked, false))
                {
                    this.ShowError(LanguageHelper.GetCaption("IDP_ERRORUNKNOWN"), false);
                    this.buttonStart.Enabled = true;
                    return;
                }
                // The first string starts the exchange; the loader sends the rest itself.
                this.Activity.Execute(DevicePackageFunction.Send);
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
            // Only the two buttons are translated; the labels and the check box keep the texts set
            // in InitializeComponent.
            this.buttonStart.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonStart = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelCommandFile = new LabelControl();
            this.editCommandFile = new ButtonEdit();
            this.labelProductFile = new LabelControl();
            this.editProductFile = new ButtonEdit();
            this.checkQueryOnly = new CheckEdit();
            this.memoLog = new MemoEdit();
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
            // labelCommandFile, editCommandFile, labelProductFile, editProductFile, checkQueryOnly, memoLog
            // 
            this.labelCommandFile.Location = new System.Drawing.Point(115, 14);
            this.labelCommandFile.Name = "labelCommandFile";
            this.labelCommandFile.Size = new System.Drawing.Size(120, 19);
            this.labelCommandFile.Text = "Commands";
            this.editCommandFile.Location = new System.Drawing.Point(240, 11);
            this.editCommandFile.Name = "editCommandFile";
            this.editCommandFile.Size = new System.Drawing.Size(270, 25);
            this.editCommandFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler((s, a) => this.PickFile(this.editCommandFile));
            this.labelProductFile.Location = new System.Drawing.Point(115, 46);
            this.labelProductFile.Name = "labelProductFile";
            this.labelProductFile.Size = new System.Drawing.Size(120, 19);
            this.labelProductFile.Text = "Product Configuration";
            this.editProductFile.Location = new System.Drawing.Point(240, 43);
            this.editProductFile.Name = "editProductFile";
            this.editProductFile.Size = new System.Drawing.Size(270, 25);
            this.editProductFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler((s, a) => this.PickFile(this.editProductFile));
            this.checkQueryOnly.Location = new System.Drawing.Point(240, 75);
            this.checkQueryOnly.Name = "checkQueryOnly";
            this.checkQueryOnly.Properties.Caption = "Query only";
            this.checkQueryOnly.Size = new System.Drawing.Size(270, 19);
            this.memoLog.Location = new System.Drawing.Point(115, 100);
            this.memoLog.Name = "memoLog";
            this.memoLog.Properties.ReadOnly = true;
            this.memoLog.Size = new System.Drawing.Size(395, 170);
            // 
            // ProductConfiguration
            // 
            this.Controls.Add(this.labelCommandFile);
            this.Controls.Add(this.editCommandFile);
            this.Controls.Add(this.labelProductFile);
            this.Controls.Add(this.editProductFile);
            this.Controls.Add(this.checkQueryOnly);
            this.Controls.Add(this.memoLog);
            this.Controls.Add(this.panelCommands);
            this.Name = "ProductConfiguration";
            this.Size = new System.Drawing.Size(526, 281);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
