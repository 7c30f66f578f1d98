/*
 * Reads the balance number and the evaluation unit number from the device and writes them back,
 * through a core service activity that starts when the control loads. The Started result fills
 * both text boxes. Load sends a new result object with the trimmed texts through the Write
 * function. Each progress notification and the Finished notification pass the result's Data to the
 * service report, and Finished closes the module with Ok.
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
    /// Shows the balance number and the evaluation unit number of the device and writes them,
    /// through the core SystemNumbers activity.
    /// </summary>
    public class SystemNumbersModule : LarsModuleBase
    {
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelBalanceNumber;
        private TextEdit textBalanceNumber;
        private LabelControl labelEvaluationUnitNumber;
        private TextEdit textEvaluationUnitNumber;

        public SystemNumbersModule()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.SystemNumbers);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The payload is read once with an as-cast before the state is checked, and all three
            // cases below use it.
            SystemNumbersResult result = e.Result.Data as SystemNumbersResult;
            switch (e.Result.State)
            {
                case ActivityEventState.Started:
                    this.textBalanceNumber.Text = result.BalanceNumber;
                    this.textEvaluationUnitNumber.Text = result.EvaluationUnitNumber;
                    return true;

                // The evaluation unit number is written first, then the balance number.
                case ActivityEventState.InProgress:
                    // Each partial write is reported as it arrives, so the report gets the
                    // evaluation unit number before the balance number.
                    ServiceReport.Instance.Update(result.Data);
                    return true;

                case ActivityEventState.Finished:
                    ServiceReport.Instance.Update(result.Data);
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            // A fresh object is built, so only what the text boxes show is sent, and nothing else
            // from the Started result goes back.
            SystemNumbersResult numbers = new SystemNumbersResult();
            // Leading and trailing spaces are removed, so " 1234 " is written as "1234".
            numbers.BalanceNumber = this.textBalanceNumber.Text.Trim();
            numbers.EvaluationUnitNumber = this.textEvaluationUnitNumber.Text.Trim();
            this.Activity.Execute(DevicePackageFunction.Write, numbers);
        }

        private void SystemNumbersModule_Load(object sender, EventArgs e)
        {
            this.Initialize();
            // Focus starts in the balance number box.
            this.ActiveControl = this.textBalanceNumber;
        }

        protected override void TranslateControls()
        {
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelBalanceNumber = new LabelControl();
            this.textBalanceNumber = new TextEdit();
            this.labelEvaluationUnitNumber = new LabelControl();
            this.textEvaluationUnitNumber = new TextEdit();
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
            // labelBalanceNumber, textBalanceNumber, labelEvaluationUnitNumber, textEvaluationUnitNumber
            // 
            this.labelBalanceNumber.Location = new System.Drawing.Point(115, 14);
            this.labelBalanceNumber.Name = "labelBalanceNumber";
            this.labelBalanceNumber.Size = new System.Drawing.Size(185, 19);
            this.labelBalanceNumber.Text = "Balance number";
            this.textBalanceNumber.Location = new System.Drawing.Point(310, 11);
            this.textBalanceNumber.Name = "textBalanceNumber";
            this.textBalanceNumber.Size = new System.Drawing.Size(167, 25);
            this.labelEvaluationUnitNumber.Location = new System.Drawing.Point(115, 50);
            this.labelEvaluationUnitNumber.Name = "labelEvaluationUnitNumber";
            this.labelEvaluationUnitNumber.Size = new System.Drawing.Size(185, 19);
            this.labelEvaluationUnitNumber.Text = "Evaluation unit number";
            this.textEvaluationUnitNumber.Location = new System.Drawing.Point(310, 47);
            this.textEvaluationUnitNumber.Name = "textEvaluationUnitNumber";
            this.textEvaluationUnitNumber.Size = new System.Drawing.Size(167, 25);
            // 
            // SystemNumbersModule
            // 
            this.Controls.Add(this.labelBalanceNumber);
            this.Controls.Add(this.textBalanceNumber);
            this.Controls.Add(this.labelEvaluationUnitNumber);
            this.Controls.Add(this.textEvaluationUnitNumber);
            this.Controls.Add(this.panelCommands);
            this.Name = "SystemNumbersModule";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.SystemNumbersModule_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
