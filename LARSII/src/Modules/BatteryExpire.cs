/*
 * Loading the control calls Initialize, which starts the BatteryChange service and runs a first
 * Execute. Its Complete notification puts the proposed date in the editor and the stored date in
 * the label. The Load button sends the editor's date with a Write. The Successful notification
 * then records the written value in the service report, shows it and closes the module with Ok.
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
    /// Shows the battery expiration date of the device and writes a new one, through the core
    /// BatteryExpirationDate activity (LarsServiceId.BatteryChange).
    /// </summary>
    public class BatteryExpire : LarsModuleBase
    {
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelDate;
        private DateEdit dateEdit1;
        private LabelControl labelCurrentSetting;
        private LabelControl labelCurrent;

        public BatteryExpire()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, since buttonCancel exists only from then on.
            this.CancelButton = this.buttonCancel;
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                // The first Execute reads the stored date and proposes a new one.
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.BatteryChange);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // Data is null when the result carries something other than a DateDataResult. Both
            // branches check it, and Successful still closes the module.
            DateDataResult data = e.Result.Data as DateDataResult;
            switch (e.Result.State)
            {
                // The read: the stored date and the proposed one.
                case ActivityEventState.Complete:
                    if (data != null)
                    {
                        this.dateEdit1.DateTime = data.NewDate;
                        // An invalid stored date shows the same dashes as the designer's
                        // placeholder.
                        this.labelCurrent.Text = data.DateIsValid ? data.Date.ToLongDateString() : "-----------";
                    }
                    return true;

                // The write: the device took the date.
                case ActivityEventState.Successful:
                    if (data != null && data.Data != null)
                    {
                        ServiceReport.Instance.Update(data.Data);
                        // The written date comes back boxed in data.Data.Data, and the cast throws
                        // InvalidCastException if it holds any other type.
                        this.labelCurrent.Text = ((DateTime)data.Data.Data).ToLongDateString();
                    }
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
            }
            // Every other state, errors included, goes to the base handler.
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.Write, this.dateEdit1.DateTime);
        }

        private void BatteryExpire_Load(object sender, EventArgs e)
        {
            this.Initialize();
            // Focus goes to the editor so the operator can change the proposed date at once.
            this.ActiveControl = this.dateEdit1;
        }

        protected override void TranslateControls()
        {
            this.labelDate.Text = LanguageHelper.GetCaption("maintainBatteryExpDate");
            this.labelCurrentSetting.Text = LanguageHelper.GetCaption("IDS_UI_CURRENTSETTING");
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelDate = new LabelControl();
            this.dateEdit1 = new DateEdit();
            this.labelCurrentSetting = new LabelControl();
            this.labelCurrent = new LabelControl();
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
            // labelDate, dateEdit1, labelCurrentSetting, labelCurrent
            // 
            this.labelDate.Location = new System.Drawing.Point(115, 14);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(185, 19);
            this.labelDate.Text = "Battery expiration date:";
            this.dateEdit1.Location = new System.Drawing.Point(310, 11);
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Size = new System.Drawing.Size(167, 25);
            this.labelCurrentSetting.Location = new System.Drawing.Point(115, 60);
            this.labelCurrentSetting.Name = "labelCurrentSetting";
            this.labelCurrentSetting.Size = new System.Drawing.Size(185, 19);
            this.labelCurrentSetting.Text = "Current Setting";
            this.labelCurrent.Location = new System.Drawing.Point(310, 60);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(228, 19);
            this.labelCurrent.Text = "-----------";
            // 
            // BatteryExpire
            // 
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.dateEdit1);
            this.Controls.Add(this.labelCurrentSetting);
            this.Controls.Add(this.labelCurrent);
            this.Controls.Add(this.panelCommands);
            this.Name = "BatteryExpire";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.BatteryExpire_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
