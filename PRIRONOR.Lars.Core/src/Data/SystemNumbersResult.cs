using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Data
{
    public class SystemNumbersResult
    {
        /// <summary>
        /// Gets or sets the serial number of the weighing module.
        /// </summary>
        public string BalanceNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the serial number of the remote display.
        /// </summary>
        public string EvaluationUnitNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the <see cref="DataItem"/> of the SystemNumbersResult.
        /// </summary>
        public DataItem Data
        {
            get;
            set;
        }
    }
}
