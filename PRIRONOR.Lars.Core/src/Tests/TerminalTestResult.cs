namespace PRIRONOR.Lars.Core.Tests
{
    using PRIRONOR.DevicePackage.Kernel;

    /// <summary>
    /// Test result of terminal test.
    /// </summary>
    public class TerminalTestResult : TestResult
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the test button pressed.
        /// </summary>
        public string TestButtonPressed { get; set; }
        #endregion
    }
}
