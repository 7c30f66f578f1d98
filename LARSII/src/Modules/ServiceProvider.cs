/*
 * Reads the service technician and the service provider lines from the device and writes them
 * back, through a core service activity. On Load the control either shows an error in modern-times
 * mode, or starts the activity and runs it once to read. The Started result is kept in data, which
 * the Load button edits in place and sends back. The Finished notification reports the technician
 * to the service report and closes the module with Ok.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Maintenance;

    /// <summary>
    /// Shows the service technician and the service provider lines of the device and writes them,
    /// through the core ServiceProviderActivity.
    /// </summary>
    public class ServiceProvider : LarsModuleBase
    {
        /// <summary>
        /// When true, Load never starts the activity, so data stays unset.
        /// </summary>
        private readonly bool modernTimesMode;
        private ServiceProviderData data;
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelTechnician;
        private TextEdit textTechnician;
        private LabelControl labelProvider;
        private MemoEdit memoProvider;

        public ServiceProvider()
            : this(false)
        {
        }

        /// <summary>
        /// The autosampler keeps no service provider, so with one connected the screen only says
        /// that it cannot be done.
        /// </summary>
        public ServiceProvider(bool modernTimesMode)
        {
            this.modernTimesMode = modernTimesMode;
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.ServiceProvider);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                case ActivityEventState.Started:
                    this.data = (ServiceProviderData)e.Result.Data;
                    // Surrounding double quotes are stripped and null shows as empty. For example,
                    // a stored ABC in quotes shows as ABC.
                    this.textTechnician.Text = (this.data.ServiceTechnician ?? string.Empty).Trim('"');
                    // Each field can only be edited when the device reports that it supports it.
                    this.textTechnician.Enabled = this.data.ServiceTechnicianSupported;
                    this.memoProvider.Enabled = this.data.ServiceProviderSupported;
                    if (this.data.ServiceProviderSupported)
                    {
                        this.memoProvider.Text = string.Join(Environment.NewLine, Array.ConvertAll(this.data.ServiceProvider, line => (line ?? string.Empty).Trim('"')));
                    }
                    return true;

                case ActivityEventState.InProgress:
                    // Handled with no action, so these notifications never reach the base handler.
                    return true;

                case ActivityEventState.Finished:
                    // Reports the technician text as Load sent it, without the quotes that Started
                    // stripped.
                    ServiceReport.Instance.Update(new DataItem(DataID.ServiceTechnician, this.data.ServiceTechnician, DataItemState.Modified));
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            this.data.ServiceTechnician = this.textTechnician.Text;
            if (this.data.ServiceProviderSupported)
            {
                string[] lines = this.memoProvider.Lines;
                // The slot count comes from the device data, not from the memo. With 4 slots and 2
                // memo lines, slots 2 and 3 are cleared; with 6 memo lines, the last 2 are
                // dropped.
                for (int i = 0; i < this.data.ServiceProvider.Length; i++)
                {
                    this.data.ServiceProvider[i] = i < lines.Length ? lines[i] : string.Empty;
                }
            }
            // The whole data object is sent back, so when the provider is unsupported its lines
            // keep the values read at Started.
            this.Activity.Execute(DevicePackageFunction.Function, this.data);
        }

        private void ServiceProvider_Load(object sender, EventArgs e)
        {
            if (this.modernTimesMode)
            {
                this.ShowCannotExecuteError();
                return;
            }
            this.Initialize();
            // Focus starts in the technician box.
            this.ActiveControl = this.textTechnician;
        }

        protected override void TranslateControls()
        {
            this.labelProvider.Text = LanguageHelper.GetCaption("maintainServiceProvider");
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelTechnician = new LabelControl();
            this.textTechnician = new TextEdit();
            this.labelProvider = new LabelControl();
            this.memoProvider = new MemoEdit();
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
            // labelTechnician, textTechnician, labelProvider, memoProvider
            // 
            this.labelTechnician.Location = new System.Drawing.Point(115, 14);
            this.labelTechnician.Name = "labelTechnician";
            this.labelTechnician.Size = new System.Drawing.Size(150, 19);
            this.labelTechnician.Text = "Service Technician";
            this.textTechnician.Location = new System.Drawing.Point(270, 11);
            this.textTechnician.Name = "textTechnician";
            this.textTechnician.Size = new System.Drawing.Size(240, 25);
            this.labelProvider.Location = new System.Drawing.Point(115, 50);
            this.labelProvider.Name = "labelProvider";
            this.labelProvider.Size = new System.Drawing.Size(150, 19);
            this.labelProvider.Text = "Service Provider";
            this.memoProvider.Location = new System.Drawing.Point(270, 47);
            this.memoProvider.Name = "memoProvider";
            this.memoProvider.Size = new System.Drawing.Size(240, 150);
            // 
            // ServiceProvider
            // 
            this.Controls.Add(this.labelTechnician);
            this.Controls.Add(this.textTechnician);
            this.Controls.Add(this.labelProvider);
            this.Controls.Add(this.memoProvider);
            this.Controls.Add(this.panelCommands);
            this.Name = "ServiceProvider";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.ServiceProvider_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
