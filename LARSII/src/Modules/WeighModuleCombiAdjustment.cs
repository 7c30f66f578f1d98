namespace LARSII.Modules
{
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;

    /// <summary>
    /// Combined adjustment of a weigh module (core WeighingModuleCombiAdjustment) with two
    /// loads. Next hands the two loads to the device data and starts the adjustment method; the
    /// device then leads through its steps.
    /// </summary>
    public class WeighModuleCombiAdjustment : AdjustModuleBase
    {
        private TextEdit textEditLoad1;
        private TextEdit textEditLoad2;

        public WeighModuleCombiAdjustment()
        {
            this.textEditLoad1 = this.AddParameter("IDS_REFWEIGHTS", "textEditLoad1");
            this.textEditLoad2 = this.AddParameter("IDS_REFWEIGHTS", "textEditLoad2");
        }

        protected override LarsServiceId ServiceId
        {
            get { return LarsServiceId.WeighingModuleCombiAdjustment; }
        }

        protected override bool OnNext()
        {
            Weight load1;
            Weight load2;
            try
            {
                load1 = Weight.Parse(this.textEditLoad1.Text + " " + Unit.Gram.Text);
                load2 = Weight.Parse(this.textEditLoad2.Text + " " + Unit.Gram.Text);
            }
            catch
            {
                XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("IDS_MSG_ENTERREFWEIGHT"), LanguageHelper.LarsII);
                return false;
            }
            this.Activity.Execute(DevicePackageFunction.SetData, load1, load2);
            return this.Activity.Execute(DevicePackageFunction.GetData);
        }
    }
}
