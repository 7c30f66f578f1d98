/*
 * Holds the heater test state shared with HeaterTest: whether the heater was last reported on, the
 * latest temperature reading, and the target temperature, which is 50 until the user sets one.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public class HeaterTestResult: TestResult
    {
        #region Properties
        public bool Activated
        {
            get;
            set;
        }

        public DeviceTemperatureResult DeviceTemperatureResult
        {
            get;
            set;
        }
        
        public double TargetTemperature
        {
            get;
            set;
        }
        #endregion

        #region Constructors

        public HeaterTestResult()
            : base()
        {
            Activated = false;
            TargetTemperature = 50;
        }
        #endregion

    }
}
