/*
 * Lets the user pick which weighing units a device may select, kept as a bit mask by a core
 * service activity. Initialize starts the service chosen by mode and runs a read. The Complete
 * notification stores the returned data and ticks each list entry whose bit is set. The Load
 * button rebuilds the mask from the ticked entries and writes it back. After that, the writing
 * flag makes the next Complete notification close the module instead of reloading the list.
 */
namespace LARSII.Modules
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using LARSII.Language;
    using PRIRONOR.DevicePackage.Kernel;
    using PRIRONOR.Lars.Core;
    using PRIRONOR.Lars.Core.Data;

    /// <summary>
    /// Shows which weighing units the device lets the user select and writes a new choice,
    /// through the core SelectableUnitsActivity. Mode 0 edits the units of unit 1, mode 1
    /// those of unit 2.
    /// </summary>
    public class SelectableUnits : LarsModuleBase
    {
        /// <summary>
        /// 0 selects the SelectableUnits1 service; any other value selects SelectableUnits2.
        /// </summary>
        private readonly int mode;
        /// <summary>
        /// Null until the first read completes, so the Load button does nothing before then.
        /// </summary>
        private SelectableUnitsActivityData data;
        /// <summary>
        /// Set once a write starts and never cleared, so every later Complete notification closes
        /// the module.
        /// </summary>
        private bool writing;
        private SimpleButton buttonLoad;
        private SimpleButton buttonCancel;
        private PanelControl panelCommands;
        private CheckedListBox listUnits;

        public SelectableUnits(int mode)
        {
            this.mode = mode;
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
            foreach (Units unit in Enum.GetValues(typeof(Units)))
            {
                this.listUnits.Items.Add(unit);
            }
        }

        public override bool Initialize()
        {
            if (base.Initialize())
            {
                this.Activity = LarsApplication.Instance.StartService(this, this.mode == 0 ? LarsServiceId.SelectableUnits1 : LarsServiceId.SelectableUnits2);
                this.Activity.Execute();
                return true;
            }
            return false;
        }

        protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
        {
            if (e.Result.State == ActivityEventState.Complete)
            {
                // The read brings the unit bits; a write answers with the same state.
                if (this.writing)
                {
                    DataResult written = e.Result.Data as DataResult;
                    if (written != null)
                    {
                        ServiceReport.Instance.Update(written.DataItem);
                    }
                    this.Close(ModuleCloseMethod.Ok);
                    return true;
                }
                this.data = (SelectableUnitsActivityData)e.Result.Data;
                for (int i = 0; i < this.listUnits.Items.Count; i++)
                {
                    // Example: a unit with value 3 gives the mask 1 << 3 = 8. EnabledUnits 10
                    // (binary 1010) & 8 = 8, so that unit is ticked, while a unit with value 2
                    // gives 4 & 10 = 0 and stays unticked.
                    this.listUnits.SetItemChecked(i, (this.data.EnabledUnits & (1 << (int)(Units)this.listUnits.Items[i])) != 0);
                }
                return true;
            }
            return base.OnServiceNotification(sender, e);
        }

        private void ButtonLoad_Click(object sender, EventArgs e)
        {
            if (this.data == null)
            {
                return;
            }
            // Bits of units the list does not show (kilogram, ton, ...) are kept as read.
            foreach (Units unit in this.listUnits.Items)
            {
                // Every listed bit is cleared first, so a unit left unticked ends up off even if
                // the device had it on.
                this.data.EnabledUnits &= ~(1 << (int)unit);
            }
            foreach (Units unit in this.listUnits.CheckedItems)
            {
                this.data.EnableUnit((int)unit);
            }
            // Set before Execute so that the answer to this write takes the closing branch in
            // OnServiceNotification.
            this.writing = true;
            this.Activity.Execute(DevicePackageFunction.Write, this.data);
        }

        private void SelectableUnits_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        protected override void TranslateControls()
        {
            this.buttonLoad.Text = LanguageHelper.GetCaption("buttonLoad");
            this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
        }

        private void InitializeComponent()
        {
            this.buttonLoad = new SimpleButton();
            this.buttonCancel = new SimpleButton();
            this.panelCommands = new PanelControl();
            this.listUnits = new CheckedListBox();
            this.panelCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonLoad
            // 
            this.buttonLoad.Image = global::LARSII.Properties.Resources.Passed_16x16;
            this.buttonLoad.Location = new System.Drawing.Point(11, 11);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(75, 48);
            this.buttonLoad.Text = "Load";
            this.buttonLoad.Click += new EventHandler(this.ButtonLoad_Click);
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
            this.panelCommands.Controls.Add(this.buttonLoad);
            this.panelCommands.Controls.Add(this.buttonCancel);
            this.panelCommands.Dock = DockStyle.Left;
            this.panelCommands.Name = "panelCommands";
            this.panelCommands.Size = new System.Drawing.Size(101, 281);
            // 
            // listUnits
            // 
            this.listUnits.CheckOnClick = true;
            this.listUnits.Location = new System.Drawing.Point(115, 11);
            this.listUnits.Name = "listUnits";
            this.listUnits.Size = new System.Drawing.Size(240, 250);
            // 
            // SelectableUnits
            // 
            this.Controls.Add(this.listUnits);
            this.Controls.Add(this.panelCommands);
            this.Name = "SelectableUnits";
            this.Size = new System.Drawing.Size(526, 281);
            this.Load += new EventHandler(this.SelectableUnits_Load);
            this.panelCommands.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
