/*
 * Lets the user start and stop pumps and stirrers by hand. The constructor checks the device
 * connection and fills the two combo boxes from the device's pump and stirrer counts. Each start
 * or stop button turns the selected list index into a device number (plus an A/B side flag for
 * pumps) and calls the shared ModernTimesTest instance. Closing the module first sends a stop to
 * every listed device. Exceptions are logged and shown by ErrorHandler.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using PRIRONOR.DevicePackage.Kernel;
using System.Windows.Forms;
using System.Xml.Serialization;
using PRIRONOR.Lars.Core;
using inMotionService;
using PRIRONOR.Workflow;
using System.Threading;
using PRIRONOR.ModernTimes;

namespace LARSII.Modules
{
    public partial class ModernTimesManualPumpStir : LarsModuleBase
    {
        public ModernTimesManualPumpStir()
        {
            InitializeComponent();
            CancelButton = buttonCancelMT;
            // Runs after InitializeComponent because it fills combo boxes and toggles group boxes
            // that are created there.
            InitializeUI();
        }

        #region eventhandler / close method

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close(ModuleCloseMethod.Cancel);
        }

        /// <summary>
        /// Close the module
        /// </summary>
        /// <param name="method">Reason of closing the module <see cref="ModuleCloseMethod"/></param>
        public override void Close(ModuleCloseMethod method)
        {
            // Stops are sent before the base close. StopAll leaves each combo box selected on its
            // last entry.
            StopAll();

            base.Close(method);

        }

        #endregion

        private void InitializeUI()
        {
            try
            {
                // When the device is not connected, both combo lists stay empty, so a later
                // StopAll sends no commands.
                if (!ModernTimesTest.Instance.Connected)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, LARSII.Language.LanguageHelper.GetCaption("ID_MSG_DEVICENOTCONNECTED"),
                        LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                    groupBoxPump.Enabled = false;
                    groupBoxStirrer.Enabled = false;
                    return;
                }

                uint numberPumps = ModernTimesTest.Instance.GetNrOfPumps();
                uint numberStirrers = ModernTimesTest.Instance.GetNrOfStirrers();

                // Pumps are listed in A/B pairs using integer division. For example, 5 pumps gives
                // 2 pairs, which become "Pump 1A", "Pump 1B", "Pump 2A", "Pump 2B"; the odd fifth
                // pump is not listed. An entry at index k is pair k/2+1, and it is side B when k
                // is odd.
                for (int i = 1; i <= numberPumps / 2; i++)
                {
                    comboBoxEditPumps.Properties.Items.Add("Pump " + i + "A");
                    comboBoxEditPumps.Properties.Items.Add("Pump " + i + "B");
                }

                for (int i = 1; i <= numberStirrers; i++)
                {
                    comboBoxEditStirrers.Properties.Items.Add("Stirrer " + i);
                }

                comboBoxEditPumps.SelectedIndex = 0;
                comboBoxEditStirrers.SelectedIndex = 0;

                groupBoxPump.Enabled = true;
                groupBoxStirrer.Enabled = true;

                spinEditSpeedPump.Value = 0;
                spinEditSpeedStirrer.Value = 0;

                // With no entries the start and stop buttons are disabled, so the start and stop
                // methods cannot be reached through them with no selection.
                if (comboBoxEditPumps.Properties.Items.Count < 1)
                {
                    buttonPumpStart.Enabled = false;
                    buttonPumpStop.Enabled = false;
                }

                if (comboBoxEditStirrers.Properties.Items.Count < 1)
                {
                    buttonStirrerStart.Enabled = false;
                    buttonStirrerStop.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                ErrorHandler(exception);
            }
        }

        private void ButtonPumpStart_Click(object sender, EventArgs e)
        {
            StartPump();
        }

        private void ButtonPumpStop_Click(object sender, EventArgs e)
        {
            StopPump();
        }

        private void ButtonStirrerStart_Click(object sender, EventArgs e)
        {
            StartStirrer();
        }

        private void ButtonStirrerStop_Click(object sender, EventArgs e)
        {
            StopStirrer();
        }

        private void StartPump()
        {
            try
            {
                bool success = true;

                // Index-to-pump mapping: index 0 gives 0.5, which rounds away from zero to pump 1,
                // side flag false. Index 1 gives exactly 1, flag true. Index 2 gives 1.5, which
                // rounds to 2, flag false. Index 3 gives 2, flag true. The rounding maps each A/B
                // pair to one pump number.
                decimal X_value = Convert.ToDecimal(comboBoxEditPumps.SelectedIndex + 1) / 2;
                bool Y_value = Convert.ToDouble(comboBoxEditPumps.SelectedIndex) % 2 > 0;
                // The spin edit accepts only digits and has a maximum of 100. The value is passed
                // to the device unchanged, even for pumps that the note label says use fixed
                // steps.
                uint speed = Convert.ToUInt32(spinEditSpeedPump.Value);

                int chosedPump = Convert.ToInt16(Math.Round(X_value, 0, MidpointRounding.AwayFromZero));

                // The pump number is cast straight to EInMotionPump, so enum values must match the
                // 1-based pair numbers.
                success = ModernTimesTest.Instance.StartPump((EInMotionPump)chosedPump, Y_value, speed);
                if (success == false)
                {
                    // The localized caption is followed by the selected list text, for example
                    // "... Pump 2B.".
                    string message = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORSTARTPUMP") + " {0}.", comboBoxEditPumps.SelectedItem.ToString());
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, message, LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
            }
            catch (Exception exception)
            {
                ErrorHandler(exception);
            }
        }

        private void StopPump()
        {
            try
            {
                bool success = true;

                // Uses the same index-to-pump mapping as StartPump. The two must stay in step, or
                // a stop would reach a different pump than the one started.
                decimal X_value = Convert.ToDecimal(comboBoxEditPumps.SelectedIndex + 1) / 2;
                bool Y_value = Convert.ToDouble(comboBoxEditPumps.SelectedIndex) % 2 > 0;

                int chosedPump = Convert.ToInt16(Math.Round(X_value, 0, MidpointRounding.AwayFromZero));

                success = ModernTimesTest.Instance.StopPump((EInMotionPump)chosedPump, Y_value);
                if (success == false)
                {
                    string message = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORSTOPPUMP") + " {0}.", comboBoxEditPumps.SelectedItem.ToString());
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, message, LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
            }
            catch (Exception exception)
            {
                ErrorHandler(exception);
            }
        }

        private void StartStirrer()
        {
            try
            {
                bool success = true;

                // Stirrer numbers are 1-based: index 0 becomes EInMotionStirrer value 1.
                decimal X_value = Convert.ToDecimal(comboBoxEditStirrers.SelectedIndex + 1);
                uint speed = Convert.ToUInt32(spinEditSpeedStirrer.Value);

                // A false return means the device refused the command. It is reported in a message
                // box, not thrown.
                success = ModernTimesTest.Instance.StartStirrer((EInMotionStirrer)(int)X_value, speed);
                if (success == false)
                {
                    string message = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORSTARTSTIRRER") + " {0}.", comboBoxEditStirrers.SelectedItem.ToString());
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, message, LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
            }
            catch (Exception exception)
            {
                ErrorHandler(exception);
            }
        }

        private void StopStirrer()
        {
            try
            {
                bool success = true;

                decimal X_value = Convert.ToDecimal(comboBoxEditStirrers.SelectedIndex + 1);

                success = ModernTimesTest.Instance.StopStirrer((EInMotionStirrer)(int)X_value);
                if (success == false)
                {
                    string message = string.Format(LARSII.Language.LanguageHelper.GetCaption("ID_MSG_ERRORSTOPSTIRRER") + " {0}.", comboBoxEditStirrers.SelectedItem.ToString());
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, message, LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
                }
            }
            catch (Exception exception)
            {
                ErrorHandler(exception);
            }
        }

        private void StopAll()
        {
            try
            {

                // Each entry is selected in turn because StopPump reads the current selection.
                // StopPump catches its own exceptions, so one failing pump does not end the loop,
                // but each failure shows its own message box. There is a 10 ms pause between
                // commands.
                for (int i = 0; i < comboBoxEditPumps.Properties.Items.Count; i++)
                {
                    comboBoxEditPumps.SelectedIndex = i;
                    StopPump();
                    System.Threading.Thread.Sleep(10);
                }

                for (int i = 0; i < comboBoxEditStirrers.Properties.Items.Count; i++)
                {
                    comboBoxEditStirrers.SelectedIndex = i;
                    StopStirrer();
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception exception)
            {
                ErrorHandler(exception);
            }
        }

        private void ErrorHandler(System.Exception ex)
        {
            // The log gets the message and stack trace; the user sees only the message.
            ErrorLogger.Instance.LogError(ex.Message + "\r\n" + ex.StackTrace);
            DevExpress.XtraEditors.XtraMessageBox.Show(this, "Error:\r\n" + ex.Message,
                LARSII.Language.LanguageHelper.LarsII, MessageBoxButtons.OK);
        }
    }
}
