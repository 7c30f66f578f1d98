/*
 * Sets up the shared date activity for Service2Date with a YearOffset of 1.
 */
using PRIRONOR.DevicePackage.Kernel;

namespace PRIRONOR.Lars.Core.Maintenance
{
    public class NextServiceDate : DateActivityBase
    {
        public NextServiceDate()
        {
            DataID = DataID.Service2Date;
            YearOffset = 1;
        }
    }
}
