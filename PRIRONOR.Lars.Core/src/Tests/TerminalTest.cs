/*
 * Runs a terminal hardware check that is driven by button names. The first Execute call resets the
 * protocol flags, creates an ExecuteCommand and subscribes to its Updated event. Each later call
 * takes exactly one button name, maps it to a factory display command and sends that command.
 * Command_Updated maps the command's response status onto the activity state and error code. End
 * sends the exit-display-control command before it ends the command and the base activity.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    using System;
    using PRIRONOR.DevicePackage.DataTypes;
    using PRIRONOR.DevicePackage.Devices;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.DevicePackage.Task;

    /// <summary>
    /// Terminal test.
    /// </summary>
    public class TerminalTest : Activity
    {
        #region Fields

        /// <summary>
        /// The command.
        /// </summary>
        private ExecuteCommand command;

        /// <summary>
        /// The terminal test.
        /// </summary>
        private TerminalTestResult testResult;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the TerminalTest class.
        /// </summary>
        public TerminalTest()
        {
            this.testResult = new TerminalTestResult();
        }

        #endregion

        #region Public Methods and Operators

        /// <inheritdoc />
        public override void End()
        {
            // This is sent on every End, even when Execute never initialized the test.
            DeviceManager.Instance.CurrentDevice.SendQuickCommand(
                CommandID.FAC_EXIT_DISPLAY_CONTROL, null);

            // The command exists only after the first Execute call.
            if (this.command != null)
            {
                this.command.End();
            }

            base.End();
        }

        /// <inheritdoc />
        public override bool Execute(params object[] args)
        {
            if (!this.Result.Initialized)
            {
                if (this.DeviceContext.Protocol != null)
                {
                    this.DeviceContext.Protocol.ResetFlags();
                }

                this.Result.Data = this.testResult;

                this.command = new ExecuteCommand();
                this.command.Updated += this.Command_Updated;

                this.Result.Initialized = true;

                this.Update(ActivityEventState.Waiting);
            }
            else
            {
                // A wrong argument count returns false with no state change and no command sent.
                if (args.Length != 1)
                {
                    return false;
                }

                // The pressed button name is stored on the result, so listeners can tell which
                // check ran.
                this.testResult.TestButtonPressed = (string)args[0];

                // An unknown button name leaves commandID as None, and that value is still sent.
                CommandID commandID = CommandID.None;
                switch (this.testResult.TestButtonPressed)
                {
                    case "testTerminalDisplayBacklight":
                        commandID = CommandID.FAC_DISPLAY_CONFIG;
                        break;
                    case "testTerminalDisplayTestImage":
                        commandID = CommandID.FAC_DISPLAY_CONFIG_TEST_PATTERN;
                        break;
                    case "testTerminalSound":
                        commandID = CommandID.FAC_DISPLAY_CONFIG_BEEP;
                        break;
                    case "testTerminalHardkeyLEDs":
                        commandID = CommandID.FAC_DISPLAY_CONFIG_HARDKEY_LED;
                        break;
                    case "testTerminalStatusLEDs":
                        commandID = CommandID.FAC_DISPLAY_CONFIG_STATUS_LED;
                        break;
                }

                // The start time is taken anew for each button press.
                this.testResult.StartDateTime = DateTime.Now;
                // The test is under way: its screen (LARSII TestTerminal) shows the instruction.
                this.Update(ActivityEventState.InProgress);
                this.command.Execute(commandID, null);
            }

            return true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Notify the updated.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Command_Updated(object sender, UpdatedEventArgs e)
        {
            // The command result carries the response status and, for label-print errors, its
            // detail items.
            var cmdResult = e.Result.Data as CommandResult;

            // The end time and result data are refreshed on every response, including failures.
            this.testResult.EndDateTime = DateTime.Now;
            this.Result.Data = this.testResult;

            switch (cmdResult.Status)
            {
                // A canceled command is reported as InProgress rather than Failed, so the test
                // stays open for another button.
                case ResponseStatus.Canceled:
                    this.Update(ActivityEventState.InProgress);
                    break;
                case ResponseStatus.SecLevelIsLocked:
                    this.Result.Error = DevicePackageError.SecurityLevelTooLow;
                    this.Update(ActivityEventState.Failed);
                    break;
                case ResponseStatus.UnknownCommand:
                    this.Result.Error = DevicePackageError.CommandNotSupported;
                    this.Update(ActivityEventState.Failed);
                    break;
                case ResponseStatus.Timeout:
                    this.Result.Error = DevicePackageError.TimeoutError;
                    this.Update(ActivityEventState.Failed);
                    break;
                case ResponseStatus.CommandSpecificErrorNokLabelPrint:
                    // The third item holds the label-print error code. Codes 1 to 3 select an
                    // error, and any other code leaves Error as it was before Failed is reported.
                    switch (cmdResult.Items[2].Item)
                    {
                        case "1":
                            this.Result.Error = DevicePackageError.NokLabelPrinterOffLine;
                            break;
                        case "2":
                            this.Result.Error = DevicePackageError.InvalidValueOfTestParameter;
                            break;
                        case "3":
                            this.Result.Error = DevicePackageError.NokLabelPrinterNoTag;
                            break;
                    }

                    this.Update(ActivityEventState.Failed);
                    break;
                case ResponseStatus.Passed:
                    // Only this status sets the result's Passed flag. Statuses not listed in this
                    // switch send no update.
                    this.testResult.Passed = true;
                    this.Update(ActivityEventState.Passed);
                    break;
            }
        }
        #endregion
    }
}
