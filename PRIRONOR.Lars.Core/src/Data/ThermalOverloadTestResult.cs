namespace PRIRONOR.Lars.Core.Data
{
    #region Import declarations
    using PRIRONOR.DevicePackage.Kernel;
    #endregion

    /// <summary>
    /// Result class for the activity class ThermalOverLoadTest
    /// </summary>    
    public class ThermalOverloadTestResult : ActivityResult
    {
        #region Public properties                
        /// <summary>
        /// Set only when the device answers NotOk. None means no test failure was found.
        /// </summary>
        public ThermalOverloadTestError TestError { get; set; }
        #endregion
    }
}
