/*
 * Shows and changes the device's default language through the DefaultLanguage core service. On
 * load, Initialize starts the service and runs its first Execute. A Complete notification fills
 * the current-setting label and the combo with the offered languages. A Partial notification
 * selects the entry whose code matches the device's chosen language, and Successful closes the
 * module with Ok. Load sends the selected entry's code as an Update, so the combo must be filled
 * before the button sends anything.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Maintenance;

    /// <summary>
    /// Shows the default language of the device and writes the one chosen, through the core
    /// DefaultLanguageSetting activity.
    /// </summary>
    public class DefaultLanguage : LarsModuleBase
    {
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private LabelControl labelLanguage;
        private ComboBoxEdit comboLanguage;
        private LabelControl labelCurrentSetting;
        private LabelControl labelCurrent;

        public DefaultLanguage()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                // The service starts only after base initialization succeeds. Answers to the
                // following Execute arrive through OnServiceNotification.
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.DefaultLanguage);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The data may be of another type or absent, so each case checks for null before using
            // it.
            DefaultLanguageResult result = e.Result.Data as DefaultLanguageResult;
            switch (e.Result.State)
            {
                // The default language, and the languages the device offers.
                case ActivityEventState.Complete:
                    if (result != null)
                    {
                        // Surrounding double quotes are removed, for example "\"English\"" is
                        // shown as English.
                        this.labelCurrent.Text = result.LanguageName.Trim('"');
                        // Cleared first, so a repeated Complete does not add the languages twice.
                        this.comboLanguage.Properties.Items.Clear();
                        foreach (LanguageNameCodePair pair in result.SupportedLanguages)
                        {
                            this.comboLanguage.Properties.Items.Add(pair);
                        }
                        // The first offered language is preselected until a Partial notification
                        // names the device's own choice.
                        this.comboLanguage.SelectedIndex = 0;
                    }
                    return true;

                // The language the device has selected.
                case ActivityEventState.Partial:
                    if (result != null)
                    {
                        // Linear search by code with no break, so if codes repeat the last match
                        // wins. With no match the selection stays as it was.
                        for (int i = 0; i < this.comboLanguage.Properties.Items.Count; i++)
                        {
                            if (((LanguageNameCodePair)this.comboLanguage.Properties.Items[i]).Code == result.SelectedLanguage)
                            {
                                this.comboLanguage.SelectedIndex = i;
                            }
                        }
                    }
                    return true;

                case ActivityEventState.Successful:
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
            }
            // Any other state is left to the base handler.
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            // With nothing selected the index is -1 and no update is sent.
            if (this.comboLanguage.SelectedIndex >= 0)
            {
                // Only the code of the pair goes to the device; the display name is for the combo
                // alone.
                this.Activity.Execute(DevicePackageFunction.Update, ((LanguageNameCodePair)this.comboLanguage.SelectedItem).Code);
            }
        }

        private void DefaultLanguage_Load(object sender, EventArgs e)
        {
            // The service starts from Load, so nothing is requested until the control is shown.
            this.Initialize();
            this.ActiveControl = this.comboLanguage;
        }

        protected override void TranslateControls()
        {
            this.labelLanguage.Text = LanguageHelper.GetCaption("maintainDefaultLanguage");
            this.labelCurrentSetting.Text = LanguageHelper.GetCaption("IDS_UI_CURRENTSETTING");
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.labelLanguage = new LabelControl();
            this.comboLanguage = new ComboBoxEdit();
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
            // labelLanguage, comboLanguage, labelCurrentSetting, labelCurrent
            // 
            this.labelLanguage.Location = new System.Drawing.Point(115, 14);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(185, 19);
            this.labelLanguage.Text = "Default Language";
            this.comboLanguage.Location = new System.Drawing.Point(310, 11);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboLanguage.Size = new System.Drawing.Size(167, 25);
            this.labelCurrentSetting.Location = new System.Drawing.Point(115, 60);
            this.labelCurrentSetting.Name = "labelCurrentSetting";
            this.labelCurrentSetting.Size = new System.Drawing.Size(185, 19);
            this.labelCurrentSetting.Text = "Current Setting";
            this.labelCurrent.Location = new System.Drawing.Point(310, 60);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(228, 19);
            this.labelCurrent.Text = "-----------";
            // 
            // DefaultLanguage
            // 
            this.Controls.Add(this.labelLanguage);
            this.Controls.Add(this.comboLanguage);
            this.Controls.Add(this.labelCurrentSetting);
            this.Controls.Add(this.labelCurrent);
            this.Controls.Add(this.panelCommands);
            this.Name = "DefaultLanguage";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.DefaultLanguage_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
