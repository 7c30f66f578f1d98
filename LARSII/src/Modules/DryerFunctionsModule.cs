/*
 * Runs one moisture-analyser maintenance function, chosen when the module is constructed. That one
 * value selects both the core service to start and the caption used in the label, prompts and
 * result text. Nothing starts until Start is pressed. Start initializes the module, starts the
 * service and executes it; a false result closes the module as cancelled, and for the underload
 * function a Handshake follows. The service's notifications drive the rest. Confirmation requests
 * are answered through the activity's UserData, Done reports success and closes, and Failed shows
 * the error but leaves the module open.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data;

    /// <summary>
    /// Runs one function of a moisture analyser (clear the temperature calibration data or
    /// counter, clear the weight calibration counter, set the underload limit, test the thermal
    /// overload) through its core activity, after the technician confirms.
    /// </summary>
    public class DryerFunctionsModule : LarsModuleBase
    {
        /// <summary>
        /// Fixed for the module's lifetime. ServiceId and FunctionCaption both switch on it.
        /// </summary>
        private readonly DryerFunction function;
        private SimpleButton buttonStart;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelFunction;
        private LabelControl labelResult;

        public DryerFunctionsModule(DryerFunction function)
        {
            this.function = function;
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        private LarsServiceId ServiceId
        {
            get
            {
                switch (this.function)
                {
                    case DryerFunction.TestThermalOverload: return LarsServiceId.TestThermalOverload;
                    case DryerFunction.SetUnderload: return LarsServiceId.SetDryerUnderload;
                    case DryerFunction.ClearTempCalData: return LarsServiceId.ClearTempCalData;
                    case DryerFunction.ClearTempCalCounter: return LarsServiceId.ClearTempCalCounter;
                    // Any value not listed above, including ClearWeightCalCounter itself, maps to
                    // the weight-counter service. FunctionCaption follows the same fallback.
                    default: return LarsServiceId.ClearWeightCalCounter;
                }
            }
        }

        private string FunctionCaption
        {
            get
            {
                switch (this.function)
                {
                    case DryerFunction.TestThermalOverload: return LanguageHelper.GetCaption("dataThermalOverload");
                    case DryerFunction.SetUnderload: return LanguageHelper.GetCaption("dataUnderloadLimit");
                    case DryerFunction.ClearTempCalData: return LanguageHelper.GetCaption("dataClearTempData");
                    case DryerFunction.ClearTempCalCounter: return LanguageHelper.GetCaption("dataClearTempCount");
                    default: return LanguageHelper.GetCaption("dataClearWeightCount");
                }
            }
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                // The clear functions ask before they send anything: true goes on.
                case ActivityEventState.Initializing:
                case ActivityEventState.INPUT_REQUIRED:
                    ((Activity)sender).Result.UserData = XtraMessageBox.Show(this, this.FunctionCaption + "?", LanguageHelper.LarsII,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
                    // The answer goes back through the activity's Result.UserData, not through the
                    // return value. Returning true only marks the notification as handled.
                    return true;

                case ActivityEventState.Initialized:
                    // Needs no display change, but is handled here so it does not reach the base
                    // handler.
                    return true;

                case ActivityEventState.Done:
                    // The label is set before the message box, so the result text is still on
                    // screen while the box is open.
                    this.labelResult.Text = this.FunctionCaption + ": OK";
                    XtraMessageBox.Show(this, this.labelResult.Text, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The message box is modal, so the module closes only after the technician
                    // dismisses it.
                    this.Close(ModuleCloseMethod.Ok);
                    return true;

                case ActivityEventState.Failed:
                    // A thermal overload result carries its own TestError, which is shown in place
                    // of the generic error. The module stays open.
                    ThermalOverloadTestResult overload = e.Result as ThermalOverloadTestResult;
                    this.ShowError(this.FunctionCaption + ": " + (overload != null ? overload.TestError.ToString() : e.Result.Error.ToString()));
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonStart_Click(object sender, EventArgs e)
        {
            // If base initialization fails, nothing happens and Start stays enabled.
            if (this.Initialize())
            {
                // Disabled before the service starts, so a second click cannot start a second
                // activity.
                this.buttonStart.Enabled = false;
                this.Activity = LarsApplication.Instance.StartService(this, this.ServiceId);
                if (!this.Activity.Execute())
                {
                    // The technician declined.
                    this.Close(ModuleCloseMethod.Cancel);
                    return;
                }
                // Only the underload function needs the extra handshake, and only after Execute
                // has returned true.
                if (this.function == DryerFunction.SetUnderload)
                {
                    this.Activity.Execute(DevicePackageFunction.Handshake);
                }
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
            // The caption depends on the function, so the label text is set here rather than in
            // the designer.
            this.labelFunction.Text = this.FunctionCaption;
            this.buttonStart.Text = LanguageHelper.GetCaption("buttonStart");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonStart = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelFunction = new LabelControl();
            this.labelResult = new LabelControl();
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
            // labelFunction, labelResult
            // 
            this.labelFunction.Location = new System.Drawing.Point(115, 14);
            this.labelFunction.Name = "labelFunction";
            this.labelFunction.Size = new System.Drawing.Size(395, 19);
            this.labelResult.Location = new System.Drawing.Point(115, 50);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(395, 19);
            this.labelResult.Text = string.Empty;
            // 
            // DryerFunctionsModule
            // 
            this.Controls.Add(this.labelFunction);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.panelCommands);
            this.Name = "DryerFunctionsModule";
            this.Size = new System.Drawing.Size(526, 281);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
