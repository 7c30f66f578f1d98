/*
 * A Windows Forms page that drives the USP41 activate service and mirrors its results.
 * StartFunction starts the service and runs it once. Each result then reaches
 * OnServiceNotification, which either fills in the status label, method check boxes and buttons,
 * or, when a delete is being confirmed, answers with a bit mask of the checked methods. Button
 * clicks send activate, deactivate or delete requests through the same Activity, so Activity has
 * to be set before any click, and EndFunction clears it.
 */
namespace LARSII.Modules
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;

    /// <summary>
    /// Activate page of the USP41 test (core USP41MinWeighActivate): shows whether the USP41
    /// application of the balance is active and the names of its methods, switches it on or off,
    /// and deletes the chosen methods.
    /// </summary>
    public class USP41MinWeightActivate : LarsModuleBase
    {
        private LabelControl labelStatus;
        /// <summary>
        /// Holds five boxes, one per method slot. Index i matches bit i of EnableDisableMethod and
        /// the i-th entry of the delete table.
        /// </summary>
        private CheckEdit[] checkEditMethods;
        private SimpleButton buttonActivate;
        private SimpleButton buttonDeactivate;
        private SimpleButton buttonDelete;

        public USP41MinWeightActivate()
        {
            this.InitializeComponent();
        }

        /// <summary>Starts the service when the page is shown.</summary>
        public void StartFunction()
        {
            // The service is started only when Initialize returns true; otherwise Activity is left
            // as it was.
            if (this.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.USP41MinWeighActivate);
                this.Activity.Execute();
            }
        }

        /// <summary>Ends the service when another page is shown.</summary>
        public void EndFunction()
        {
            LarsApplication.Instance.ServiceNotify -= new ServiceNotification(this.OnServiceNotification);
            // Activity is cleared after the service ends, so the button handlers need
            // StartFunction to run again first.
            LarsApplication.Instance.EndCurrentService();
            this.Activity = null;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            USP41MinWeighActivateResult result = e.Result.Data as USP41MinWeighActivateResult;
            // Results of any other type go straight to the base handler.
            if (result == null)
            {
                return base.OnServiceNotification(sender, e);
            }
            if (result.Status == USP41MinWeighActivateStatus.ConfirmDelete)
            {
                // The service deletes the method descriptions whose bits it finds in UserData.
                USP41MinWeighActivateMethodType[] methods = { USP41MinWeighActivateMethodType.MethodDescription1, USP41MinWeighActivateMethodType.MethodDescription2,
                    USP41MinWeighActivateMethodType.MethodDescription3, 0, USP41MinWeighActivateMethodType.MethodDescription5 };
                int mask = 0;
                for (int i = 0; i < methods.Length; i++)
                {
                    if (this.checkEditMethods[i].Checked)
                    {
                        mask |= (int)methods[i];
                    }
                }
                // The question is asked only when at least one box is checked. Cancelling resets
                // the mask to 0, so both an empty selection and an unconfirmed one send 0.
                if (mask > 0 && XtraMessageBox.Show(this, LanguageHelper.GetCaption("buttonDelete") + "?", LanguageHelper.LarsII,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    mask = 0;
                }
                this.Activity.Result.UserData = mask;
                // Returning true here skips both the display update and the base handler for this
                // notification.
                return true;
            }
            // The caption key is the enum member's name, such as MinWeighStatusActive.
            this.labelStatus.Text = result.Message == USP41MinWeighMessage.None ? string.Empty : LanguageHelper.GetCaption(result.Message.ToString());
            string[] names = { result.Met1Name, result.Met2Name, result.Met3Name, result.Met4Name, result.Met5Name };
            for (int i = 0; i < this.checkEditMethods.Length; i++)
            {
                // A null method name shows as an empty box label.
                this.checkEditMethods[i].Text = names[i] ?? string.Empty;
                // Bit i enables box i; a value of 5 (binary 101) enables the first and third
                // boxes.
                this.checkEditMethods[i].Enabled = (result.EnableDisableMethod & (1 << i)) != 0;
            }
            // Activate is disabled when the application is reported active or just activated, and
            // deactivate is always set to the opposite.
            this.buttonActivate.Enabled = result.Message != USP41MinWeighMessage.MinWeighStatusActive && result.Message != USP41MinWeighMessage.MinWeighActivateSuccess;
            this.buttonDeactivate.Enabled = !this.buttonActivate.Enabled;
            // Delete is usable only while the result reports LotusMode.
            this.buttonDelete.Enabled = result.LotusMode;
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonActivate_Click(object sender, EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.Custom, USP41MinWeighActivateFunction.Activate);
        }

        private void ButtonDeactivate_Click(object sender, EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.Custom, USP41MinWeighActivateFunction.Deactivate);
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            this.Activity.Execute(DevicePackageFunction.Delete);
        }

        protected override void TranslateControls()
        {
            this.buttonActivate.Text = LanguageHelper.GetCaption("tabActivate");
            this.buttonDeactivate.Text = LanguageHelper.GetCaption("buttonDeactivate");
            this.buttonDelete.Text = LanguageHelper.GetCaption("buttonDelete");
        }

        /// <summary>
        /// Adds a 90 by 23 button at y 208. With lefts of 12, 108 and 204, the three buttons sit in
        /// one row 6 pixels apart.
        /// </summary>
        private SimpleButton CreateButton(string name, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Location = new Point(left, 0xd0);
            button.Name = name;
            button.Size = new Size(0x5a, 0x17);
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Builds the controls in code: the label at the top, then five check boxes starting at y
        /// 44 and spaced every 28 pixels, so the last ends at 175, then the button row below them.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelStatus = new LabelControl();
            this.labelStatus.Appearance.Font = new Font("Arial", 10f, FontStyle.Bold);
            this.labelStatus.Appearance.ForeColor = Color.SteelBlue;
            this.labelStatus.Location = new Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.Controls.Add(this.labelStatus);
            this.checkEditMethods = new CheckEdit[5];
            for (int i = 0; i < this.checkEditMethods.Length; i++)
            {
                this.checkEditMethods[i] = new CheckEdit();
                this.checkEditMethods[i].Location = new Point(12, 0x2c + i * 0x1c);
                this.checkEditMethods[i].Name = "checkEditMethod" + (i + 1);
                this.checkEditMethods[i].Size = new Size(0x140, 0x13);
                this.Controls.Add(this.checkEditMethods[i]);
            }
            this.buttonActivate = this.CreateButton("buttonActivate", 12, new EventHandler(this.ButtonActivate_Click));
            this.buttonDeactivate = this.CreateButton("buttonDeactivate", 0x6c, new EventHandler(this.ButtonDeactivate_Click));
            this.buttonDelete = this.CreateButton("buttonDelete", 0xcc, new EventHandler(this.ButtonDelete_Click));
            this.Name = "USP41MinWeightActivate";
            this.Size = new Size(0x1f9, 0x100);
            this.ResumeLayout(false);
        }
    }
}
