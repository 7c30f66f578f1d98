/*
 * Runs a tare test as an online service by subscribing to service notifications, starting the
 * RallaraTareTestOnline service, and executing it with the settings, tare group and result object.
 */
using System.Windows.Forms;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core.Tests.MinWeigh;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// Manages communication with a MTL for a TareTest.
    /// </summary> 
    class RallaraTareTestOnline : TareTestOnline
    {
        public RallaraTareTestOnline(PRIRONOR.Lars.Core.Tests.MinWeigh.TareGroup tareGroup, PRIRONOR.Lars.Core.Tests.MinWeigh.MinWeighOnlineTestResult testResult)
            : base(tareGroup, testResult)
        {

        }

        public override void Start()
        {
            base.Start();
            End();
            // The handler is attached before the service starts, so notifications raised during
            // startup reach OnServiceNotification.
            LarsApplication.Instance.ServiceNotify += new ServiceNotification(OnServiceNotification);
            this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.RallaraTareTestOnline);
            // Execute receives the result object passed to the constructor.
            this.Activity.Execute(this.Settings, TareGroup, testResult);
        }
    }
}
