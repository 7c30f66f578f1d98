/*
 * Runs a three-step rack and arm motor adjustment through the ModernTimesTest singleton and
 * records the results in the service report. On load only STEP 1 is enabled. A successful start
 * unlocks STEP 2, where each arm or rack button moves one motor by one step. A successful save
 * turns STEP 2 off, unlocks the STEP 3 beaker checks and writes four adjustment entries to the
 * service report. The step handlers pick the motor and direction by splitting the clicked button's
 * Name on underscores. Closing the module always asks the device to reset its mechanics before the
 * base close runs.
 */
namespace LARSII.Modules
{
    /***********************************************************************************************/
    /// <summary>
    /// Summary description for ModernTimesAdjustRackArm.
    /// </summary>
    public class ModernTimesAdjustRackArm : LarsModuleBase
    {
        /*******************************************************************************************/
        #region Members

        /// <summary>
        /// Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        private DevExpress.XtraEditors.PanelControl panelCommands;
        private DevExpress.XtraEditors.SimpleButton buttonCancelMT;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// The click handlers parse these button Names, so renaming one such as button_ArmA_In
        /// changes which tower, direction, rack turn or beaker check it triggers.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton buttonCheck_Last;
        private DevExpress.XtraEditors.SimpleButton buttonCheck_Opposite;
        private DevExpress.XtraEditors.SimpleButton button_ArmB_In;
        private DevExpress.XtraEditors.SimpleButton button_ArmA_In;
        private DevExpress.XtraEditors.SimpleButton buttonSave;
        private DevExpress.XtraEditors.SimpleButton button_Rack_CCW;
        private DevExpress.XtraEditors.SimpleButton button_ArmB_Out;
        private DevExpress.XtraEditors.SimpleButton button_ArmA_Out;
        private DevExpress.XtraEditors.SimpleButton button_Rack_CW;
        private DevExpress.XtraEditors.SimpleButton buttonStartAdjustment;

        /*******************************************************************************************/
        #region Ctors and Dtors

        /// <summary>
        /// Default Ctor.
        /// </summary>
        public ModernTimesAdjustRackArm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // This is assigned after InitializeComponent because buttonCancelMT only exists once
            // that call has created it.
            this.CancelButton = this.buttonCancelMT;
        }

        #endregion

        /*******************************************************************************************/
        #region Callbacks

        /// <summary>
        /// Load event of the manual mechanics page.
        /// </summary>
        private void ModernTimesManualMechanics_Load(object sender, System.EventArgs e)
        {
            // Each arm's In and Out buttons are enabled only when the device reports that arm as
            // present, so a machine with one arm offers just that arm's steps.
            this.button_ArmA_In.Enabled = PRIRONOR.ModernTimes.ModernTimesTest.Instance.IsArmAPresent();
            this.button_ArmA_Out.Enabled = PRIRONOR.ModernTimes.ModernTimesTest.Instance.IsArmAPresent();
            this.button_ArmB_In.Enabled = PRIRONOR.ModernTimes.ModernTimesTest.Instance.IsArmBPresent();
            this.button_ArmB_Out.Enabled = PRIRONOR.ModernTimes.ModernTimesTest.Instance.IsArmBPresent();

            // The steps are unlocked in order: STEP 1 here, STEP 2 after a successful start, and
            // STEP 3 after a successful save.
            this.groupBox1.Enabled = true;
            this.groupBox2.Enabled = false;
            this.groupBox3.Enabled = false;
        }

