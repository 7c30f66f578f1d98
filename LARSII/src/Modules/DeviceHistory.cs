/*
 * Shows one kind of device history in a details ListView and lets the user copy it, save it, or
 * add it to the service report. The constructor fixes the mode, and the Load event calls
 * Initialize, which starts a 100 ms timer. The timer's tick starts the device service that matches
 * the mode. The service then reports through OnServiceNotification, which builds the column header
 * on the first data, appends a row for each usable entry, and shows a placeholder row if the run
 * finishes with no rows. Close asks whether to add the last result to the service report, and
 * GetAllEntriesAsString supplies the text for both the clipboard copy and the save dialog.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using PRIRONOR.Lars.Core;
using PRIRONOR.Lars.Core.Maintenance;
using PRIRONOR.DevicePackage.Kernel;
using LARSII.Language;
using LARSII.Properties;
using LARSII.Reports;

namespace LARSII.Modules
{
	/// <summary>
	/// Timer, Activity and CanClose are used here but not declared in this class; errors and
	/// closing fall back to the LarsModuleBase overrides.
	/// </summary>
	public class DeviceHistory : LarsModuleBase
	{
		/// <summary>
		/// Details view with full-row select. FormatHeader builds its columns, or the not-writable
		/// error handling replaces them with a single "History Entry" column. Its rows are exactly
		/// what copy and save export.
		/// </summary>
		private System.Windows.Forms.ListView listView1;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelCommands;
		private DevExpress.XtraEditors.SimpleButton buttonClose;
		private DevExpress.XtraEditors.SimpleButton buttonSave;

		/// <summary>
		/// Set in the constructor and never changed. It selects the service, the Execute argument,
		/// the column set, how each result becomes a row, and the DataID used on close.
		/// </summary>
		private DeviceHistoryMode mode;
		/// <summary>
		/// Overwritten by every InProgress or Finished notification, except the Admin finishing
		/// one. After the run it holds the last data received; FormatHeader reads it and Close
		/// hands it to the service report.
		/// </summary>
		private HistoryResult historyResult;
		/// <summary>
		/// Turns false once an entry is listed and decides whether Close asks about the report.
		/// Placeholder handling sets it back to true.
		/// </summary>
		private bool historyIsEmpty = true;
		/// <summary>
		/// Lets FormatHeader run only once, on the first data notification, so later entries do not
		/// add the columns again.
		/// </summary>
		private bool headerFormatted = false;
		
		public DeviceHistory(DeviceHistoryMode mode) : base()
		{
			this.mode = mode;
			InitializeComponent();
			// Both buttons stay disabled until the first progress or finish notification, or a
			// not-writable error, enables them.
			buttonClose.Enabled = buttonSave.Enabled = false;
			historyIsEmpty = true;
		}

		/// <summary>
		/// Adds the column headers for the current mode. For each mode, the order here must match
		/// the order of the cells OnServiceNotification builds, because the ListView pairs headers
		/// and cells by position.
		/// </summary>
		private void FormatHeader()
		{
			switch (mode)
			{
			case DeviceHistoryMode.Calibration:
			case DeviceHistoryMode.ZeroPointAdjustment:
				ColumnHeader colMethod = new ColumnHeader();
				colMethod.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Method);
				colMethod.Width = 120;

				ColumnHeader colTrigger = new ColumnHeader();
				colTrigger.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Trigger);
				colTrigger.Width = 50;

				ColumnHeader colDateTime = new ColumnHeader();
				colDateTime.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.DateTime);
				colDateTime.Width = 105;

				ColumnHeader colSensor1 = new ColumnHeader();
				colSensor1.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Sensor1);
				colSensor1.Width = 40;

				ColumnHeader colSensor2 = new ColumnHeader();
				colSensor2.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Sensor2);
				colSensor2.Width = 40;

				ColumnHeader colReferenceWeight = new ColumnHeader();
				colReferenceWeight.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ReferenceWeight);
				colReferenceWeight.Width = 70;

				ColumnHeader colDeviationFactor = new ColumnHeader();
				colDeviationFactor.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.DeviationFactor);
				colDeviationFactor.Width = 70;

				ColumnHeader colWeighMode = new ColumnHeader();
				colWeighMode.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.WeighMode);
				colWeighMode.Width = 70;

				ColumnHeader colWeighSpeed = new ColumnHeader();
				colWeighSpeed.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.WeighSpeed);
				colWeighSpeed.Width = 70;

				ColumnHeader colValueRelease = new ColumnHeader();
				colValueRelease.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ValueRelease);
				colValueRelease.Width = 70;

				ColumnHeader colAutoZero = new ColumnHeader();
				colAutoZero.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.AutoZero);
				colAutoZero.Width = 35;

				ColumnHeader colRunningTime = new ColumnHeader();
				colRunningTime.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.RunningTime);
				colRunningTime.Width = 60;

				ColumnHeader colJustification = new ColumnHeader();
				colJustification.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Justification);
				colJustification.Width = 60;

				ColumnHeader colInclination = new ColumnHeader();
				colInclination.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Inclination);
				colInclination.Width = 80;

				ColumnHeader colServiceTechnician = new ColumnHeader();
				colServiceTechnician.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ServiceTechnician);
				colServiceTechnician.Width = 50;

				// The inclination column is included only if the result present at the first data
				// notification reports an inclination state. Each row adds that cell by checking
				// its own entry's flag.
				CalibrationHistoryResult ch = historyResult as CalibrationHistoryResult;
				bool hasInclination = false;
				if (ch != null)
				{
					hasInclination = ch.HasInclinationState;
				}

				if (hasInclination)
				{
					listView1.Columns.AddRange(
						new ColumnHeader[]{colMethod, colTrigger, colDateTime,
										   colSensor1, colSensor2, colReferenceWeight,
										   colDeviationFactor, colWeighMode,
										   colWeighSpeed, colValueRelease, colAutoZero,
										   colRunningTime, colJustification, colInclination,
										   colServiceTechnician});
				}
				else
				{
					listView1.Columns.AddRange(
						new ColumnHeader[]{colMethod, colTrigger, colDateTime,
										   colSensor1, colSensor2, colReferenceWeight,
										   colDeviationFactor, colWeighMode,
										   colWeighSpeed, colValueRelease, colAutoZero,
										   colRunningTime, colJustification,
										   colServiceTechnician});
				}

				// Zero-point rows leave out the technician cell, so the technician column is
				// removed to keep headers and cells aligned.
				if (mode == DeviceHistoryMode.ZeroPointAdjustment)
				{
					listView1.Columns.Remove(colServiceTechnician);
				}
				break;

			case DeviceHistoryMode.Admin:
				ColumnHeader colNumber = new ColumnHeader();
				colNumber.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Number);
				colNumber.Width = 50;

				ColumnHeader colUser = new ColumnHeader();
				// colUser carries the DateTime header text and lines up with the date-and-time
				// cell of each admin row.
				colUser.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.DateTime);
				colUser.Width = 105;

				ColumnHeader colUserName = new ColumnHeader();
				colUserName.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.UserName);
				colUserName.Width = 40;

				ColumnHeader colUserID = new ColumnHeader();
				colUserID.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.UserID);
				colUserID.Width = 40;

				ColumnHeader colItemChanged = new ColumnHeader();
				colItemChanged.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ItemChanged);
				colItemChanged.Width = 70;

				ColumnHeader colValueBeforeChange = new ColumnHeader();
				colValueBeforeChange.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ValueBeforeChange);
				colValueBeforeChange.Width = 70;

				ColumnHeader colValueAfterChange = new ColumnHeader();
				colValueAfterChange.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ValueAfterChange);
				colValueAfterChange.Width = 70;
				
				listView1.Columns.AddRange(
					new ColumnHeader[]{colNumber, colUser, colUserName, colUserID,
									   colItemChanged, colValueBeforeChange, colValueAfterChange});
				break;
			case DeviceHistoryMode.Software:
			case DeviceHistoryMode.Hardware:
				ColumnHeader colComponent = new ColumnHeader();
				colComponent.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Component);
				colComponent.Width = 100;

				ColumnHeader colProofNumber = new ColumnHeader();
				colProofNumber.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ProofNumber);
				colProofNumber.Width = 50;

				ColumnHeader colVersion = new ColumnHeader();
				colVersion.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Version);
				colVersion.Width = 30;

				ColumnHeader colComponentDateTime = new ColumnHeader();
				colComponentDateTime.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.DateTime);
				colComponentDateTime.Width = 105;

				ColumnHeader colComponentImplemented = new ColumnHeader();
				colComponentImplemented.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.Implemented);
				colComponentImplemented.Width = 105;

				listView1.Columns.AddRange(
					new ColumnHeader[]{colComponent, colProofNumber, colVersion, 
									   colComponentDateTime, colComponentImplemented});
				break;

			case DeviceHistoryMode.Service:
				ColumnHeader colServiceDate = new ColumnHeader();
				colServiceDate.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ServiceDate);
				colServiceDate.Width = 105;

				ColumnHeader colServiceNextServiceDate = new ColumnHeader();
				colServiceNextServiceDate.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.NextServiceDate);
				colServiceNextServiceDate.Width = 105;

				ColumnHeader colServiceTechnicianName = new ColumnHeader();
				colServiceTechnicianName.Text = ServiceReport.GetHistoryColumnText(HistoryColumnHeader.ServiceTechnician);
				colServiceTechnicianName.Width = 50;

				listView1.Columns.AddRange(
					new ColumnHeader[]{colServiceDate, colServiceNextServiceDate, colServiceTechnicianName});
				break;


			// These modes use fixed English header texts instead of GetHistoryColumnText. The
			// eleven columns match the eleven strings of each row built from
			// TempAdjustmentHistoryResult.
			case DeviceHistoryMode.ZeroTogether:
			case DeviceHistoryMode.AdjustTogetherOffset:
			case DeviceHistoryMode.AdjustTogetherCombined:
				listView1.Columns.Add("Date", 100);
				listView1.Columns.Add("Time", 100);
				listView1.Columns.Add("Target1", 100);
				listView1.Columns.Add("Time1", 100);
				listView1.Columns.Add("Target2", 100);
				listView1.Columns.Add("Time2", 100);
				listView1.Columns.Add("MP1", 100);
				listView1.Columns.Add("MP2", 100);
				listView1.Columns.Add("MP3", 100);
				listView1.Columns.Add("MP4", 100);
				listView1.Columns.Add("Name", 100);
				break;
			}
			headerFormatted = true;
		}
		
		/// <summary>
		/// Runs once: the timer is stopped first, then the read service for the mode is started and
		/// executed.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e)
		{
			Timer.Stop();
			// ReadCalibrationHistory stays the service if mode matches no case below.
			LarsServiceId serviceId = LarsServiceId.ReadCalibrationHistory;
			switch (mode)
			{
			case DeviceHistoryMode.Calibration:
				serviceId = LarsServiceId.ReadCalibrationHistory;
				break;
			case DeviceHistoryMode.ZeroPointAdjustment:
				serviceId = LarsServiceId.ReadZeroPointAdjustmentHistory;
				break;
			case DeviceHistoryMode.Software:
				serviceId = LarsServiceId.ReadSoftwareHistory;
				break;
			case DeviceHistoryMode.Hardware:
				serviceId = LarsServiceId.ReadHardwareHistory;
				break;
			case DeviceHistoryMode.Admin:
				serviceId = LarsServiceId.ReadAdminHistory;
				break;
			case DeviceHistoryMode.ZeroTogether:
				serviceId = LarsServiceId.ReadZeroTogetherHistory;
				break;
			case DeviceHistoryMode.AdjustTogetherOffset:
				serviceId = LarsServiceId.ReadAdjustTogetherOffsetHistory;
				break;
			case DeviceHistoryMode.AdjustTogetherCombined:
				serviceId = LarsServiceId.ReadAdjustTogetherCombinedHistory;
				break;
			case DeviceHistoryMode.Service:
				serviceId = LarsServiceId.ReadServiceHistory;
				break;
			}

			// The activity is kept in Activity. Execute receives true or false for calibration,
			// zero-point, software and hardware, no argument for Admin and Service, and 1, 2 or 3
			// for the zero-together, adjust-together-offset and adjust-together-combined modes.
			Activity = LarsApplication.Instance.StartService(this, serviceId);
			switch (mode)
			{
			case DeviceHistoryMode.Calibration:
				Activity.Execute(true);
				break;
			case DeviceHistoryMode.ZeroPointAdjustment:
				Activity.Execute(false);
				break;
			case DeviceHistoryMode.Software:
				Activity.Execute(true);
				break;
			case DeviceHistoryMode.Hardware:
				Activity.Execute(false);
				break;
			case DeviceHistoryMode.Admin:
				Activity.Execute();
				break;
			case DeviceHistoryMode.Service:
				Activity.Execute();
				break;
			case DeviceHistoryMode.AdjustTogetherCombined:
				Activity.Execute(3);
				break;
			case DeviceHistoryMode.AdjustTogetherOffset:
				Activity.Execute(2);
				break;
			case DeviceHistoryMode.ZeroTogether:
				Activity.Execute(1);
				break;
			}
		}

		/// <summary>
		/// Returns false without starting the timer when base initialization fails. The service is
		/// started by the first tick, not here.
		/// </summary>
		public override bool Initialize()
		{
			if (!base.Initialize())
			{
				return false;
			}
			Timer.Interval = 100;
			Timer.Tick += new EventHandler(Timer_Tick);
			Timer.Start();
			return true;
		}

		/// <summary>
		/// Handles each update from the running activity. Returns false only when building a row
		/// throws. Errors other than DeviceIsNotWritable go to the base handler, whose result is
		/// returned.
		/// </summary>
		protected override bool OnServiceNotification(object sender, PRIRONOR.DevicePackage.Kernel.UpdatedEventArgs e)
		{
			switch (e.Result.State)
			{
			case ActivityEventState.Error:
				// A device that reports it is not writable gets a one-column view with the
				// empty-history caption. Close is enabled and Save is not; historyIsEmpty is left
				// unchanged.
				if (e.Result.Error == DeviceErrorCode.DeviceIsNotWritable)
				{
					listView1.Columns.Clear();
					ColumnHeader ch = new ColumnHeader();
					ch.Text = "History Entry";
					ch.Width = 200;
					listView1.Columns.Add(ch);
					listView1.Items.Add(new ListViewItem(LanguageHelper.GetCaption("IDS_HISTORYEMPTY")));
					buttonSave.Enabled = false;
					buttonClose.Enabled = true;
				}
				else
				{
					return base.OnServiceNotification (sender, e);
				}
				break;
			case ActivityEventState.InProgress:
			case ActivityEventState.Finished:
				// The first progress or finish notification enables both buttons; later ones find
				// them already enabled.
				if (!buttonSave.Enabled)
				{
					buttonSave.Enabled = true;
				}
				if (!buttonClose.Enabled)
				{
					buttonClose.Enabled = true;
				}

				if (e.Result.State == ActivityEventState.Finished)
				{
					// In Admin mode the finishing notification's data is not read. It only checks
					// for an empty list, shows the placeholder if needed, and returns before
					// historyResult is replaced.
					if (mode == DeviceHistoryMode.Admin)
					{
						if (listView1.Items.Count < 1)
						{
							listView1.Columns.Clear();
							ColumnHeader ch = new ColumnHeader();
							ch.Text = "History Entry";
							ch.Width = 200;
							listView1.Columns.Add(ch);
							listView1.Items.Add(new ListViewItem(LanguageHelper.GetCaption("IDS_HISTORYEMPTY")));
							buttonSave.Enabled = false;
						}
						return true;
					}
					// Other modes size columns to their header text when the run finishes. The
					// finishing notification's data is then still processed below like any entry.
					listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
				}
				
				// The cast gives null when Data is missing or of another type; each case below
				// then adds no row.
				historyResult = e.Result.Data as HistoryResult;
				// Delayed until data exists because the calibration column set depends on
				// HasInclinationState of the first result.
				if (!headerFormatted)
				{
					FormatHeader();
				}

				switch (mode)
				{
				case DeviceHistoryMode.Calibration:
				case DeviceHistoryMode.ZeroPointAdjustment:
					CalibrationHistoryResult ch = historyResult as CalibrationHistoryResult;
					// Entries whose EntryIsValid is false are skipped and add no row.
					if ((ch != null) && (ch.EntryIsValid))
					{
						ListViewItem i = new ListViewItem();
						i.Text = ReportUtil.GetCalibrationMethodText(ch.Method);
						i.SubItems.Add(ReportUtil.GetCalibrationTriggerText(ch.Trigger));
						i.SubItems.Add(ch.DateTime.ToShortDateString() + " " + 
							ch.DateTime.ToShortTimeString());
						i.SubItems.Add(ch.Sensor1Temperature.ToString());
						i.SubItems.Add(ch.Sensor2Temperature.ToString());
						i.SubItems.Add(ch.ReferenceWeight.ToString());
						i.SubItems.Add(ch.DeviationFactor.ToString());
						i.SubItems.Add(ReportUtil.GetWeighModeText(ch.WeighMode));
						i.SubItems.Add(ReportUtil.GetWeighSpeedText(ch.WeighSpeed));
						i.SubItems.Add(ReportUtil.GetValueReleaseText(ch.ValueRelease));
						i.SubItems.Add(ReportUtil.GetAutoZeroModeText(ch.AutoZero));
						i.SubItems.Add(ch.RunningTimeSinceStartup.ToString());
						i.SubItems.Add(ch.JustificationID);
						if (ch.HasInclinationState)
						{
							i.SubItems.Add(ReportUtil.GetLevelStateText(ch.LevelState));
						}
						if (mode == DeviceHistoryMode.Calibration)
						{
							i.SubItems.Add(ch.ServiceTechnician);							
						}

						// Only the exact type CalibrationHistoryXpCommandResult, not a subclass,
						// replaces the method text in the first cell with its type text.
						if (ch.GetType() == typeof(CalibrationHistoryXpCommandResult))
						{
							i.Text = ReportUtil.GetCalibrationTypeText(
								((CalibrationHistoryXpCommandResult)ch).Type);
						}
						listView1.Items.Add(i);
						historyIsEmpty = false;
					}
					break;
				case DeviceHistoryMode.AdjustTogetherCombined:
				case DeviceHistoryMode.AdjustTogetherOffset:
				case DeviceHistoryMode.ZeroTogether:
					TempAdjustmentHistoryResult thr = historyResult as TempAdjustmentHistoryResult;
					if (thr != null)
					{
						// If building the row throws, the method returns false, but the finally
						// block runs first.
						try
						{
							ListViewItem it = new ListViewItem(
								new string[]{thr.Date.ToShortDateString(), thr.Time.ToShortTimeString(), 
												thr.Target1.ToString(), thr.Time1.ToString(), 
												thr.Target2.ToString(), thr.Time2.ToString(), 
												thr.MP1.ToString(), thr.MP2.ToString(), 
												thr.MP3.ToString(), thr.MP4.ToString(), 
												thr.Name});
							listView1.Items.Add(it);
							historyIsEmpty = false;
						}
						catch
						{
							return false;
						}
						finally
						{
							// Runs on success and on failure. On the finishing notification with
							// no rows, it widens the first column to 200, adds the empty-history
							// caption as the only row, and disables the list and Save. That row
							// makes the count 1, so the check after the switch adds no second one.
							if (e.Result.State == ActivityEventState.Finished && 
								listView1.Items.Count < 1)
							{
								listView1.Columns[0].Width = 200;
								listView1.Items.Add(new ListViewItem(
									LanguageHelper.GetCaption("IDS_HISTORYEMPTY")));
								listView1.Enabled = false;
								historyIsEmpty = true;
								buttonSave.Enabled = false;
							}
						}
					}
					break;
				case DeviceHistoryMode.Admin:
					AdminHistoryResult ahr = historyResult as AdminHistoryResult;

					if (ahr != null)
					{
						// Same pattern as the together modes: a throw returns false, and the
						// finally block handles an empty list when the run finishes.
						try
						{
							ListViewItem i = new ListViewItem(new string[]{ahr.Number.ToString(),
																		  ahr.DateTime.ToShortDateString() + " " + ahr.DateTime.ToShortTimeString(),
																		  ahr.UserName, 
																		  ahr.UserID,
																		  ahr.ItemChanged,
																		  ahr.ValueBeforeChange,
																		  ahr.ValueAfterChange});
							listView1.Items.Add(i);
							historyIsEmpty = false;
						}
						catch
						{
							return false;
						}
						finally
						{
							if (e.Result.State == ActivityEventState.Finished)
							{
								if (listView1.Items.Count < 1)
								{
									listView1.Columns[0].Width = 200;
									listView1.Items.Add(new ListViewItem(
										LanguageHelper.GetCaption("IDS_HISTORYEMPTY")));
									listView1.Enabled = false;
									historyIsEmpty = true;
									buttonSave.Enabled = false;
								}
							}
						}
					}
					break;
				case DeviceHistoryMode.Software:
				case DeviceHistoryMode.Hardware:
					SoftwareHistoryResult shr = historyResult as SoftwareHistoryResult;
					if ((shr != null) && (shr.EntryIsValid))
					{
						try
						{
							ListViewItem i = new ListViewItem(new string[]{shr.Designation, 
																		  shr.SoftwareProofNumber,
																		  shr.Version,
																		  shr.DateTime.Ticks == 0 ? "? ?" :
																		  shr.DateTime.ToShortDateString() + " " + 
																		  shr.DateTime.ToShortTimeString(), 
																		  shr.ImplementedThrough});
							listView1.Items.Add(i);
							historyIsEmpty = false;
						}
						catch
						{
							return false;
						}
						finally
						{
							if (e.Result.State == ActivityEventState.Finished)
							{
								if (listView1.Items.Count < 1)
								{
									listView1.Columns[0].Width = 200;
									listView1.Items.Add(new ListViewItem(
										LanguageHelper.GetCaption("IDS_HISTORYEMPTY")));
									listView1.Enabled = false;
									historyIsEmpty = true;
									buttonSave.Enabled = false;
								}
							}
						}
					}

					break;
				case DeviceHistoryMode.Service:
					ServiceHistoryResult serviceEntry = historyResult as ServiceHistoryResult;
					// Service dates use the fixed yyyy-MM-dd format, not the culture's short date
					// used in the other modes.
					string strDateFormat = "yyyy-MM-dd";
					
					if (serviceEntry != null)
					{
						try
						{
							// A row is added only while the list has fewer rows than AllEntries
							// holds. For example, with 3 entries in AllEntries, a fourth
							// notification adds nothing.
							if (listView1.Items.Count < serviceEntry.AllEntries.Count)
							{
								ListViewItem i = new ListViewItem(new string[]{serviceEntry.ServiceDate.ToString(strDateFormat), 
																				  serviceEntry.NextServiceDate.ToString(strDateFormat),
																				  serviceEntry.TechnicianName});
								listView1.Items.Add(i);
							}
							// Set whenever a service result arrives, even if the count check above
							// added no row.
							historyIsEmpty = false;
						}
						catch
						{
							return false;
						}
						finally
						{
							if (e.Result.State == ActivityEventState.Finished)
							{
								if (listView1.Items.Count < 1)
								{
									listView1.Columns[0].Width = 200;
									listView1.Items.Add(new ListViewItem(
										LanguageHelper.GetCaption("IDS_HISTORYEMPTY")));
									listView1.Enabled = false;
									historyIsEmpty = true;
									buttonSave.Enabled = false;
								}
							}
						}
					}
					break;

				default:
					break;
				}
				// Covers finishing runs that the branches above do not handle: Calibration and
				// ZeroPointAdjustment, which have no such check, and any mode whose result was
				// null, so its finally block never ran.
				if ((e.Result.State == ActivityEventState.Finished) && 
					(listView1.Items.Count < 1))
				{
					listView1.Columns[0].Width = 200;
					listView1.Items.Add(new ListViewItem(
						LanguageHelper.GetCaption("IDS_HISTORYEMPTY")));
					listView1.Enabled = false;
					historyIsEmpty = true;
					buttonSave.Enabled = false;
				}
				break;
			default:
				break;
			}
			return true;
		}

		/// <summary>
		/// Initialize is driven by the Load event rather than by the constructor.
		/// </summary>
		private void DeviceHistory_Load(object sender, System.EventArgs e)
		{
			Initialize();
		}

		/// <summary>
		/// Asks only when at least one entry was listed. Yes stores historyResult in the service
		/// report and then closes. No closes without storing. Any other answer sets CanClose to
		/// false and returns without calling base.Close.
		/// </summary>
		public override void Close(ModuleCloseMethod method)
		{
			if (!historyIsEmpty)
			{
				DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(
					ParentForm, 
					LanguageHelper.GetCaption("IDS_APPENDOUTPUTHISTORY"), 
					LanguageHelper.LarsII, MessageBoxButtons.YesNoCancel, 
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if ((result == DialogResult.Yes) || 
					(result == DialogResult.No))
				{
					if (result == DialogResult.Yes)
					{
						// The three together modes share one DataID. The item is marked Full and
						// carries the last result received, not the rows shown in the list.
						DataItem item = new DataItem();
						switch (mode)
						{
						case DeviceHistoryMode.Calibration:
							item.ID = DataID.CalibrationHistory;
							break;
						case DeviceHistoryMode.ZeroPointAdjustment:
							item.ID = DataID.EXTCalHistUser;
							break;
						case DeviceHistoryMode.Software:
							item.ID = DataID.EXTFirmwareHistory;
							break;
						case DeviceHistoryMode.Hardware:
							item.ID = DataID.EXTFirmwareHistoryBridge;
							break;
						case DeviceHistoryMode.Admin:
							item.ID = DataID.EXTAdminHistory;
							break;
						case DeviceHistoryMode.Service:
							item.ID = DataID.EXTCalHistService;
							break;
						case DeviceHistoryMode.ZeroTogether:
						case DeviceHistoryMode.AdjustTogetherOffset:
						case DeviceHistoryMode.AdjustTogetherCombined:
							item.ID = DataID.EXTHistoryResult;
							break;
						}
						item.Status = DataItemState.Full;
						item.Data = historyResult;
						ServiceReport.Instance.Update(item);
					}
				}
				else
				{
					this.CanClose = false;
					return;
				}
			}
			base.Close(method);
		}

		/// <summary>
		/// The Close button closes with ModuleCloseMethod.Ok, which goes through the report
		/// question in Close.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close(ModuleCloseMethod.Ok);
		}

		/// <summary>
		/// Builds tab-separated text: a line of header texts, then a line for each row with each
		/// cell's text. Each row is preceded by a line break and the header line already ends with
		/// one. Example: headers A and B with one row x, y give "A\tB\r\n\r\nx\ty".
		/// </summary>
		private string GetAllEntriesAsString()
		{
			string result = string.Empty;
			foreach (ColumnHeader header in listView1.Columns)
			{
				result += header.Text;
				result += "\t";
			}
			if (result.Length > 0)
			{
				// Removes the tab appended after the last header.
				result = result.Substring(0, result.LastIndexOf('\t'));
			}
			result += "\r\n";
			foreach (ListViewItem item in listView1.Items)
			{
				string line = string.Empty;
				foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
				{
					if (line.Length > 0)
					{
						line += "\t";
					}
					line += subItem.Text;
				}
				if (result.Length > 0)
				{
					result += "\r\n";
				}
				result += line;
			}
			return result;
		}

		/// <summary>
		/// Replaces the clipboard content with the list text. Clear runs only when there is text to
		/// set.
		/// </summary>
		public override void ApplyCopyToActiveControl()
		{
			string clipBoardEntries = GetAllEntriesAsString();
			if (clipBoardEntries.Length > 0)
			{
				Clipboard.Clear();
				Clipboard.SetText(clipBoardEntries);
			}
		}

		/// <summary>
		/// Offers a .txt file in Data\History under the application data root. The file receives
		/// the same text as the clipboard copy and replaces any existing file. An exception while
		/// writing is shown in a message box and not rethrown.
		/// </summary>
		private void ButtonSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.InitialDirectory = System.IO.Path.Combine(LarsApplication.DataFolderRoot, "Data", "History");
			dlg.Filter = "History file (*.txt)|*.txt|All files (*.*)|*.*" ;
			dlg.FilterIndex = 0;
			dlg.FileName = string.Empty;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dlg.FileName))
					{
						string clipBoardEntries = GetAllEntriesAsString();
						sw.Write(clipBoardEntries);
						sw.Flush();
					}
				}
				catch(Exception exeption)
				{
					DevExpress.XtraEditors.XtraMessageBox.Show(
						ParentForm,
						exeption.Message,
						LanguageHelper.LarsII);
				}
			}		
		}

		#region Nested Componentfactory code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: Save and Close sit in a panel docked at the bottom, the list fills the
		/// rest, and Load is wired to DeviceHistory_Load here.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelCommands = new DevExpress.XtraEditors.PanelControl();
			this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
			this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
			this.listView1 = new System.Windows.Forms.ListView();
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).BeginInit();
			this.panelCommands.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelCommands
			// 
			this.panelCommands.Appearance.BackColor = System.Drawing.Color.SteelBlue;
			this.panelCommands.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
			this.panelCommands.Appearance.Options.UseBackColor = true;
			this.panelCommands.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCommands.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCommands.Controls.Add(this.buttonSave);
			this.panelCommands.Controls.Add(this.buttonClose);
			this.panelCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelCommands.Location = new System.Drawing.Point(0, 262);
			this.panelCommands.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCommands.LookAndFeel.UseWindowsXPTheme = true;
			this.panelCommands.Name = "panelCommands";
			this.panelCommands.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
			this.panelCommands.Size = new System.Drawing.Size(520, 59);
			this.panelCommands.TabIndex = 15;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Image = LARSII.Properties.Resources.Save_16x16;
			this.buttonSave.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonSave.Location = new System.Drawing.Point(351, 6);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 48);
			this.buttonSave.TabIndex = 8;
			this.buttonSave.Text = "Save...";
			this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Image = LARSII.Properties.Resources.Failed_16x16;
			this.buttonClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.buttonClose.Location = new System.Drawing.Point(434, 6);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 48);
			this.buttonClose.TabIndex = 7;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// listView1
			// 
			this.listView1.Dock = DockStyle.Fill;
			this.listView1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(520, 262);
			this.listView1.TabIndex = 51;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.UseCompatibleStateImageBehavior = false;
			// 
			// DeviceHistory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.panelCommands);
			this.Name = "DeviceHistory";
			this.Size = new System.Drawing.Size(520, 321);
			this.Load += new System.EventHandler(this.DeviceHistory_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelCommands)).EndInit();
			this.panelCommands.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
