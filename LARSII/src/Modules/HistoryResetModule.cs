/*
 * Reads six usage counters from the device through the HistoryReset service and resets any ticked
 * set of them. Initialize, run from the Load handler, starts the service. Its notifications fill
 * the values array, either one counter at a time as each item is read or all at once when a read
 * pass completes, and each fill rebuilds the checked list. The Reset button stays disabled until a
 * pass completes, then sends the ticked counters as one bit mask. The service's success
 * notification shows a message and closes the module.
 */
namespace LARSII.Modules
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data;

    /// <summary>
    /// Shows the usage counters of the device (key presses, calibration weight movements,
    /// operating time, load weighed, weighings, backlight time) and resets the ones ticked,
    /// through the core HistoryReset activity.
    /// </summary>
    public class HistoryResetModule : LarsModuleBase
    {
        /// <summary>The counters in list order, with the data they are read from and their reset flag.</summary>
        private static readonly DataID[] counterData = { DataID.NumberOfKeyPresses, DataID.CalibrationWeightMovements,
            DataID.OperatingTime, DataID.LoadWeighed, DataID.Weighings, DataID.BacklightOperatingTime };
        private static readonly string[] counterNames = { "Key presses", "Calibration weight movements", "Operating time", "Load weighed", "Weighings", "Backlight operating time" };
        /// <summary>
        /// Each flag is its own bit, so any combination can be ORed together. The three arrays and
        /// values must keep the same length and order, because one index links a list row to its
        /// DataID, its name and its bit.
        /// </summary>
        private static readonly int[] counterFlags = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20 };

        /// <summary>
        /// A null entry means the counter has not been read yet and is shown as "-----".
        /// </summary>
        private readonly object[] values = new object[6];
        private SimpleButton buttonReset;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private CheckedListBox listCounters;

        public HistoryResetModule()
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
            // This runs before any value is read, so the list first shows every counter as
            // "-----".
            this.ShowCounters();
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.HistoryReset);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            switch (e.Result.State)
            {
                // First the values the device data block holds, then the end of a read pass.
                case ActivityEventState.Completed:
                    HistoryResetResult result = e.Result.Data as HistoryResetResult;
                    if (result != null)
                    {
                        this.values[0] = result.NumberOfKeyPresses;
                        this.values[1] = result.NumberOfCalibrationWeightMovements;
                        this.values[2] = result.TotalOperatingTime;
                        this.values[3] = result.TotalLoadWeighed;
                        this.values[4] = result.TotalNumberOfWeighings;
                        this.values[5] = result.TotalBacklightOperatingTime;
                        this.ShowCounters();
                    }
                    // The button is enabled only here, so no reset can be sent before the device
                    // has reported a full pass. It also re-enables the button that the click
                    // handler disabled, once another pass completes.
                    this.buttonReset.Enabled = true;
                    return true;

                // One counter read from the device.
                case ActivityEventState.ReadingData:
                    DataItem item = e.Result.Data as DataItem;
                    if (item != null)
                    {
                        // DataIDs that are not among the six counters give -1 and are ignored.
                        int index = Array.IndexOf(counterData, item.ID);
                        if (index >= 0)
                        {
                            this.values[index] = item.Data;
                            this.ShowCounters();
                        }
                    }
                    return true;

                case ActivityEventState.Successfull:
                    XtraMessageBox.Show(this, LanguageHelper.GetCaption("IDS_MSG_COUNTERSRESET"), LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void ShowCounters()
        {
            // Clearing the items drops their check marks, so the ticks are saved by row index and
            // put back. On the first call the list is empty, so every row starts unticked.
            List<bool> ticked = new List<bool>();
            for (int i = 0; i < this.listCounters.Items.Count; i++)
            {
                ticked.Add(this.listCounters.GetItemChecked(i));
            }
            this.listCounters.Items.Clear();
            for (int i = 0; i < counterNames.Length; i++)
            {
                this.listCounters.Items.Add(counterNames[i] + ": " + (this.values[i] == null ? "-----" : this.values[i].ToString()), i < ticked.Count && ticked[i]);
            }
        }

        private void ButtonReset_Click(object sender, EventArgs e)
        {
            int flags = 0;
            // Ticking Key presses (row 0) and Load weighed (row 3) gives 0x01 | 0x08 = 0x09.
            foreach (int index in this.listCounters.CheckedIndices)
            {
                flags |= counterFlags[index];
            }
            // With nothing ticked, no request is sent. Disabling the button keeps a second click
            // from sending the same reset again.
            if (flags != 0)
            {
                this.buttonReset.Enabled = false;
                this.Activity.Execute(DevicePackageFunction.Activate, flags);
            }
        }

        private void HistoryResetModule_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        protected override void TranslateControls()
        {
            this.buttonReset.Text = LanguageHelper.GetCaption("dataClearCounters");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonReset = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.listCounters = new CheckedListBox();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonReset
            // 
            this.buttonReset.Enabled = false;
            this.buttonReset.Image = global::LARSII.Properties.Resources.Reset_16x16;
            this.buttonReset.Location = new System.Drawing.Point(11, 11);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(75, 48);
            this.buttonReset.Text = "Reset";
            this.buttonReset.Click += new EventHandler(this.ButtonReset_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::LARSII.Properties.Resources.Failed_16x16;
            this.buttonCancel.Location = new System.Drawing.Point(11, 65);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 48);
            this.buttonCancel.Text = "Cancel";
            // 
            // panelCommands
            // 
            this.panelCommands.Controls.Add(this.buttonReset);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            // 
            // listCounters
            // 
            this.listCounters.CheckOnClick = true;
            this.listCounters.Location = new System.Drawing.Point(115, 11);
            this.listCounters.Name = "listCounters";
            this.listCounters.Size = new System.Drawing.Size(395, 120);
            // 
            // HistoryResetModule
            // 
            this.Controls.Add(this.listCounters);
            this.Controls.Add(this.panelCommands);
            this.Name = "HistoryResetModule";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.HistoryResetModule_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
