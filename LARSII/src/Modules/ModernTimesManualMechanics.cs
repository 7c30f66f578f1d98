/*
 * Gives the operator manual control of the rack drive (turn clockwise, turn counterclockwise,
 * stop) and of the towers and tower arms, with every action delegated to the ModernTimesTest
 * singleton. The constructor adapts the layout to whether the KF function board is present. All
 * four tower and arm buttons share one click handler, which routes by the button's name. Closing
 * the module first stops the rack drive, then resets the mechanics, and reports the step that
 * failed. Exceptions are logged and shown to the user.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PRIRONOR.ModernTimes;
using inMotionService;
using LARSII.Language;
using System.Diagnostics;
using PRIRONOR.DevicePackage.Kernel;
using LARSII.Properties;

namespace LARSII.Modules
{
    public partial class ModernTimesManualMechanics : LarsModuleBase
    {
        private  const int HOME = 0x0;
        private const int DOWN = 14500;
        private const int RIGHT = 9900;

        public ModernTimesManualMechanics():base()
        {
            InitializeComponent();
            groupBox2.Visible = true;
            groupBox3.Visible = true;
            button_TowerArmA.Visible = true;
            labelTowerArm.Text = "Manual Operation: Tower && Arm";
            // With the board present, only the Tower A button stays usable: the Tower B group and
            // the Arm A button are hidden, and the label drops "Arm".
            if (ModernTimesTest.Instance.IsKfFunctionBoardPresent())
            {
                groupBox3.Visible = false;
                button_TowerArmA.Visible = false;
                labelTowerArm.Text = "Manual Operation: Tower";
            }

            this.CancelButton = this.buttonCancelMT;
        }

        private void ModernTimesManualMechanics_Load(object sender, EventArgs e)
        {

        }

        private void ButtonRackDriveTurn_Click(object sender, EventArgs e)
        {
            try
            {
                SimpleButton button = (SimpleButton)sender;
                // Starts as true, so a button matching neither suffix reports no error.
                bool resultValue = true;
                Cursor.Current = Cursors.WaitCursor;

                // "buttonRackDriveTurnCCW" ends in "TurnCCW" but not in "TurnCW", so exactly one
                // branch runs. Counterclockwise passes true to TurnRackDrive and clockwise passes
                // false.
                if (button.Name.EndsWith("TurnCCW"))
                {
                    resultValue = ModernTimesTest.Instance.TurnRackDrive(true);
                }
                if (button.Name.EndsWith("TurnCW"))
                {
                    resultValue = ModernTimesTest.Instance.TurnRackDrive(false);
                }
                if (!resultValue)
                {
                    string CaptionMsgError = LanguageHelper.GetCaption("ID_MSG_ERRORTURNRACKDRIVE");
                    XtraMessageBox.Show(this, CaptionMsgError, LanguageHelper.LarsII, MessageBoxButtons.OK);
                }

            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        private void ButtonTowerMove_Click(object sender, EventArgs e)
        {
            SimpleButton button = (SimpleButton)sender;
            if (button != null)
            {
                MoveTowerArm(button.Name);
            }
        }

        /// <summary>
        /// Public entry point that ButtonTowerMove_Click uses, taking a designer control name such
        /// as "button_TowerArmB".
        /// </summary>
        public void MoveTowerArm(string name)
        {
            try
            {
                // Without the board, the operator must acknowledge the remove-rack message before
                // anything moves; any result other than OK aborts.
                if (!ModernTimesTest.Instance.IsKfFunctionBoardPresent())
                {

                    DialogResult wizardRes;
                    wizardRes = XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_REMOVERACK"), LanguageHelper.LarsII, MessageBoxButtons.OK);
                    if (wizardRes != DialogResult.OK)
                    {
                        return;
                    }
                }

                Cursor.Current = Cursors.WaitCursor;

                InMotionError err = new InMotionError();

                // Takes the part after the first underscore, so "button_TowerArmA" gives
                // "TowerArmA". A name with no underscore throws here, and ErrorHandler handles it.
                // "TowerArmA" does not end in "TowerA", so the tower and arm branches cannot
                // overlap.
                string[] values = name.Split('_');
                string fnName = values[1];
                if (fnName.EndsWith("TowerA"))
                {
                    err = ModernTimesTest.Instance.ManualOpTower(EInMotionTower.TowerA);
                }
                else if (fnName.EndsWith("TowerB"))
                {
                    err = ModernTimesTest.Instance.ManualOpTower(EInMotionTower.TowerB);
                }
                else if (fnName.EndsWith("TowerArmA"))
                {
                    err = ModernTimesTest.Instance.ManualOpArm(EInMotionTower.TowerA);
                }
                else if (fnName.EndsWith("TowerArmB"))
                {
                    err = ModernTimesTest.Instance.ManualOpArm(EInMotionTower.TowerB);
                }


                // The message shows the target name and the error's code, detail, message and
                // source.
                if (err.isSet())
                {
                    string Details = String.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n", err.errorCode, err.errorDetail, err.errorMessage, err.errorSource);
                    string MsgError = String.Format(LanguageHelper.GetCaption("ID_MSG_ERRORMOVEARMTOWER") + "{0} \r\n {1} \r\n\r\n", fnName, Details);
                    XtraMessageBox.Show(this, MsgError, LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
            finally
            {
                // Restores the cursor on every path, including the early return after the
                // confirmation box.
                Cursor.Current = Cursors.Default;
            }

        }

        private void ButtonCancelMT_Click(object sender, EventArgs e)
        {
            Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Runs for every close, including the Close button. The mechanics are reset only if the
        /// stop succeeded. The message always holds the caption of the last step attempted, so a
        /// failure reports that step. base.Close runs even when a step fails.
        /// </summary>
        public override void Close(ModuleCloseMethod method)
        {
            bool res = true;
            string message = String.Empty;

            res &= ModernTimesTest.Instance.StopRackDrive();
            message = LanguageHelper.GetCaption("ID_MSG_ERRORSTOPRACKDRIVE");

            if (res)
            {
                res &= ModernTimesTest.Instance.ResetMechanics();
                message = LanguageHelper.GetCaption("ID_MSG_ERRORRESETMECHANICS");
            }

            if (!res)
            {
                XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
            base.Close(method);

        }

        /// <summary>
        /// Stops the rack drive only, without resetting the mechanics. The cursor goes back to
        /// default only when the stop succeeds.
        /// </summary>
        private void ButtonRackDriveStop_Click(object sender, EventArgs e)
        {

            try
            {
                bool res = true;
                string message = string.Empty;

                res &= ModernTimesTest.Instance.StopRackDrive();
                message = LanguageHelper.GetCaption("ID_MSG_ERRORSTOPRACKDRIVE");

                if (!res)
                {
                    XtraMessageBox.Show(this.ParentForm, message, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    Cursor.Current = Cursors.Default;
                }

            }
            catch (Exception ex)
            {
                ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Writes the message and stack trace to the error log, but shows the user only the
        /// message.
        /// </summary>
        private void ErrorHandler(Exception ex)
        {
            ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
            XtraMessageBox.Show(this, "Error:\r\n" + ex.Message, LanguageHelper.LarsII, MessageBoxButtons.OK);
        }

  
}
}
