/*
 * Collects a site description, an output folder, a mode, a duration, a repetition count and a
 * start delay, and passes them to the HooverTool activity as one HooverUserInput. Initialize
 * disables both buttons and starts the activity; Start only becomes usable once the activity
 * reports Initialized. ActivityEnded notifications then switch Start and Stop according to whether
 * recording runs. If Stop is still enabled when the screen closes, End is sent first. The whole
 * layout is built in code as a two-column table of caption and editor rows, a button strip and a
 * read-only log.
 */
namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using PRIRONOR.DevicePackage.Kernel;
	using PRIRONOR.Lars.Core;

	/// <summary>
	/// Tools ▸ Hoover: records the balance's weighing data over a long time at the customer's site
	/// (standard sequence or internal repeatability) into a file, through the core's HooverTool
	/// activity. The activity first reads the balance's parameters; Start is possible after that.
	/// </summary>
	public class ToolsHoover : LarsModuleBase
	{
		private TextEdit editRoom;
		private TextEdit editFloor;
		private TextEdit editBuilding;
		private TextEdit editCity;
		private TextEdit editCountry;
		private TextEdit editFilePath;
		private ComboBoxEdit comboMode;
		private SpinEdit spinDuration;
		private SpinEdit spinRepetitions;
		private SpinEdit spinStartDelay;
		private LabelControl labelStatus;
		private MemoEdit memoLog;
		private SimpleButton buttonStart;
		private SimpleButton buttonStop;
		private SimpleButton buttonClose;

		public ToolsHoover()
		{
			this.InitializeComponent();
			this.CancelButton = this.buttonClose;
		}

		/// <summary>
		/// The service is started when the control loads, not in the constructor.
		/// </summary>
		private void ToolsHoover_Load(object sender, EventArgs e)
		{
			this.Initialize();
		}

		/// <summary>
		/// The result of base.Initialize is not checked; the method returns what the activity's
		/// first Execute returns.
		/// </summary>
		public override bool Initialize()
		{
			base.Initialize();
			this.buttonStart.Enabled = false;
			this.buttonStop.Enabled = false;
			this.Activity = LarsApplication.Instance.StartService(this, LarsServiceId.HooverTool);
			return this.Activity.Execute();
		}

		private void ButtonStart_Click(object sender, EventArgs e)
		{
			HooverUserInput input = new HooverUserInput();
			input.Room = this.editRoom.Text;
			input.Floor = this.editFloor.Text;
			input.Building = this.editBuilding.Text;
			input.City = this.editCity.Text;
			input.Country = this.editCountry.Text;
			input.FilePath = this.editFilePath.Text;
			// The list index is cast straight to HooverMode, so the order of the combo items must
			// match the enum values. Typing in the combo is disabled, so only list entries can be
			// chosen.
			input.Mode = (HooverMode)this.comboMode.SelectedIndex;
			// SpinEdit values are decimals; the cast drops any fraction, so 60.7 becomes 60.
			input.DurationInMinutes = (int)this.spinDuration.Value;
			input.Repetitions = (int)this.spinRepetitions.Value;
			input.StartDelayInMinutes = (int)this.spinStartDelay.Value;
			// Start is disabled at once so a second click cannot send another Start. It is enabled
			// again only by an ActivityEnded notification.
			this.buttonStart.Enabled = false;
			this.Activity.Execute(HooverActivityAction.Start, input);
		}

		private void ButtonStop_Click(object sender, EventArgs e)
		{
			this.buttonStop.Enabled = false;
			this.Activity.Execute(HooverActivityAction.Stop);
		}

		protected override bool OnServiceNotification(object sender, UpdatedEventArgs e)
		{
			// The data is cast once for all cases that read it.
			HooverToolActivityResult result = e.Result.Data as HooverToolActivityResult;
			switch (e.Result.State)
			{
				case ActivityEventState.Initialized:
					this.buttonStart.Enabled = true;
					break;
				case ActivityEventState.Failed:
					this.ShowErrorMessage(e.Result.Error);
					break;
				case ActivityEventState.LogMessage:
					// Each log message is appended as its own line to the read-only memo.
					this.memoLog.Text += result.MessageLog + Environment.NewLine;
					break;
				case ActivityEventState.DataAvailable:
				case ActivityEventState.DataAvailableMedium:
					// Both data notifications refresh the same single status line with the cycle
					// status and the time left.
					this.labelStatus.Text = result.GetCycleStatusAsString() + "   " + result.GetTimeLeftAsString();
					break;
				case ActivityEventState.ActivityEnded:
					// Reported when the recording has started and when it has ended.
					bool running = result.Status == HooverActivityAction.Start;
					this.buttonStart.Enabled = !running;
					this.buttonStop.Enabled = running;
					break;
				// States not handled here go to the base class; handled ones report true.
				default:
					return base.OnServiceNotification(sender, e);
			}
			return true;
		}

		public override void Close(ModuleCloseMethod method)
		{
			// Stop is enabled only while an ActivityEnded notification marked the recording as
			// running and Stop has not been clicked since. End is sent only in that case.
			if (this.buttonStop.Enabled)
			{
				this.Activity.Execute(HooverActivityAction.End);
			}
			base.Close(method);
		}

		private TextEdit AddTextRow(TableLayoutPanel table, string caption, string text)
		{
			TextEdit edit = new TextEdit();
			edit.Text = text;
			this.AddRow(table, caption, edit);
			return edit;
		}

		private SpinEdit AddSpinRow(TableLayoutPanel table, string caption, int value)
		{
			SpinEdit spin = new SpinEdit();
			spin.Value = value;
			this.AddRow(table, caption, spin);
			return spin;
		}

		/// <summary>
		/// The current RowCount is the index of the next free row. For example, the first call puts
		/// the caption at (0,0) and the editor at (1,0), and RowCount then becomes 1.
		/// </summary>
		private void AddRow(TableLayoutPanel table, string caption, Control editor)
		{
			editor.Dock = DockStyle.Fill;
			table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount);
			table.Controls.Add(editor, 1, table.RowCount);
			table.RowCount++;
		}

		/// <summary>
		/// The defaults are empty location fields, the data folder root as output folder, Standard
		/// Sequence, 60 minutes, 1 repetition and no start delay. The memo is added first and the
		/// button strip last. Docking runs in reverse order of addition, so the strip takes the
		/// bottom, the table takes the top, and the memo fills what is left.
		/// </summary>
		private void InitializeComponent()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.Dock = DockStyle.Top;
			table.AutoSize = true;
			table.Padding = new Padding(8);
			this.editRoom = this.AddTextRow(table, "Room", string.Empty);
			this.editFloor = this.AddTextRow(table, "Floor", string.Empty);
			this.editBuilding = this.AddTextRow(table, "Building", string.Empty);
			this.editCity = this.AddTextRow(table, "City", string.Empty);
			this.editCountry = this.AddTextRow(table, "Country", string.Empty);
			this.editFilePath = this.AddTextRow(table, "Folder", LarsApplication.DataFolderRoot);
			this.comboMode = new ComboBoxEdit();
			this.comboMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboMode.Properties.Items.AddRange(new object[] { "Standard Sequence", "Internal Repeatability" });
			this.comboMode.SelectedIndex = (int)HooverMode.Standard_Sequence;
			this.AddRow(table, "Mode", this.comboMode);
			this.spinDuration = this.AddSpinRow(table, "Duration [min]", 60);
			this.spinRepetitions = this.AddSpinRow(table, "Repetitions", 1);
			this.spinStartDelay = this.AddSpinRow(table, "Start delay [min]", 0);
			this.labelStatus = new LabelControl();
			this.AddRow(table, string.Empty, this.labelStatus);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 40;
			this.buttonStart = new SimpleButton();
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Text = LanguageHelper.GetCaption("buttonStart");
			this.buttonStart.Image = global::LARSII.Properties.Resources.Next_16x16;
			this.buttonStart.Click += new EventHandler(this.ButtonStart_Click);
			this.buttonStop = new SimpleButton();
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Text = LanguageHelper.GetCaption("buttonStop");
			this.buttonStop.Image = global::LARSII.Properties.Resources.Abort_16x16;
			this.buttonStop.Click += new EventHandler(this.ButtonStop_Click);
			this.buttonClose = new SimpleButton();
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Text = LanguageHelper.GetCaption("buttonClose");
			buttons.Controls.Add(this.buttonStart);
			buttons.Controls.Add(this.buttonStop);
			buttons.Controls.Add(this.buttonClose);

			this.memoLog = new MemoEdit();
			this.memoLog.Dock = DockStyle.Fill;
			this.memoLog.Properties.ReadOnly = true;

			this.Controls.Add(this.memoLog);
			this.Controls.Add(table);
			this.Controls.Add(buttons);
			this.Name = "ToolsHoover";
			this.Size = new Size(600, 500);
			this.Load += new EventHandler(this.ToolsHoover_Load);
		}
	}
}
