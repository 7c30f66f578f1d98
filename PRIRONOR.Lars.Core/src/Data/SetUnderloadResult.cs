namespace PRIRONOR.Lars.Core.Data
{
    #region Import declarations
    using PRIRONOR.DevicePackage.Kernel;
    #endregion

    /// <summary>
    /// Result class for class SetUnderload
    /// </summary>
    public class SetUnderloadResult : ActivityResult
    {
        #region Public properties

        /// <summary>
        /// Current status of setting low rupture
        /// </summary>
        public SetUnderloadStatus Status { get; set; }

        #endregion
    }
}
