/*
 * Starts the online tare service, subscribes to its notifications and runs it with the current
 * settings and the test result's minimum-weight info. The first run shows a wait cursor and calls
 * Execute with two arguments; later runs pass false as a third argument. Five combo boxes are kept
 * disabled after initialization and after every settings-lock change.
 */
using System;
using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Tests.USP41MinWeigh;
using System.Windows.Forms;
using System.ComponentModel;
using PRIRONOR.Lars.Usp41Certificate;
using DevExpress.XtraBars;

namespace LARSII.Modules.Rallara
{
    /// <summary>
    /// Tare settings for the online minimum-weight test on the Rallara balance family.
    /// </summary>
    public class RallaraUSP41TareSettingsOnline : USP41TareSettingsOnline
    {
        #region Construction
        public RallaraUSP41TareSettingsOnline(bool onlineMode, USP41MinWeighOnlineTestResult testResult, BindingList<TestWeightSet> weightSet, UspCertificate uspCertificate)
            :base(onlineMode, testResult, weightSet, uspCertificate)
        {
            
        }

        #endregion

        #region Overrides
        public override void Initialize()
        {
            LarsApplication.Instance.ServiceNotify += OnServiceNotification;
            Activity = LarsApplication.Instance.StartService(this, LarsServiceId.OnlineTestTare);

            // firstTime is cleared here, so only the first Initialize call takes this branch.
            if (firstTime)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.UseWaitCursor = true;        
                firstTime = false;
                Activity.Execute(Settings, testResult.MinWeighInfo);
            }
            else
            {
                Activity.Execute(Settings, testResult.MinWeighInfo, false);
            }
            // These run after Execute, so the five boxes end disabled on both branches.
            comboBoxEditMethodSelect.Enabled = false;
            comboBoxEditWeighingMode.Enabled = false;
            comboBoxEditEnvironment.Enabled = false;
            comboBoxEditValueRelease.Enabled = false;
            comboBoxEditAutoZero.Enabled = false;
        }

        protected override bool OnSettingsLockChanged(object sender, EventArgs e)
        {
            // The base handler runs first, so the five boxes end disabled whatever it set; its
            // return value is ignored and true is returned.
            base.OnSettingsLockChanged(sender, e);
            comboBoxEditMethodSelect.Enabled = false;
            comboBoxEditWeighingMode.Enabled = false;
            comboBoxEditEnvironment.Enabled = false;
            comboBoxEditValueRelease.Enabled = false;
            comboBoxEditAutoZero.Enabled = false;
            return true;
        }
        #endregion
    }
}
