/*
 * Runs the low-load repeatability test screen on top of TestRepeatability. On the Idle
 * notification it reads the capacity and resolution limits, sets input masks sized from the
 * result's precision, and pre-fills reference weight, specification and sample count from the
 * tolerance table. OnStart validates those three fields against the limits through
 * CheckRepeatabilitySettings and locks them. It then asks the activity either to prepare the test
 * with the entered values or to run the substitution method. OnOKButtonClick writes the result
 * object kept from the latest notification to the service report as the RepeatabilityLowLoad item.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Media;
using System.Drawing;
using System.Globalization;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.DevicePackage.Kernel;
using LARSII.Language;

namespace LARSII.Modules
{
    public class TestRepeatabilityLowLoad : TestRepeatability
    {
        /// <summary>
        /// Latest RepeatabilityTestResult taken from a service notification. It is null until one
        /// arrives, or when the data is of another type because of the as cast, and OnOKButtonClick
        /// checks for null before reporting.
        /// </summary>
        private RepeatabilityTestResult result;
        /// <summary>
        /// Upper bound for both reference weight and specification in CheckRepeatabilitySettings,
        /// set from Capacity1 on Idle.
        /// </summary>
        private decimal maxCapacity;
        /// <summary>
        /// Lower bound for the reference weight; a tenth of it is the lower bound for the
        /// specification. It is set on Idle from the test parameters.
        /// </summary>
        private decimal resolution;

        //Intializes the components and dependents.

        public TestRepeatabilityLowLoad() : base()
        {
            InitializeComponent();
        }

        //Called on service notification

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            // The base handler runs first and its return value is passed through unchanged. This
            // local shadows the result field, which is assigned on the next line.
            bool result = base.OnServiceNotification(sender, e);
            this.result = e.Result.Data as RepeatabilityTestResult;
            int precision;

            switch (e.Result.State)
            {
                case ActivityEventState.Idle:

                    #region Created regular expression for manual entry

                        // The limits are read only on Idle, when the service has prepared the test. Until then they stay 0, and
                        // CheckRepeatabilitySettings compares against them.
                        maxCapacity = ToleranceTable.Instance.ModelParams.Capacity1;
                        resolution = this.result.TestParameters.Resolution1;

                        // With a precision of 2 the mask becomes [0-9]{0,20}\.[0-9]{0,2}: up to 20
                        // integer digits, a dot, and at most 2 decimals.
                        precision = this.result.Precision; // p
                        string refmask = string.Empty;
                        refmask = "[0-9]{0,20}\\.";
                        refmask += string.Format("[0-9]{{0,{0}}}", precision);                       // {p}

                        textEditRefWeight.Enabled = true;
                        textEditRefWeight.Text = string.Empty;
                        textEditRefWeight.Properties.Mask.EditMask = refmask;

                        // The specification gets one decimal more than the reference weight, so
                        // with precision 2 its mask allows 3 decimals.
                        precision = this.result.Precision + 1; // p + 1
                        string refSpecmask = string.Empty;
                        refSpecmask += "[0-9]{0,20}\\.";
                        refSpecmask += string.Format("[0-9]{{0,{0}}}", precision);                   // {p + 1}

                        textEditSpecification.Enabled = true;
                        textEditSpecification.Text = string.Empty;
                        textEditSpecification.Properties.Mask.EditMask = refSpecmask;

                        // At most two digits. The 3 to 10 range is enforced in
                        // CheckRepeatabilitySettings, not by the mask.
                        string refNumSamplesmask = "[0-9]{0,2}";



                        textEditNumberOfSamples.Enabled = true;
                        textEditNumberOfSamples.Text = string.Empty;
                        textEditNumberOfSamples.Properties.Mask.EditMask = refNumSamplesmask;


                        decimal? refWeight = ToleranceTable.Instance.ModelParams.Repeatability.RepRefWtValueFineRange;
                        decimal? specWeight = ToleranceTable.Instance.ModelParams.Repeatability.RepTolWtValuePlusFineRange;
                        int numSamples = ToleranceTable.Instance.ModelParams.Repeatability.Points;

                        // Presets are applied only when both weight values exist. Otherwise all
                        // three fields stay empty for the user to fill in, including the sample
                        // count.
                        if (refWeight != null && specWeight != null)
                        {
                            textEditRefWeight.Text = refWeight.ToString();
                            textEditSpecification.Text = specWeight.ToString();
                            textEditNumberOfSamples.Text = numSamples.ToString();
                        }

                        // Marks the run as manual entry, so OnStart sends PrepareTest with the
                        // field values instead of the substitution method.
                        ManualEntry = true;
                    #endregion
                    break;

                default:
                    // For every state other than Idle, an empty or lone-dot specification leaves
                    // nothing to compare against, so the result label shows ---- and the picture
                    // is removed.
                    string specification = textEditSpecification.Text;
                    if (specification == string.Empty || specification == ".")
                    {
                        labelControl18.Text = "----";
                        pictureBox2.Image = null;
                    }
                    break;
            }

            return result;
        }

        //Called to start the test

        protected override bool OnStart(object sender, EventArgs e)
        {
            // Stays false when validation fails, so the start is refused without calling the
            // activity.
            bool result = false;

            if (CheckRepeatabilitySettings())
            {
                
                //Manual Entry

                if (ManualEntry)
                {
                    string spec = textEditSpecification.Text;
                    // Validation allows an empty or lone-dot specification, so it is sent as 0 and
                    // PrepareTest always gets a number string.
                    if (spec == string.Empty || spec == ".")
                    {
                        spec = "0";
                    }
                    // The three values are passed as the raw field text, already checked against
                    // the limits.
                    result = Activity.Execute(DevicePackageFunction.PrepareTest, textEditRefWeight.Text, spec, textEditNumberOfSamples.Text);
                }
                else
                {
                      result = Activity.Execute(DevicePackageFunction.SubstitutionMethod);
                }                
                // The next button is renamed and relabelled only after the activity accepted the
                // command.
                if (result)
                {
                    buttonNext.Name = "buttonNext";
                    buttonNext.Text = LanguageHelper.GetCaption("buttonNext");
                }

                return result;
            }
            else
                return result;

        }

        //Called on OK button click to save the pass or fail result

        protected override void OnOKButtonClick(object sender, EventArgs e)
        {
            // When no activity has started, the module closes without asking and without
            // reporting.
            if (Activity.Started)
            {
                DialogResult dialogResult = XtraMessageBox.Show(ParentForm,
                                                                LanguageHelper.GetCaption("IDS_APPENDOUTPUT"),
                                                                LanguageHelper.LarsII,
                                                                MessageBoxButtons.YesNoCancel,
                                                                MessageBoxIcon.Question);
                // Yes saves the result, No closes without saving, and Cancel keeps the module
                // open.
                if (dialogResult == DialogResult.Yes)
                {
                    // Fewer recorded differences than the current sample index flags the saved
                    // result as aborted; for example, 3 differences at index 5 gives TestAborted
                    // true.
                    if (this.result != null && this.result.Difference.Count < this.result.CurrentSampleIndex)
                    {
                        this.result.TestAborted = true;
                    }

                    if (this.result != null)
                    {
                        DataItem item = new DataItem(DataID.RepeatabilityLowLoad,
                                                     this.result,
                                                     DataItemState.Test);
                        ServiceReport.Instance.Update(item);
                    }
                }

                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }

            }
            // Reached on No, on Yes after reporting, or when nothing was started.
            Close(ModuleCloseMethod.Ok);
        }               

        //Checks the repeatability settings

        private bool CheckRepeatabilitySettings()
        {
            #region Reference Weight

            // A lone dot holds no number, so it is treated as empty. Each failed check shows its
            // message, moves focus to the offending field and returns false at once, so later
            // fields are not checked.
            if (textEditRefWeight.Text.Length == 0 || textEditRefWeight.Text == ".")
            {
                XtraMessageBox.Show(ParentForm,
                                    LanguageHelper.GetCaption("IDS_MSG_ENTERREFWEIGHT"),
                                    LanguageHelper.LarsII);
                ParentForm.ActiveControl = textEditRefWeight;
                return false;
            }
            // With capacity 200 and resolution 0.01, the values 0.005 and 250 are rejected while
            // 0.01 and 200 pass. Parsing uses the invariant culture, which matches the dot used in
            // the masks.
            if (Convert.ToDecimal(textEditRefWeight.Text, CultureInfo.InvariantCulture) > maxCapacity
                || Convert.ToDecimal(textEditRefWeight.Text, CultureInfo.InvariantCulture) < resolution)
            {
                XtraMessageBox.Show(ParentForm,
                                    LanguageHelper.GetCaption("IDS_MSG_REFERENCEWEIGHTOUTSIDELIMIT"),
                                    LanguageHelper.LarsII);
                ParentForm.ActiveControl = textEditRefWeight;
                return false;
            }

            #endregion

            #region Specification

            // The specification is optional: an empty field or a lone dot skips the range check.
            if (!(textEditSpecification.Text == string.Empty || textEditSpecification.Text == "."))
            {
                // The lower bound is a tenth of the resolution, so with resolution 0.01 a
                // specification of 0.001 passes and 0.0009 fails.
                if (Convert.ToDecimal(textEditSpecification.Text, CultureInfo.InvariantCulture) > maxCapacity
                || Convert.ToDecimal(textEditSpecification.Text, CultureInfo.InvariantCulture) < (resolution * 0.1M))
                {
                    XtraMessageBox.Show(ParentForm,
                                        LanguageHelper.GetCaption("IDS_MSG_SPECIFICATIONOUTSIDELIMIT"),
                                        LanguageHelper.LarsII);
                    ParentForm.ActiveControl = textEditSpecification;
                    return false;
                }
            }                

            #endregion

            #region Number of Samples

            // Unlike the weight fields, the sample count has no lone-dot case, because its mask
            // allows only digits.
            if (textEditNumberOfSamples.Text.Length == 0)
            {
                XtraMessageBox.Show(ParentForm,
                                    LanguageHelper.GetCaption("ID_MSG_ENTERNUMSAMPLES"),
                                    LanguageHelper.LarsII);
                ParentForm.ActiveControl = textEditNumberOfSamples;
                return false;
            }
            // Between 3 and 10 samples inclusive; 2 or 11 are rejected.
            if ((Convert.ToInt16(textEditNumberOfSamples.Text) > 10
                || Convert.ToInt16(textEditNumberOfSamples.Text) < 3))
            {
                XtraMessageBox.Show(ParentForm,
                                    LanguageHelper.GetCaption("IDS_MSG_SAMPLEOUTSIDELIMIT"),
                                    LanguageHelper.LarsII);
                ParentForm.ActiveControl = textEditNumberOfSamples;
                return false;
            }

            #endregion

            // The fields are locked only after every check passes. They are re-enabled on the next
            // Idle notification.
            textEditRefWeight.Enabled = false;
            textEditSpecification.Enabled = false;
            textEditNumberOfSamples.Enabled = false;

            return true;
        }

        //designer code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the container created in InitializeComponent before the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Only creates the component container and sets font-based scaling. The edit fields,
        /// labels and buttons used in this class are not created here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
