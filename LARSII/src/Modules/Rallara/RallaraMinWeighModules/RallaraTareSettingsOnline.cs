/*
 * Wraps the online tare settings screen so that six method and environment selectors stay
 * read-only, and refreshes the readability value from the minimum-weigh data. Initialize starts
 * the load-tolerances service, with a wait cursor on the first call only. The overridden
 * notification handler updates Settings before the base class handles each result.
 */
using System;
using System.Windows.Forms;
using PRIRONOR.Lars.Core.Tests;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.MinWeigh;
using PRIRONOR.DevicePackage.Kernel;

namespace LARSII.Modules.Rallara.RallaraMinWeighModules
{	
	public class RallaraTareSettingsOnline : TareSettingsOnline
	{
		public RallaraTareSettingsOnline(MinWeighOnlineTestResult testResult) : base(testResult) 
		{
            LockRallaraControls();
		}

        /// <summary>
        /// Called from the constructor and again after each lock change, so these selectors end
        /// disabled whatever the base lock logic sets.
        /// </summary>
        private void LockRallaraControls()
        {
            comboBoxEditMethodSelect.Enabled = false;
            comboBoxEditUnit.Enabled = false;
            comboBoxEditWeighingMode.Enabled = false;
            comboBoxEditEnvironment.Enabled = false;
            comboBoxEditValueRelease.Enabled = false;
            comboBoxEditAutoZero.Enabled = false;
        }

        public override void Initialize()
        {
            LarsApplication.Instance.ServiceNotify += OnServiceNotification;
            if (firstTime)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.UseWaitCursor = true;

                firstTime = false;
                // The first run shows the wait cursor and calls Execute without the extra
                // argument; later runs pass false.
                Activity = LarsApplication.Instance.StartService(
                    this, LarsServiceId.MinimumWeighLoadTolerances);
                Activity.Execute(Settings, testResult.MinWeighInfo);
            }
            else
            {
                Activity = LarsApplication.Instance.StartService(
                    this, LarsServiceId.MinimumWeighLoadTolerances);
                Activity.Execute(Settings, testResult.MinWeighInfo, false);
            }
        }

        protected override bool OnSettingsLockChanged(object sender, EventArgs e)
        {
            base.OnSettingsLockChanged(sender, e);
            // Runs after the base handler so its enabling of controls does not stick.
            LockRallaraControls();
            return true;
        }

        protected override bool OnServiceNotification(
            object sender, UpdatedEventArgs e)
        {
            LoadMinWeighSettings msg = e.Result.Data as LoadMinWeighSettings;
            if (e.Result.State == ActivityEventState.Passed &&
                msg != null &&
                msg.Message == LoadMinWeighSettingsMessage.CalculatedNominalInfo)
            {
                // Only a passed CalculatedNominalInfo result updates ReadabilityD; the base
                // handler still runs for every notification.
                Settings.ReadabilityD = testResult.MinWeighInfo.GetReadability();
            }

            return base.OnServiceNotification(sender, e);
        }
    }
}
