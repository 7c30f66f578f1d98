using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using PRIRONOR.Lars.Usp41Certificate;

namespace LARSII.Modules.Rallara
{
    class RallaraUSP41TareTestOnline : USP41TareTestOnline
    {
        public RallaraUSP41TareTestOnline(USP41TareGroup tareGroup, USP41MinWeighOnlineTestResult testResult, UspCertificate uspCertificate)
            : base(tareGroup, testResult, uspCertificate)
        {
        }

        /// <summary>
        /// The base start and EndFunction run first. Only then is the handler subscribed and the
        /// Rallara tare test service started with the settings, tare group and result.
        /// </summary>
        public override void StartFunction()
        {
            base.StartFunction();
            EndFunction();

            // Register to receive service notifications
            LarsApplication.Instance.ServiceNotify += OnServiceNotification;
            // Start the service
            this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.USP41TareTestOnlineRallara);
            this.Activity.Execute(this.Settings, this.TareGroup, this.testResult);
        }
    }
}