        /// <summary>
        /// Event of the cancel command button.
        /// </summary>
        private void ButtonCancelMT_Click(object sender, System.EventArgs e)
        {
            // This goes through the override below, so cancelling also resets the mechanics.
            this.Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Close this module.
        /// </summary>
        /// <param name="method">How the module is closing.</param>
        public override void Close(LARSII.ModuleCloseMethod method)
        {
            // The flag starts at true, so after the &= it holds exactly what ResetMechanics
            // returned, and false means the reset failed.
            bool error = true;
            string msg = string.Empty;

            // Reset all mechanics.
            error &= PRIRONOR.ModernTimes.ModernTimesTest.Instance.ResetMechanics();
            // The caption is read every time but shown only when the reset failed.
            msg = LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORRESETMECHANICS");
            if (!error)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this.ParentForm, msg, LARSII.Language.LanguageHelper.LarsII,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            // The cursor is put back before the base close, and the base close runs whether or not
            // the reset succeeded.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            base.Close(method);
        }

        #region Error handler

        /// <summary>
        /// Error handler method that logs the exception and shows a message box to the user.
        /// </summary>
        private void ErrorHandler(System.Exception ex)
        {
            // The log gets both the message and the stack trace, while the user sees only the
            // message.
            PRIRONOR.DevicePackage.Kernel.ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
            DevExpress.XtraEditors.XtraMessageBox.Show(this, "Error:\r\n" + ex.Message, LARSII.Language.LanguageHelper.LarsII,
                System.Windows.Forms.MessageBoxButtons.OK);
        }

        #endregion

        /// <summary>
        /// Start the XY adjustment process
        /// </summary>
        private void ButtonStartAdjustment_Click(object sender, System.EventArgs e)
        {
            // The same sequence is reachable through the public StartXYAdjustment.
            StartXYAdjustment();
        }

        /// <summary>
        /// Event of the button for the adjustment of the arms
        /// </summary>
        private void Button_Arm_Adjust_Click(object sender, System.EventArgs e)
        {
            // The Name of the clicked button, for example "button_ArmA_In", is what AdjustArm
            // splits to find the arm and the direction.
            DevExpress.XtraEditors.SimpleButton button = (DevExpress.XtraEditors.SimpleButton)sender;
            if (button != null)
                AdjustArm(button.Name);
        }

        /// <summary>
        /// Event of the button for the adjustment of the rack
        /// </summary>
        private void Button_Rack_Adjust_Click(object sender, System.EventArgs e)
        {
            // The Name, for example "button_Rack_CW", carries the turn direction that AdjustRack
            // reads.
            DevExpress.XtraEditors.SimpleButton button = (DevExpress.XtraEditors.SimpleButton)sender;
            if (button != null)
                AdjustRack(button.Name);
        }

        /// <summary>
        /// Event of the button for the check of the beaker position
        /// </summary>
        private void ButtonCheckBeakerPosition_Click(object sender, System.EventArgs e)
        {
            // The Name, for example "buttonCheck_Last", tells CheckBeakerPosition which position
            // to check.
            DevExpress.XtraEditors.SimpleButton button = (DevExpress.XtraEditors.SimpleButton)sender;
            if (button != null)
                CheckBeakerPosition(button.Name);
        }

        /// <summary>
        /// Event of the save adjustment values
        /// </summary>
        private void ButtonSave_Click(object sender, System.EventArgs e)
        {
            SaveAdjustment();
        }
        #endregion

        /*******************************************************************************************/
        #region Methods

        /// <summary>
        /// Method to start the XY adjustment
        /// </summary>
        public void StartXYAdjustment()
        {
            try
            {
                // The wait cursor stays up while the device call runs and is restored in the
                // finally block, whatever the outcome.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The new instance is replaced right away by the result of the device call.
                inMotionService.InMotionError error = new inMotionService.InMotionError();
                error = PRIRONOR.ModernTimes.ModernTimesTest.Instance.StartXYAdjustment();
                // A set error means the start failed, and its code, detail, message and source are
                // listed for the user.
                if (error.isSet())
                {
                    string message = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n",
                        error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
                    // The error details are appended after the localized caption.
                    string msg = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORADJUSTMENTSTART") +
                        "{0} \r\n\r\n", message);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, msg, LARSII.Language.LanguageHelper.LarsII,
                        System.Windows.Forms.MessageBoxButtons.OK);
                }
                else
                {
                    // Only success moves the user from STEP 1 to STEP 2. After a failure STEP 1
                    // stays enabled, so the start can be tried again.
                    this.groupBox1.Enabled = false;
                    this.groupBox2.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                // After an exception the group states stay as they were, so the user remains on
                // the current step.
                this.ErrorHandler(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Method to adjust the arms
        /// </summary>
        public void AdjustArm(string name)
        {
            try
            {
                // Each click makes exactly one adjustment step, so a larger correction takes
                // repeated clicks.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                inMotionService.FinalInspectionMotorAdjustmentResults results = new inMotionService.FinalInspectionMotorAdjustmentResults();
                inMotionService.InMotionError error = new inMotionService.InMotionError();
                inMotionService.EInMotionTower eTower = new inMotionService.EInMotionTower();

                // For "button_ArmB_Out" the split gives ["button", "ArmB", "Out"], so armName is
                // "ArmB" and armMovement is "Out". A Name with fewer than three parts throws
                // IndexOutOfRangeException, which the catch below reports.
                string[] nameParts = name.Split('_');
                string armName = nameParts[1];
                string armMovement = nameParts[2];

                // "ArmA" ends with A and selects eTowerA. "ArmB" selects eTowerB.
                if (armName.EndsWith("A"))
                    eTower = inMotionService.EInMotionTower.eTowerA;
                else
                    if (armName.EndsWith("B"))
                    eTower = inMotionService.EInMotionTower.eTowerB;

                // "In" passes true and "Out" passes false to ArmAdjustmentStep.
                if (armMovement.EndsWith("In"))
                    results = PRIRONOR.ModernTimes.ModernTimesTest.Instance.ArmAdjustmentStep(eTower, true);
                else
                    if (armMovement.EndsWith("Out"))
                    results = PRIRONOR.ModernTimes.ModernTimesTest.Instance.ArmAdjustmentStep(eTower, false);

                // The step result carries its own error, and only that error is checked here.
                error = results.error;
                if (error.isSet())
                {
                    string message = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n",
                        error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
                    // The message names the tower, for example eTowerA, ahead of the error
                    // details, so the user can tell which arm failed.
                    string msg = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORADJUSTMENTARM") +
                        "{0} \r\n {1} \r\n\r\n", eTower, message);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, msg, LARSII.Language.LanguageHelper.LarsII,
                        System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
            catch (System.Exception ex)
            {
                this.ErrorHandler(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Method to adjust the rack
        /// </summary>
        private void AdjustRack(string name)
        {
            try
            {
                // This follows the same wait-cursor, error-box and exception pattern as AdjustArm.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                inMotionService.FinalInspectionMotorAdjustmentResults results = new inMotionService.FinalInspectionMotorAdjustmentResults();
                inMotionService.InMotionError error = new inMotionService.InMotionError();

                string[] nameParts = name.Split('_');
                // For "button_Rack_CCW" the split gives ["button", "Rack", "CCW"], so the
                // direction is at index 2.
                string armMovement = nameParts[2];

                // CCW passes true and CW passes false. "CCW" does not start with "CW", so the two
                // tests cannot both match.
                if (armMovement.StartsWith("CCW"))
                    results = PRIRONOR.ModernTimes.ModernTimesTest.Instance.RackAdjustmentStep(true);
                else
                    if (armMovement.StartsWith("CW"))
                    results = PRIRONOR.ModernTimes.ModernTimesTest.Instance.RackAdjustmentStep(false);

                // As with the arms, only the error inside the step result decides whether a
                // message is shown.
                error = results.error;
                if (error.isSet())
                {
                    string message = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n",
                        error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
                    // Unlike the arm message, this one does not name the motor, because there is
                    // only one rack.
                    string msg = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORADJUSTMENTRACK") +
                        "{0} \r\n\r\n", message);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, msg, LARSII.Language.LanguageHelper.LarsII,
                        System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
            catch (System.Exception ex)
            {
                this.ErrorHandler(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Method to check the beaker position
        /// </summary>
        private void CheckBeakerPosition(string name)
        {
            try
            {
                // Beaker checks are STEP 3, which is enabled only after the adjustment values have
                // been saved.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                inMotionService.InMotionError error = new inMotionService.InMotionError();

                // Button Names here have one underscore. "buttonCheck_Opposite" splits into
                // ["buttonCheck", "Opposite"], so the position is at index 1.
                string[] nameParts = name.Split('_');
                string beakerPosition = nameParts[1];

                // "Last" calls CheckLastBeakerPosition and "Opposite" calls
                // CheckOppositeBeakerPosition.
                if (beakerPosition.EndsWith(("Last")))
                    error = PRIRONOR.ModernTimes.ModernTimesTest.Instance.CheckLastBeakerPosition();
                else
                    if (beakerPosition.EndsWith(("Opposite")))
                    error = PRIRONOR.ModernTimes.ModernTimesTest.Instance.CheckOppositeBeakerPosition();

                // If neither suffix matched, error is still the freshly constructed instance from
                // above.
                if (error.isSet())
                {
                    string message = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n",
                        error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
                    // The position word, Last or Opposite, goes before the details, so the user
                    // knows which check failed.
                    string msg = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORCHECKBEAKERPOSITION") +
                        "{0} \r\n {1} \r\n\r\n", beakerPosition, message);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, msg, LARSII.Language.LanguageHelper.LarsII,
                        System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
            catch (System.Exception ex)
            {
                this.ErrorHandler(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Method to save the adjustment values
        /// </summary>
        private void SaveAdjustment()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                inMotionService.InMotionError error = new inMotionService.InMotionError();
                // This persists the values built up by the STEP 2 arm and rack steps.
                error = PRIRONOR.ModernTimes.ModernTimesTest.Instance.SaveXYAdjustments();

                if (error.isSet())
                {
                    string message = string.Format("Code: {0} \r\nDetail: {1} \r\nMessage: {2} \r\nSource: {3}\r\n",
                        error.errorCode, error.errorDetail, error.errorMessage, error.errorSource);
                    string msg = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORSAVEADJUSTMENTVALUES") +
                        "{0} \r\n\r\n", message);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, msg, LARSII.Language.LanguageHelper.LarsII,
                        System.Windows.Forms.MessageBoxButtons.OK);
                }
                else
                {
                    // After a successful save STEP 2 is locked and STEP 3 unlocked. After a
                    // failure STEP 2 stays open, so the user can keep adjusting and save again.
                    this.groupBox2.Enabled = false;
                    this.groupBox3.Enabled = true;

                    // Write the result to the service report.
                    // We need to do this here since this is the last step in the arm and rack adjustment.
                    System.Collections.ArrayList para = new System.Collections.ArrayList();

                    // The one list is cleared and refilled before each report update, so every
                    // update holds exactly two items: an adjustment ID and its value text.
                    para.Clear();
                    // The first entry records the overall rack and arm adjustment with the fixed
                    // value "OK".
                    para.Add(PRIRONOR.ModernTimes.ModernTimesAdjustmentID.RackArmAdjustment);
                    para.Add("OK");
                    ServiceReport.Instance.Update(
                        new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.ModernTimesAdjustment, para));

                    para.Clear();
                    para.Add(PRIRONOR.ModernTimes.ModernTimesAdjustmentID.ArmAOutAdjustment);
                    // The motor enum is cast to uint for GetMotorAdjustmentValue, and the result
                    // is written to the report as a string.
                    para.Add(PRIRONOR.ModernTimes.ModernTimesTest.Instance.GetMotorAdjustmentValue((uint)PRIRONOR.ModernTimes.MTMechMotors.ARM_A_OUT).ToString());
                    ServiceReport.Instance.Update(
                        new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.ModernTimesAdjustment, para));

                    para.Clear();
                    para.Add(PRIRONOR.ModernTimes.ModernTimesAdjustmentID.ArmBOutAdjustment);
                    // This is the same pattern for Arm B, reported under ArmBOutAdjustment.
                    para.Add(PRIRONOR.ModernTimes.ModernTimesTest.Instance.GetMotorAdjustmentValue((uint)PRIRONOR.ModernTimes.MTMechMotors.ARM_B_OUT).ToString());
                    ServiceReport.Instance.Update(
                        new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.ModernTimesAdjustment, para));

                    para.Clear();
                    // The rack entry is written under RACK_CW. Among the motors, only the
                    // ARM_A_OUT, ARM_B_OUT and RACK_CW values are reported.
                    para.Add(PRIRONOR.ModernTimes.ModernTimesAdjustmentID.RackCWAdjustment);
                    para.Add(PRIRONOR.ModernTimes.ModernTimesTest.Instance.GetMotorAdjustmentValue((uint)PRIRONOR.ModernTimes.MTMechMotors.RACK_CW).ToString());
                    ServiceReport.Instance.Update(
                        new PRIRONOR.DevicePackage.Kernel.DataItem(PRIRONOR.DevicePackage.Kernel.DataID.ModernTimesAdjustment, para));
                    
                    // "Rack and Arm" is substituted into the success caption's placeholder.
                    string msg = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ADJUSTMENTSAVESUCCESS"), "Rack and Arm");
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, msg, LARSII.Language.LanguageHelper.LarsII,
                        System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
            catch (System.Exception ex)
            {
                // An exception thrown partway through the report updates leaves the entries
                // written so far, and the groups may already have switched to STEP 3.
                this.ErrorHandler(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion        


        /*******************************************************************************************/
        #region VS generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is always given the chance to release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCommands = new DevExpress.XtraEditors.PanelControl();
            this.buttonCancelMT = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonCheck_Last = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCheck_Opposite = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_ArmB_In = new DevExpress.XtraEditors.SimpleButton();
            this.button_ArmA_In = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this.button_Rack_CCW = new DevExpress.XtraEditors.SimpleButton();
            this.button_ArmB_Out = new DevExpress.XtraEditors.SimpleButton();
            this.button_ArmA_Out = new DevExpress.XtraEditors.SimpleButton();
            this.button_Rack_CW = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonStartAdjustment = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
            this.panelCommands.SuspendLayout();
            this.xtraScrollableControl1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCommands
            // 
            this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
            this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelCommands.Appearance.Options.UseBackColor = true;
            this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCommands.Controls.Add(this.buttonCancelMT);
            this.panelCommands.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
            this.panelCommands.Location = new System.Drawing.Point(0, 0);
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Padding = new System.Windows.Forms.Padding(8);
            this.panelCommands.Size = new System.Drawing.Size(101, 513);
            this.panelCommands.TabIndex = 14;
            // 
            // buttonCancelMT
            // 
            this.buttonCancelMT.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancelMT.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.buttonCancelMT.Location = new System.Drawing.Point(11, 11);
            this.buttonCancelMT.Name = "buttonCancelMT";
            this.buttonCancelMT.Size = new System.Drawing.Size(75, 48);
            this.buttonCancelMT.TabIndex = 11;
            this.buttonCancelMT.Text = "Close";
            this.buttonCancelMT.Click += new System.EventHandler(this.ButtonCancelMT_Click);
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.groupBox3);
            this.xtraScrollableControl1.Controls.Add(this.groupBox2);
            this.xtraScrollableControl1.Controls.Add(this.groupBox1);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(101, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(434, 513);
            this.xtraScrollableControl1.TabIndex = 22;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonCheck_Last);
            this.groupBox3.Controls.Add(this.buttonCheck_Opposite);
            this.groupBox3.Location = new System.Drawing.Point(18, 329);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(298, 137);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "STEP 3";
            // 
            // buttonCheck_Last
            // 
            this.buttonCheck_Last.Location = new System.Drawing.Point(79, 83);
            this.buttonCheck_Last.Name = "buttonCheck_Last";
            this.buttonCheck_Last.Size = new System.Drawing.Size(140, 30);
            this.buttonCheck_Last.TabIndex = 19;
            this.buttonCheck_Last.Text = "Check Last Beaker";
            this.buttonCheck_Last.Click += new System.EventHandler(this.ButtonCheckBeakerPosition_Click);
            // 
            // buttonCheck_Opposite
            // 
            this.buttonCheck_Opposite.Location = new System.Drawing.Point(79, 34);
            this.buttonCheck_Opposite.Name = "buttonCheck_Opposite";
            this.buttonCheck_Opposite.Size = new System.Drawing.Size(140, 30);
            this.buttonCheck_Opposite.TabIndex = 18;
            this.buttonCheck_Opposite.Text = "Check Opposite Beaker";
            this.buttonCheck_Opposite.Click += new System.EventHandler(this.ButtonCheckBeakerPosition_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button_ArmB_In);
            this.groupBox2.Controls.Add(this.button_ArmA_In);
            this.groupBox2.Controls.Add(this.buttonSave);
            this.groupBox2.Controls.Add(this.button_Rack_CCW);
            this.groupBox2.Controls.Add(this.button_ArmB_Out);
            this.groupBox2.Controls.Add(this.button_ArmA_Out);
            this.groupBox2.Controls.Add(this.button_Rack_CW);
            this.groupBox2.Location = new System.Drawing.Point(18, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(298, 220);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "STEP 2";
            // 
            // button_ArmB_In
            // 
            this.button_ArmB_In.Location = new System.Drawing.Point(156, 31);
            this.button_ArmB_In.Name = "button_ArmB_In";
            this.button_ArmB_In.Size = new System.Drawing.Size(120, 30);
            this.button_ArmB_In.TabIndex = 14;
            this.button_ArmB_In.Text = "Arm B In";
            this.button_ArmB_In.Click += new System.EventHandler(this.Button_Arm_Adjust_Click);
            // 
            // button_ArmA_In
            // 
            this.button_ArmA_In.Location = new System.Drawing.Point(23, 31);
            this.button_ArmA_In.Name = "button_ArmA_In";
            this.button_ArmA_In.Size = new System.Drawing.Size(120, 30);
            this.button_ArmA_In.TabIndex = 11;
            this.button_ArmA_In.Text = "Arm A In";
            this.button_ArmA_In.Click += new System.EventHandler(this.Button_Arm_Adjust_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(79, 170);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(140, 30);
            this.buttonSave.TabIndex = 17;
            this.buttonSave.Text = "Save adjustment values";
            this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // button_Rack_CCW
            // 
            this.button_Rack_CCW.Location = new System.Drawing.Point(23, 74);
            this.button_Rack_CCW.Name = "button_Rack_CCW";
            this.button_Rack_CCW.Size = new System.Drawing.Size(120, 30);
            this.button_Rack_CCW.TabIndex = 12;
            this.button_Rack_CCW.Text = "Rack CCW";
            this.button_Rack_CCW.Click += new System.EventHandler(this.Button_Rack_Adjust_Click);
            // 
            // button_ArmB_Out
            // 
            this.button_ArmB_Out.Location = new System.Drawing.Point(156, 117);
            this.button_ArmB_Out.Name = "button_ArmB_Out";
            this.button_ArmB_Out.Size = new System.Drawing.Size(120, 30);
            this.button_ArmB_Out.TabIndex = 16;
            this.button_ArmB_Out.Text = "Arm B Out";
            this.button_ArmB_Out.Click += new System.EventHandler(this.Button_Arm_Adjust_Click);
            // 
            // button_ArmA_Out
            // 
            this.button_ArmA_Out.Location = new System.Drawing.Point(23, 117);
            this.button_ArmA_Out.Name = "button_ArmA_Out";
            this.button_ArmA_Out.Size = new System.Drawing.Size(120, 30);
            this.button_ArmA_Out.TabIndex = 13;
            this.button_ArmA_Out.Text = "Arm A Out";
            this.button_ArmA_Out.Click += new System.EventHandler(this.Button_Arm_Adjust_Click);
            // 
            // button_Rack_CW
            // 
            this.button_Rack_CW.Location = new System.Drawing.Point(156, 74);
            this.button_Rack_CW.Name = "button_Rack_CW";
            this.button_Rack_CW.Size = new System.Drawing.Size(120, 30);
            this.button_Rack_CW.TabIndex = 15;
            this.button_Rack_CW.Text = "Rack CW";
            this.button_Rack_CW.Click += new System.EventHandler(this.Button_Rack_Adjust_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonStartAdjustment);
            this.groupBox1.Location = new System.Drawing.Point(18, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 85);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "STEP 1";
            // 
            // buttonStartAdjustment
            // 
            this.buttonStartAdjustment.Location = new System.Drawing.Point(79, 30);
            this.buttonStartAdjustment.Name = "buttonStartAdjustment";
            this.buttonStartAdjustment.Size = new System.Drawing.Size(140, 30);
            this.buttonStartAdjustment.TabIndex = 10;
            this.buttonStartAdjustment.Text = "Start Adjustment";
            this.buttonStartAdjustment.Click += new System.EventHandler(this.ButtonStartAdjustment_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelControl11, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelControl12, 0, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(3, 3);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(50, 13);
            this.labelControl11.TabIndex = 69;
            this.labelControl11.Text = "Rack Info:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(3, 43);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(27, 13);
            this.labelControl12.TabIndex = 70;
            this.labelControl12.Text = "Rack:";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(3, 10);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(49, 13);
            this.labelControl13.TabIndex = 71;
            this.labelControl13.Text = "Rack Size:";
            // 
            // ModernTimesAdjustRackArm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.panelCommands);
            this.Name = "ModernTimesAdjustRackArm";
            this.Size = new System.Drawing.Size(535, 513);
            this.Load += new System.EventHandler(this.ModernTimesManualMechanics_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
            this.panelCommands.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /*******************************************************************************************/
    }
    /***********************************************************************************************/
}
