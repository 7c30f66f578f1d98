/*
 * Reads and writes the serial number of one part of a device (balance, bridge or terminal) through
 * the serial number service, or of a ModernTimes autosampler in that mode. In device mode, Load
 * calls Initialize, which starts the service and runs a read. Complete and Partial notifications
 * then fill the radio group and fields. Picking a part sends a Create request with its index, and
 * the Load button sends the trimmed text as an Update. A Successful or Timeout notification
 * records the returned item in the service report and closes the module, while in ModernTimes mode
 * no service is started and the buttons call ModernTimesTest directly.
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
    using PRIRONOR.ModernTimes;

    /// <summary>
    /// Shows the serial numbers of the device (balance, bridge, terminal) and writes a new one for
    /// the selected part, through the core SerialNumberChangeActivity. With a ModernTimes
    /// autosampler connected, the number is read and written there instead.
    /// </summary>
    public class SerialNumber : LarsModuleBase
    {
        /// <summary>
        /// Fixed at construction; when true, the device service is bypassed for the read, the write
        /// and cancel.
        /// </summary>
        private readonly bool modernTimesMode;
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private RadioGroup radioGroupTarget;
        private LabelControl labelSerialNumber;
        private TextEdit textSerialNumber;
        private LabelControl labelCurrentSetting;
        private LabelControl labelCurrent;

        public SerialNumber()
            : this(false)
        {
        }

        public SerialNumber(bool modernTimesMode)
        {
            this.modernTimesMode = modernTimesMode;
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.SerialNumber);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                // The read, and a change of the selected part: the numbers the device holds.
                case ActivityEventState.Complete:
                case ActivityEventState.Partial:
                    SerialNumberChangeActivityResult snr = e.Result.Data as SerialNumberChangeActivityResult;
                    if (snr != null)
                    {
                        this.ShowSerialNumbers(snr);
                    }
                    return true;

                // An empty number is written only when the technician agrees.
                case ActivityEventState.UserRequest:
                    ((Activity)sender).Result.UserData = XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_ENTERSERIALNUMBER"),
                        LanguageHelper.LarsII, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
                    return true;

                case ActivityEventState.Successful:
                // A Timeout is handled like success: any returned DataItem is reported and the
                // module closes with Ok.
                case ActivityEventState.Timeout:
                    DataItem item = e.Result.Data as DataItem;
                    if (item != null)
                    {
                        ServiceReport.Instance.Update(item);
                    }
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void ShowSerialNumbers(SerialNumberChangeActivityResult snr)
        {
            // The radio items follow the SNRMode bits: balance, bridge, terminal.
            this.radioGroupTarget.SelectedIndexChanged -= new EventHandler(this.RadioGroupTarget_SelectedIndexChanged);
            // Each part is enabled only when its bit in SNRModeFlag is set; for example, flag 5
            // (binary 101) enables Balance and Terminal and disables Bridge.
            for (int i = 0; i < 3; i++)
            {
                this.radioGroupTarget.Properties.Items[i].Enabled = (snr.SNRModeFlag & (1 << i)) != 0;
            }
            // Turns a single-bit ActiveSNRMode into the item index through its base-2 logarithm,
            // e.g. 4 gives 2 (Terminal) and 1 gives 0 (Balance).
            this.radioGroupTarget.SelectedIndex = (int)Math.Log((int)snr.ActiveSNRMode, 2);
            // Reattached only after the index is set, so showing the device's answer does not
            // itself send another Create request for that part.
            this.radioGroupTarget.SelectedIndexChanged += new EventHandler(this.RadioGroupTarget_SelectedIndexChanged);
            this.labelCurrent.Text = snr.CurrentSetting;
            this.textSerialNumber.Text = snr.CurrentSetting;
        }

        private void RadioGroupTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Asks the service for the numbers of the newly chosen part, passing its index 0 to 2.
            this.Activity.Execute(DevicePackageFunction.Create, this.radioGroupTarget.SelectedIndex);
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            string serial = this.textSerialNumber.Text.Trim();
            if (this.modernTimesMode)
            {
                inMotionService.InMotionError error = ModernTimesTest.Instance.SetSerialNumber(serial);
                // A nonzero error code shows the formatted error and leaves the module open with
                // the typed number still in place.
                if (error.errorCode != 0)
                {
                    XtraMessageBox.Show(this, ModernTimesTest.Instance.FormatInMotionError(error), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The ModernTimes write is recorded here as a Modified SerialNumber item, since no
                // service result carries it.
                ServiceReport.Instance.Update(new DataItem(DataID.SerialNumber, serial, DataItemState.Modified));
                this.Close(ModuleCloseMethod.Ok);
                return;
            }
            // The module stays open after this call; closing follows from the service's
            // notifications.
            this.Activity.Execute(DevicePackageFunction.Update, serial);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Without a device service the base has nothing to end, so the module closes here.
            if (this.modernTimesMode)
            {
                this.Close(ModuleCloseMethod.Cancel);
            }
        }

        private void SerialNumber_Load(object sender, EventArgs e)
        {
            if (this.modernTimesMode)
            {
                // Part selection needs the device service, so the radio group is locked in this
                // mode.
                this.radioGroupTarget.Enabled = false;
                this.labelCurrent.Text = ModernTimesTest.Instance.GetSerialNumber();
                this.textSerialNumber.Text = this.labelCurrent.Text;
            }
            else
            {
                this.Initialize();
            }
            this.ActiveControl = this.textSerialNumber;
        }

        protected override void TranslateControls()
        {
            this.labelSerialNumber.Text = LanguageHelper.GetCaption("dataSerialNumber");
            this.labelCurrentSetting.Text = LanguageHelper.GetCaption("IDS_UI_CURRENTSETTING");
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        /// <summary>
        /// The radio item values 0, 1 and 2 match the bit positions tested in ShowSerialNumbers.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.radioGroupTarget = new RadioGroup();
            this.labelSerialNumber = new LabelControl();
            this.textSerialNumber = new TextEdit();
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
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonLoad);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            // 
            // radioGroupTarget
            // 
            this.radioGroupTarget.Location = new System.Drawing.Point(115, 11);
            this.radioGroupTarget.Name = "radioGroupTarget";
            this.radioGroupTarget.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Balance"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Bridge"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Terminal")});
            this.radioGroupTarget.Size = new System.Drawing.Size(362, 30);
            // 
            // labelSerialNumber, textSerialNumber, labelCurrentSetting, labelCurrent
            // 
            this.labelSerialNumber.Location = new System.Drawing.Point(115, 56);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new System.Drawing.Size(185, 19);
            this.labelSerialNumber.Text = "Serial Number";
            this.textSerialNumber.Location = new System.Drawing.Point(310, 53);
            this.textSerialNumber.Name = "textSerialNumber";
            this.textSerialNumber.Size = new System.Drawing.Size(167, 25);
            this.labelCurrentSetting.Location = new System.Drawing.Point(115, 100);
            this.labelCurrentSetting.Name = "labelCurrentSetting";
            this.labelCurrentSetting.Size = new System.Drawing.Size(185, 19);
            this.labelCurrentSetting.Text = "Current Setting";
            this.labelCurrent.Location = new System.Drawing.Point(310, 100);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(228, 19);
            this.labelCurrent.Text = "-----------";
            // 
            // SerialNumber
            // 
            this.Controls.Add(this.radioGroupTarget);
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.textSerialNumber);
            this.Controls.Add(this.labelCurrentSetting);
            this.Controls.Add(this.labelCurrent);
            this.Controls.Add(this.panelCommands);
            this.Name = "SerialNumber";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.SerialNumber_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
