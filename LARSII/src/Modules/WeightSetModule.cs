/*
 * Edits the weight sets kept in an XML file under the application's data folder: the upper grid
 * lists the sets, and the lower grid lists the weights of the chosen set. Both grids are bound to
 * bindWeightSets, and their columns are torn down and rebuilt on every refresh, so clicks and
 * selection changes re-bind the lower grid to the chosen set's Weights. Every edit path (list
 * change events, cell handlers, the date overlay, the add and delete actions) sets listIsModified
 * and enables Save. Only a successful save clears that flag again. Save first runs IsOkToSave over
 * all sets, and closing with unsaved changes asks for confirmation first.
 */
namespace LARSII.Modules {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;

	using PRIRONOR.DevicePackage;
	using PRIRONOR.DevicePackage.DataTypes;
	using PRIRONOR.Lars.Core;
	using LARSII.Language;

	/// <summary>
	/// Description of WeightSetModule.
	/// </summary>
	public partial class WeightSetModule : LarsModuleBase {
		#region Field Variables
		/// <summary>
		/// Fixed location that is read at construction and overwritten on save.
		/// </summary>
		private static readonly string FILENAME = Path.Combine(LarsApplication.DataFolderRoot, "Data", "WeightSet.xml");
		private const string XMLROOTATTRIB = "LarsWeights";

		/// <summary>
		/// Backing list for the upper grid and the list that is saved and validated;
		/// LoadAllWeightSets replaces the whole object, so handlers attached to an earlier instance
		/// no longer apply.
		/// </summary>
		private BindingList<TestWeightSet> bindWeightSets = new BindingList<TestWeightSet>();
		/// <summary>
		/// Row of the set that the add-weight button works on; -1 means no set is selected, and it
		/// is reset to -1 after a set is deleted.
		/// </summary>
		private int selectedWeightSetIndex = -1;
		private int lastindex;
		/// <summary>
		/// Drives both the Save button's enabled state and the confirmation prompt in Close.
		/// </summary>
		private bool listIsModified;
		/// <summary>
		/// Date picker laid over date cells of the upper grid while they are edited; it is added as
		/// a child of that grid in the Load handler.
		/// </summary>
		private DateEdit dateEditor = new DateEdit();
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the WeightSetModule class.
		/// </summary>
		public WeightSetModule() {
			InitializeComponent();
			this.CancelButton = this.buttonExit;
			// Loading happens before any ListChanged subscription, so filling the grids from the
			// file does not count as a modification.
			this.OpenWeightSet();
			listIsModified = false;
			this.buttonSaveToXml.Enabled = false;
			// Subscriptions must follow OpenWeightSet because loading replaces bindWeightSets; the
			// same handler also watches each set's Weights so that editing a single weight marks
			// the list as modified.
			this.bindWeightSets.ListChanged += new ListChangedEventHandler(BindWeightSets_ListChanged);
			if (this.bindWeightSets.Count > 0) {
				for (int i = 0; i < this.bindWeightSets.Count; i++) {
					this.bindWeightSets[i].Weights.ListChanged += new ListChangedEventHandler(BindWeightSets_ListChanged);
				}
			}
			this.dateEditor.Visible = false;

		} // end of constructor
		#endregion

		#region Public Methods
		public override bool Initialize() {
			return base.Initialize();
		}

		/// <summary>
		/// Closes this module, may check that everything is OK first.
		/// </summary>
		/// <param name="method">How the module is being closed.</param>
		public override void Close(ModuleCloseMethod method) {
			// With unsaved changes, answering No returns early, so the module stays open and the
			// date handler stays attached.
			if (this.listIsModified) {
				if (XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_WS_CLOSEWITHOUTSAVING"), LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					base.Close(method);
				}
				else {
					return;
				}
			}
			else {
				base.Close(method);
			}
			// Reached on every path that closes the module, and it undoes the subscription made in
			// WeightSetModule_Load.
			this.dateEditor.EditValueChanged -= new EventHandler(DateEditor_EditValueChanged);
		}
		#endregion

		#region SaveLoad WeightSetsToXml
		public bool SaveAllWeightSets(string fullPath) {
			try {
				// Copies the bound sets into a plain list for the save call; any exception from
				// the save reaches the caller unchanged.
				List<TestWeightSet> l = new List<TestWeightSet>(bindWeightSets);
				return TestWeight.SaveAllWeightSets(l, fullPath);
			}
			catch {
				throw;
			}
		}

		public bool LoadAllWeightSets(string sourceFile) {
			try {
				// The new list replaces the bound one, so callers must re-bind the grids
				// afterwards; the result is false only when reading throws.
				bindWeightSets = new BindingList<TestWeightSet>(TestWeight.ReadWeightSets(sourceFile));
				return bindWeightSets != null;
			}
			catch {
				return false;
			}
		}
		#endregion

		// Initialize DateEdit when it's value changed.
		private void DateEditor_EditValueChanged(object sender, EventArgs e) {
			// A cleared picker empties the cell and returns without hiding the picker.
			if (dateEditor.EditValue == null) {
				dgvWeightSet.CurrentCell.Value = string.Empty;
				return;
			}
			// An empty cell compares as the default DateTime, so any picked date counts as a
			// change.
			DateTime oldDate = new DateTime();
			DateTime newDate;
			if (dgvWeightSet.CurrentCell.Value.ToString().Length > 0)
				oldDate = DateTime.Parse(dgvWeightSet.CurrentCell.Value.ToString());
			newDate = (DateTime)dateEditor.EditValue;
			if (oldDate != newDate) {
				listIsModified = true;
				buttonSaveToXml.Enabled = true;
				// The value is written only when the date differs, so reopening the picker on an
				// unchanged date leaves the list unmodified.
				dgvWeightSet.CurrentCell.Value = dateEditor.DateTime;
			}
			dateEditor.Visible = false;
		}

		#region Button Events
		/// <summary>
		/// Shared by the set list and every set's Weights list, so adding, removing or changing
		/// items on either level enables Save.
		/// </summary>
		private void BindWeightSets_ListChanged(object sender, ListChangedEventArgs e) {
			listIsModified = true;
			this.buttonSaveToXml.Enabled = true;
		}

		/// <summary>
		/// When the user presses the Cancel button, trigger a close.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void ButtonCancel_Click(object sender, EventArgs e) {
			this.Close(ModuleCloseMethod.Cancel);
		}

		/// <summary>
		/// Save
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonSaveToXml_Click(object sender, EventArgs e) {
			// Save does nothing while there are no changes; validation stops at the first problem
			// it reports.
			if (this.listIsModified) {
				if (this.IsOkToSave()) {
					this.Save();
				}
			}
		}
		#endregion

		/// <summary>
		/// Validates in two passes and stops at the first failure. The first pass checks the
		/// required text fields of each set in turn, moving the cursor to the failing cell; cell
		/// indexes 1 to 5 follow the column order built in PrepareWeightSetGrid. The second pass
		/// rejects sets that have no weights, or that have two weights with the same nominal mass
		/// and the same order number.
		/// </summary>
		private bool IsOkToSave() {
			// check there are no empty values
			for (int i = 0; i < this.bindWeightSets.Count; i++) {
				if (string.IsNullOrEmpty(this.bindWeightSets[i].WeightSetNumber)) {
					// The caption is formatted with a 1-based row number, so the first row is
					// reported as 1.
					XtraMessageBox.Show(this.ParentForm, string.Format(LanguageHelper.GetCaption("ID_WS_ENTERWEIGHTSETNUMBER"), i + 1), LanguageHelper.LarsII, MessageBoxButtons.OK);
					this.dgvWeightSet.CurrentCell = this.dgvWeightSet.Rows[i].Cells[1];
					this.dgvWeightSet.BeginEdit(false);
					return false;
				}

				if (string.IsNullOrEmpty(this.bindWeightSets[i].CertificateNumber)) {
					XtraMessageBox.Show(this.ParentForm, string.Format(LanguageHelper.GetCaption("ID_WS_ENTERCERTIFICATENUMBER"), i + 1), LanguageHelper.LarsII, MessageBoxButtons.OK);
					this.dgvWeightSet.CurrentCell = this.dgvWeightSet.Rows[i].Cells[2];
					this.dgvWeightSet.BeginEdit(false);
					return false;
				}

				if (string.IsNullOrEmpty(this.bindWeightSets[i].WeightSetType)) {
					XtraMessageBox.Show(this.ParentForm, string.Format(LanguageHelper.GetCaption("ID_WS_ENTERWEIGHTSETTYPE"), i + 1), LanguageHelper.LarsII, MessageBoxButtons.OK);
					this.dgvWeightSet.CurrentCell = this.dgvWeightSet.Rows[i].Cells[3];
					this.dgvWeightSet.BeginEdit(false);
					return false;
				}

				if (string.IsNullOrEmpty(this.bindWeightSets[i].DateOfIssue.ToString())) {
					XtraMessageBox.Show(this.ParentForm, string.Format(LanguageHelper.GetCaption("ID_WS_ENTERDATEOFISSUE"), i + 1), LanguageHelper.LarsII, MessageBoxButtons.OK);
					this.dgvWeightSet.CurrentCell = this.dgvWeightSet.Rows[i].Cells[4];
					this.dgvWeightSet.BeginEdit(false);
					return false;
				}

				if (string.IsNullOrEmpty(this.bindWeightSets[i].CalibrationDueDate.ToString())) {
					XtraMessageBox.Show(this.ParentForm, string.Format(LanguageHelper.GetCaption("ID_WS_ENTERCALIBRATIONDUEDATE"), i + 1), LanguageHelper.LarsII, MessageBoxButtons.OK);
					this.dgvWeightSet.CurrentCell = this.dgvWeightSet.Rows[i].Cells[5];
					this.dgvWeightSet.BeginEdit(false);
					return false;
				}
			}

			// check that there aren't two of the same orders per weightset
			for (int i = 0; i < this.bindWeightSets.Count; i++) {
				List<TestWeightItem> orderedPermanentList = null;

				// Create permanent result list that sets everything to a conventional value of "0" if the value is empty ("").
				BindingList<TestWeightItem> originalList = bindWeightSets[i].Weights;
				// Works on copies so that the unit conversions below never change the bound items
				// shown in the grid.
				List<TestWeightItem> localResults = new List<TestWeightItem>();
				if (originalList.Count < 1) {
					string msg = string.Format(LanguageHelper.GetCaption("ID_WS_CORRECTDETAILS") + "\r\n\r\nWeight Set No.: {0}\r\n" + LanguageHelper.GetCaption("ID_WS_NOTESTWEIGHTSFOUND"), this.bindWeightSets[i].WeightSetNumber);
					XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				foreach (TestWeightItem testWeightItem in originalList) {
					TestWeightItem twTemp = new TestWeightItem();
					twTemp.Conventional = testWeightItem.Conventional;
					twTemp.Nominal = testWeightItem.Nominal;
					twTemp.Order = testWeightItem.Order;
					twTemp.Unit = testWeightItem.Unit;
					localResults.Add(twTemp);
				}
				Weight weight;
				Weight convWeight;
				for (int m = 0; m < localResults.Count; m++) {
					// nominal value
					weight = Weight.Parse(localResults[m].Nominal);
					weight.Precision = 6;
					weight.ChangeToUnit(Unit.Gram);
					weight.Precision = 6;
					localResults[m].Nominal = weight.Value.ToString();

					// conventional value
					if (string.IsNullOrEmpty(localResults[m].Conventional)) {
						// An empty conventional value is treated as 0 so that parsing it together
						// with the unit does not fail.
						localResults[m].Conventional = "0";
					}
					convWeight = Weight.Parse(localResults[m].Conventional + " " + localResults[m].Unit);
					convWeight.Precision = 6;
					convWeight.ChangeToUnit(Unit.Gram);
					convWeight.Precision = 6;
					localResults[m].Conventional = convWeight.ToString();
				}

				// Sorting by gram value and then by order places duplicates next to each other, so
				// comparing neighbours is enough to find them.
				orderedPermanentList = localResults.OrderBy(TestWeightItem => Convert.ToDouble(TestWeightItem.Nominal)).ThenBy(TestWeightItem => Convert.ToInt32(TestWeightItem.Order)).ToList();

				for (int n = 0; n < orderedPermanentList.Count - 1; n++) {
					if (orderedPermanentList[n].Nominal == orderedPermanentList[n + 1].Nominal && orderedPermanentList[n].Order == orderedPermanentList[n + 1].Order) {
						// The nominal is converted from grams back to the item's own unit so that
						// the message shows the mass in the unit the user entered.
						Weight validateWeight = Weight.Parse(orderedPermanentList[n].Nominal + " g");
						validateWeight.ChangeToUnit(Unit.Parse(orderedPermanentList[n].Unit));
						string msg = string.Format(LanguageHelper.GetCaption("ID_WS_CORRECTDETAILS") + "\r\n\r\nWeight Set No.: {0}\r\n" + LanguageHelper.GetCaption("ID_WS_SAMEORDERNUMBER"), this.bindWeightSets[i].WeightSetNumber, validateWeight.ToString(), orderedPermanentList[n].Order);
						XtraMessageBox.Show(this, msg, LanguageHelper.LarsII, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

				}
			}
			return true;
		}

		/// <summary>
		/// An existing file is overwritten only after the user confirms; answering No leaves the
		/// changes unsaved and the flag still set.
		/// </summary>
		private void Save() {
			bool save = false;
			if (File.Exists(WeightSetModule.FILENAME)) { // ask confirmation
				if (XtraMessageBox.Show(ParentForm, LanguageHelper.GetCaption("ID_WS_CONFIRMSAVEOVERWRITE"), LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					save = true;
				}
				else {
					return;
				}
			}
			else { // file doesn't exist
				save = true;
			}
			if (save) {
				if (SaveAllWeightSets(FILENAME)) {
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_WS_SAVESUCCESS"), LanguageHelper.LarsII, MessageBoxButtons.OK);
					// Only a successful save clears the flag and disables Save; after an error
					// both stay as they were so the user can retry.
					this.listIsModified = false;
					this.buttonSaveToXml.Enabled = false;
					return;
				}

				// Save error
				XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_WS_ERRORONSAVINGWEIGHTSET"), LanguageHelper.LarsII, MessageBoxButtons.OK);
				return;
			}
		}

		/// <summary>
		/// Add a Weight set
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Events</param>
		private void SimpleButtonAddWeightSet_Click(object sender, EventArgs e) {
			// When the limit of 10 sets is reached, nothing is added, yet the code below still
			// selects the last existing row and opens it for editing.
			this.AddNewWeightSet();
			this.RefreshWeightSet();
			// The index of the last row equals Count - 1, which after a successful add is the new
			// set.
			this.selectedWeightSetIndex = this.dgvWeightSet.Rows[this.dgvWeightSet.Rows.Count - 1].Index;
			this.dgvWeightSet.Rows[this.selectedWeightSetIndex].Selected = true;

			this.dgvWeightSet.CurrentCell = this.dgvWeightSet.Rows[this.dgvWeightSet.Rows.Count - 1].Cells[1];
			this.dgvWeightSet.BeginEdit(false);

			this.dgvWeightSetDetails.DataSource = null;
			while (this.dgvWeightSetDetails.Columns.Count > 0) {
				this.dgvWeightSetDetails.Columns.RemoveAt(0);
			}
			// The OIML nominal list is used because new sets start with class E2.
			this.PrepareWeightSetDetailsGrid(WeightType.OIML);

			// Bind
			this.dgvWeightSetDetails.DataSource = this.bindWeightSets[this.selectedWeightSetIndex].Weights;
			this.InsertFirstColumn(ref this.dgvWeightSetDetails);
		}

		/// <summary>
		/// Add a Weight
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Events</param>
		private void SimpleButtonAddWeight_Click(object sender, EventArgs e) {
			// Needs a set chosen by a click in the upper grid; the index is -1 right after a
			// delete.
			if (this.selectedWeightSetIndex < 0) {
				MessageBox.Show(LanguageHelper.GetCaption("ID_WS_SELECTWEIGHTSET"));
				return;
			}
			this.AddWeightToCurrentSet(this.selectedWeightSetIndex);
			this.RefreshWeightSetDetails(this.selectedWeightSetIndex);
		}

		private void OpenWeightSet() {
			// Without a file, the list stays empty and both grids stay without columns.
			if (!File.Exists(FILENAME)) {
				return;
			}
			if (LoadAllWeightSets(FILENAME)) {
				RefreshWeightSet();
				// Index 0 on an empty list hits the range check in RefreshWeightSetDetails, which
				// leaves the details grid empty.
				RefreshWeightSetDetails(0);
			}
			else {
				MessageBox.Show(LanguageHelper.GetCaption("ID_WS_ERRORONREADINGWEIGHTSET") + FILENAME);
			}
		}

		private void RefreshWeightSet() {
			if (this.bindWeightSets == null) {
				return;
			}

			// The data source is detached before the columns are removed, and every column,
			// including the delete button column, is rebuilt afterwards, so repeated refreshes
			// never duplicate columns; with no sets the grid is left with no columns at all.
			this.dgvWeightSet.DataSource = null;
			while (this.dgvWeightSet.Columns.Count > 0) {
				this.dgvWeightSet.Columns.RemoveAt(0);
			}
			if (this.bindWeightSets.Count > 0) {
				this.PrepareWeightSetGrid();
				this.dgvWeightSet.DataSource = this.bindWeightSets;
				this.InsertFirstColumn(ref this.dgvWeightSet);
			}
		}

		private void RefreshWeightSetDetails(int index) {
			if (this.bindWeightSets == null) {
				return;
			}

			this.dgvWeightSetDetails.DataSource = null;
			while (this.dgvWeightSetDetails.Columns.Count > 0) {
				this.dgvWeightSetDetails.Columns.RemoveAt(0);
			}
			// An index past the end, as happens right after the last row has been deleted, leaves
			// the details grid empty.
			if (index >= this.bindWeightSets.Count) {
				this.dgvWeightSetDetails.DataSource = null;
				return;
			}
			// Any class beginning with "ASTM" switches the Nominal combo to the ASTM list, which
			// also offers the 3-series values.
			bool isAstm = this.bindWeightSets[index].Class.StartsWith("ASTM");
			WeightType wtType = isAstm ? WeightType.ASTM : WeightType.OIML;
			this.PrepareWeightSetDetailsGrid(wtType);
			this.dgvWeightSetDetails.DataSource = this.bindWeightSets[index].Weights;
			this.InsertFirstColumn(ref this.dgvWeightSetDetails);
		}

		private void PrepareWeightSetGrid() {
			#region WeightSetgrid
			this.dgvWeightSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvWeightSet.ColumnHeadersHeight = 30;
			// Turning off auto-generation keeps only the columns below, in this order, and the
			// cell indexes used in IsOkToSave depend on that order.
			this.dgvWeightSet.AutoGenerateColumns = false;
			// columnClass
			DataGridViewComboBoxColumn columnClass = new DataGridViewComboBoxColumn();
			columnClass.Name = "columnClass";
			columnClass.DataPropertyName = "Class";
			// A combo cell whose bound value is not in this list raises the grid's DataError
			// event.
			columnClass.Items.AddRange(new object[] { "E2", "F1", "F2", "ASTM 0", "ASTM 1", "ASTM 2", "ASTM 3", "ASTM 4", "ASTM 5", "ASTM 6" });
			columnClass.HeaderText = "Accuracy Class";
			columnClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			columnClass.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			columnClass.Width = 100;
			// WeightSetNumber
			DataGridViewTextBoxColumn columnWeightSetNumber = new DataGridViewTextBoxColumn();
			columnWeightSetNumber.DataPropertyName = "WeightSetNumber";
			columnWeightSetNumber.HeaderText = "Weight Set No.";

			// CertificateNumber
			DataGridViewTextBoxColumn columnCertificateNumber = new DataGridViewTextBoxColumn();
			columnCertificateNumber.DataPropertyName = "CertificateNumber";
			columnCertificateNumber.HeaderText = "Certificate Number";

			// WeightSetType      
			DataGridViewComboBoxColumn columnWeightSetType = new DataGridViewComboBoxColumn();
			columnWeightSetType.Name = "columnWeightSetType";
			columnWeightSetType.DataPropertyName = "WeightSetType";
			columnWeightSetType.Items.AddRange(new object[] { "Metric", "Avoirdupois" });
			columnWeightSetType.HeaderText = "Type";
			columnWeightSetType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			columnWeightSetType.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			columnWeightSetType.Width = 100; // just a random number

			// DateOfIssue
			DataGridViewTextBoxColumn columnDateOfIssue = new DataGridViewTextBoxColumn();
			columnDateOfIssue.Name = "columnDateOfIssue";
			columnDateOfIssue.DataPropertyName = "DateOfIssue";
			columnDateOfIssue.HeaderText = "Date of Issue";
			columnDateOfIssue.DefaultCellStyle.Format = "yyyy-MM-dd";

			// CalibrationDueDate
			DataGridViewTextBoxColumn columnCalibrationDueDate = new DataGridViewTextBoxColumn();
			columnCalibrationDueDate.Name = "columnCalibrationDueDate";
			columnCalibrationDueDate.DataPropertyName = "CalibrationDueDate";
			columnCalibrationDueDate.HeaderText = "Calibration Due Date";
			columnCalibrationDueDate.DefaultCellStyle.Format = "yyyy-MM-dd";

			// CalibrationLab
			DataGridViewTextBoxColumn columnCalibrationLab = new DataGridViewTextBoxColumn();
			columnCalibrationLab.DataPropertyName = "CalibrationLab";
			columnCalibrationLab.HeaderText = "Calibration Lab";

			this.dgvWeightSet.Columns.Add(columnClass);
			this.dgvWeightSet.Columns.Add(columnWeightSetNumber);
			this.dgvWeightSet.Columns.Add(columnCertificateNumber);
			this.dgvWeightSet.Columns.Add(columnWeightSetType);
			this.dgvWeightSet.Columns.Add(columnDateOfIssue);
			this.dgvWeightSet.Columns.Add(columnCalibrationDueDate);
			this.dgvWeightSet.Columns.Add(columnCalibrationLab);
			#endregion
		}

		private void PrepareWeightSetDetailsGrid(WeightType type) {
			#region WSDgrid
			this.dgvWeightSetDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dgvWeightSetDetails.ColumnHeadersHeight = 30;
			// As in the upper grid, only these four columns are created, followed by the delete
			// column that InsertFirstColumn adds.
			this.dgvWeightSetDetails.AutoGenerateColumns = false;
			// Order
			DataGridViewTextBoxColumn columnWSDOrder = new DataGridViewTextBoxColumn();
			columnWSDOrder.Name = "columnOrder";
			columnWSDOrder.DataPropertyName = "Order";
			columnWSDOrder.HeaderText = "Order";
			columnWSDOrder.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			columnWSDOrder.Width = 60;
			// columnWSDWeight
			DataGridViewComboBoxColumn columnWSDWeight = new DataGridViewComboBoxColumn();
			columnWSDWeight.Name = "columnNominal";
			//Nominal
			if (type == WeightType.OIML) {
				columnWSDWeight.Items.AddRange(new object[] { "1 mg", "2 mg", "5 mg", "10 mg", "20 mg", "50 mg", "100 mg", "200 mg", "500 mg", "1 g", "2 g", "5 g", "10 g", "20 g", "50 g", "100 g", "200 g", "500 g", "1 kg", "2 kg", "5 kg", "10 kg", "20 kg", "50 kg", "100 kg", "200 kg", "500 kg" });
			}
			else {
				columnWSDWeight.Items.AddRange(new object[] { "1 mg", "2 mg", "3 mg", "5 mg", "10 mg", "20 mg", "30 mg", "50 mg", "100 mg", "200 mg", "300 mg", "500 mg", "1 g", "2 g", "3 g", "5 g", "10 g", "20 g", "30 g", "50 g", "100 g", "200 g", "300 g", "500 g", "1 kg", "2 kg", "3 kg", "5 kg", "10 kg", "20 kg", "30 kg", "50 kg", "100 kg", "200 kg", "300 kg", "500 kg" });
			}
			columnWSDWeight.DataPropertyName = "Nominal";
			columnWSDWeight.HeaderText = "Nominal";
			columnWSDWeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			DataGridViewTextBoxColumn columnWSDConvetional = new DataGridViewTextBoxColumn();
			columnWSDConvetional.Name = "columnConventional";
			columnWSDConvetional.DataPropertyName = "Conventional";
			columnWSDConvetional.HeaderText = "Conventional";
			DataGridViewTextBoxColumn columnWSDUnit = new DataGridViewTextBoxColumn();
			columnWSDUnit.Name = "columnConventionalUnit";
			columnWSDUnit.DataPropertyName = "Unit";
			columnWSDUnit.HeaderText = "Unit";
			columnWSDUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			columnWSDUnit.Width = 50;
			// Read-only because the unit is set by SelectedIndexChangedHandler whenever a nominal
			// value is picked.
			columnWSDUnit.ReadOnly = true;



			this.dgvWeightSetDetails.Columns.Add(columnWSDOrder);
			this.dgvWeightSetDetails.Columns.Add(columnWSDWeight);
			this.dgvWeightSetDetails.Columns.Add(columnWSDConvetional);
			this.dgvWeightSetDetails.Columns.Add(columnWSDUnit);

			#endregion
		}

		/// <summary>
		/// Adds the delete button column to a grid.
		/// </summary>
		/// <param name="dataGridView"></param>
		private void InsertFirstColumn(ref DataGridView dataGridView) {
			// The column is appended after the bound columns, and both grids find it through the
			// name "buttonColumnDelete".
			DataGridViewButtonColumn deleteColumn = new DataGridViewButtonColumn();
			deleteColumn.Name = "buttonColumnDelete";
			deleteColumn.HeaderText = "Delete";
			deleteColumn.FlatStyle = FlatStyle.Flat;
			deleteColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			deleteColumn.Width = 45;
			deleteColumn.Text = "×";
			deleteColumn.UseColumnTextForButtonValue = true;
			deleteColumn.DefaultCellStyle.ForeColor = Color.Red;

			dataGridView.Columns.Add(deleteColumn);
		}

		private void DgvWeightSetDetails_CellClick(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex < 0)
				return;

			DataGridViewRow currentRow = this.dgvWeightSetDetails.Rows[e.RowIndex];
			currentRow.Selected = true;

			if (e.ColumnIndex == this.dgvWeightSetDetails.Columns["buttonColumnDelete"].Index) {
				if (XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_WS_CONFIRMDELETETESTWEIGHT"), LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					// Removing the grid row also removes the item from the bound Weights list,
					// which raises ListChanged as well.
					this.dgvWeightSetDetails.Rows.RemoveAt(e.RowIndex);
					listIsModified = true;
					this.buttonSaveToXml.Enabled = true;
				}
			}
		}

		private void DgvWeightSet_CellClick(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex < 0)
				return;

			if (e.ColumnIndex == this.dgvWeightSet.Columns["buttonColumnDelete"].Index) {
				if (XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_WS_CONFIRMDELETEWEIGHTSET"), LanguageHelper.LarsII, MessageBoxButtons.YesNo) == DialogResult.Yes) {
					// revert the event
					this.bindWeightSets[e.RowIndex].Weights.ListChanged -= new ListChangedEventHandler(BindWeightSets_ListChanged);
					this.dgvWeightSet.Rows.RemoveAt(e.RowIndex);
					listIsModified = true;
					this.buttonSaveToXml.Enabled = true;
					selectedWeightSetIndex = -1;
				}
			}

			// Date cells get the overlay picker placed over the cell's displayed rectangle; a
			// click on any other cell hides the picker.
			if (e.ColumnIndex == dgvWeightSet.Columns["columnDateOfIssue"].Index || e.ColumnIndex == dgvWeightSet.Columns["columnCalibrationDueDate"].Index) {
				Rectangle cellRectangle = dgvWeightSet.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
				if (dgvWeightSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length > 0)
					dateEditor.EditValue = DateTime.Parse(dgvWeightSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
				else
					dateEditor.EditValue = DateTime.Now;
				dateEditor.Location = cellRectangle.Location;
				dateEditor.Width = cellRectangle.Width;
				dateEditor.Visible = true;
			}
			else {
				dateEditor.Visible = false;
			}
			// After the last row has been deleted, e.RowIndex equals Rows.Count; when a middle row
			// is deleted, the set that moved into that position becomes the selected one.
			if (e.RowIndex < dgvWeightSet.Rows.Count) { // to resolve the "OUT OF RANGE" problem
				dgvWeightSet.Rows[e.RowIndex].Selected = true;
				this.selectedWeightSetIndex = e.RowIndex;
			}
			this.RefreshWeightSetDetails(e.RowIndex);
		}

		/// <summary>
		/// Add a weight set.
		/// </summary>
		private void AddNewWeightSet() {
			// No more than 10 sets are allowed; at the limit the user gets a message and the list
			// stays unchanged.
			if (bindWeightSets.Count >= 10) {
				MessageBox.Show(LanguageHelper.GetCaption("ID_WS_MAXIMUMWEIGHTSETCOUNT"), LanguageHelper.LarsII, MessageBoxButtons.OK);
				return;
			}
			// create a new weight set
			TestWeightSet newitem = new TestWeightSet("E2", string.Empty, string.Empty, string.Empty, DateTime.Now, DateTime.Now, string.Empty);
			bindWeightSets.Add(newitem);
			lastindex++;
			listIsModified = true;
			this.buttonSaveToXml.Enabled = true;
			// The new set's Weights list is subscribed at once so that later weight edits mark the
			// list as modified.
			this.bindWeightSets[this.bindWeightSets.Count - 1].Weights.ListChanged += new ListChangedEventHandler(BindWeightSets_ListChanged);
		}

		/// <summary>
		/// Add a weight to specified weights set.
		/// </summary>
		/// <param name="index">Index of the weight set.</param>
		private void AddWeightToCurrentSet(int index) {
			if (this.bindWeightSets.Count < 1) {
				MessageBox.Show(LanguageHelper.GetCaption("ID_WS_ADDWEIGHTSETBEFORETESTWEIGHT"), LanguageHelper.LarsII, MessageBoxButtons.OK);
				return;
			}
			// No more than 40 weights per set are allowed.
			if (this.bindWeightSets[index].Weights.Count >= 40) {
				MessageBox.Show(LanguageHelper.GetCaption("ID_WS_MAXIMUMWEIGHTSPERSET"), LanguageHelper.LarsII, MessageBoxButtons.OK);
				return;
			}
			// Every new weight starts from the same fixed values (order 1 and "1 mg"); the user
			// must change the order number before adding a second one, or the duplicate check
			// rejects the save.
			TestWeightItem newitem = new TestWeightItem(1, "1 mg", "1", "mg");
			this.bindWeightSets[index].Add(newitem);
			this.listIsModified = true;
			this.buttonSaveToXml.Enabled = true;
		}

		private void DgvWeightSet_SelectionChanged(object sender, EventArgs e) {
			// The grid may have no columns or rows after a refresh, so the handler does nothing
			// until a current cell exists.
			if (this.dgvWeightSet.Columns.Count < 1 || this.dgvWeightSet.Rows.Count < 1 || this.dgvWeightSet.CurrentCell == null) {
				return;
			}

			int index = this.dgvWeightSet.CurrentCell.RowIndex;
			this.RefreshWeightSetDetails(index);
			// Narrows the Type choices to match the current row's class.
			UpdateWeightSetTypeCell(dgvWeightSet.CurrentRow.Index);
		}

		private void DgvWeightSetDetails_SelectionChanged(object sender, EventArgs e) {
			if (this.dgvWeightSetDetails.Columns.Count < 1 || this.dgvWeightSetDetails.Rows.Count < 1 || this.dgvWeightSetDetails.CurrentCell == null) {
				return;
			}

			int index = this.dgvWeightSetDetails.CurrentCell.RowIndex;
			dgvWeightSetDetails.Rows[index].Selected = true;
		}

		#region error handling
		/// <summary>
		/// Because a handler is attached, the grid does not show its own error dialog; these checks
		/// only return, so data errors from any column are ignored.
		/// </summary>
		private void DgvWeightSet_DataError(object sender, DataGridViewDataErrorEventArgs e) {
			if (e.ColumnIndex == 0) { return; }
			if (e.ColumnIndex == 1) { return; }
			if (e.ColumnIndex == 2) { return; }
			if (e.ColumnIndex == 3) { return; }
			if (e.ColumnIndex == 4) { return; }
		}

		private void DgvWeightSetDetails_DataError(object sender, DataGridViewDataErrorEventArgs e) {
			if (e.ColumnIndex == 0) { return; }
			if (e.ColumnIndex == 1) { return; }
			if (e.ColumnIndex == 2) { return; }
			if (e.ColumnIndex == 3) { return; }
			if (e.ColumnIndex == 4) { return; }
		}
		#endregion

		/// <summary>
		/// Hooks the selection change of the nominal weight combobox in dgvWeightSetDetails.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvWeightSetDetails_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			ComboBox comboBox = e.Control as ComboBox;
			// The grid reuses its editing combo box, so the handler is removed before it is added
			// again to keep a single subscription, and it applies only to the Nominal column.
			if (comboBox != null && dgvWeightSetDetails.CurrentCell.ColumnIndex == dgvWeightSetDetails.Columns["columnNominal"].Index) {
				comboBox.SelectedIndexChanged -= new EventHandler(SelectedIndexChangedHandler);
				comboBox.SelectedIndexChanged += new EventHandler(SelectedIndexChangedHandler);
			}
		}


		/// <summary>
		/// Make the combobox values permanent. (the nominal weight field in dgvWeightSetDetails)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelectedIndexChangedHandler(object sender, EventArgs e) {
			// Choosing a nominal value presets the conventional value and the unit from it, so
			// picking "500 mg" sets Conventional to "500" and Unit to "mg".
			Weight weight = Weight.Parse((string)((ComboBox)sender).SelectedItem);
			// The set is taken from the upper grid's current row, which assumes the details grid
			// is showing that same set.
			int row = dgvWeightSet.CurrentCell.RowIndex;
			int detailRow = dgvWeightSetDetails.CurrentCell.RowIndex;
			bindWeightSets[row].Weights[detailRow].Conventional = weight.Value.ToString();
			bindWeightSets[row].Weights[detailRow].Unit = weight.Unit.ToString();
			listIsModified = true;
			this.buttonSaveToXml.Enabled = true;
		} // END SelectedIndexChange Handler




		#region TestWeights
		/// <summary>
		/// Checks one set by asking for the conventional mass value at every whole-gram load from 1
		/// g up to the set's total, stopping at 10000; a load passes when the result is within 0.1
		/// g of it, and each result plus the failure count is written to a text file.
		/// </summary>
		private void TestWeightSet() {
			if (selectedWeightSetIndex < 0) { return; }
			decimal totalweight = TestWeight.GetTotalWeight(bindWeightSets[selectedWeightSetIndex].WeightSetNumber);
			bool outoforder = false;
			double? cmv = 0;
			bool pass = false;
			int failed = 0;
			System.IO.StreamWriter sw = new System.IO.StreamWriter(@"C:\_test\weightSetTest.txt", false);
			sw.WriteLine("Test for weighset " + bindWeightSets[selectedWeightSetIndex].WeightSetNumber);
			for (decimal i = 1; i <= totalweight; i++) {
				Console.WriteLine("*****{0}******", i);
				cmv = TestWeight.GetCMV(bindWeightSets[selectedWeightSetIndex].WeightSetNumber, new Weight((double)i, Unit.Gram), false, out outoforder);
				pass = Math.Abs((double)i - (double)cmv) < 0.1; // in g
				if (!pass) { failed++; }
				string sw1 = String.Format("load:{0}\tcmv:{1}\tpass:{2}", i, cmv, pass);
				sw.WriteLine(sw1);
				if (i >= 10000) {
					break;
				} // test less than 10000 values

			}
			sw.WriteLine("\nFailed: " + failed.ToString());
			sw.WriteLine("\n== end==");
			sw.Flush();
			sw.Close();
			MessageBox.Show("View results in C:\\_test\\weightSetTest.txt", "result", MessageBoxButtons.OK);
		}
		#endregion


		private void ButtonTestGetCMV_Click(object sender, EventArgs e) {
		} // END ButtonTestGetCMV Click

		/// <summary>
		/// Check if the the input value is valid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DgvWeightSetDetails_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
			if (dgvWeightSetDetails.Columns[e.ColumnIndex].Name == "columnConventional") {
				double res = 0;
				// An empty conventional value is accepted here and is treated as 0 when the list
				// is validated for saving.
				if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
					return;
				if (Double.TryParse(e.FormattedValue.ToString(), out res))
					e.Cancel = false;
				else
					e.Cancel = true;
				if (e.Cancel) {
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_INVALIDVALUE"), LanguageHelper.LarsII, MessageBoxButtons.OK);
					// On a rejected value, the edit is cancelled and the editor reloaded, so the
					// cell shows its previous value again.
					dgvWeightSetDetails.CancelEdit();
					dgvWeightSetDetails.RefreshEdit();
				}
			}

			if (dgvWeightSetDetails.Columns[e.ColumnIndex].Name == "columnOrder") {
				int res = 0;
				// Order numbers must parse as integers, which matches the integer conversion used
				// when sorting in IsOkToSave.
				if (e.FormattedValue == null)
					e.Cancel = true;
				if (Int32.TryParse(e.FormattedValue.ToString(), out res))
					e.Cancel = false;
				else
					e.Cancel = true;
				if (e.Cancel) {
					XtraMessageBox.Show(this.ParentForm, LanguageHelper.GetCaption("ID_MSG_INVALIDVALUE"), LanguageHelper.LarsII, MessageBoxButtons.OK);
					dgvWeightSetDetails.CancelEdit();
					dgvWeightSetDetails.RefreshEdit();
				}
			}
		}

		private void dgvWeightSet_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
		}

		private void WeightSetModule_Load(object sender, EventArgs e) {
			// Subscribing here and detaching in Close pairs the date handler with the module's
			// lifetime.
			dateEditor.EditValueChanged += new EventHandler(DateEditor_EditValueChanged);
			// As a child of the grid, the picker is placed in grid coordinates, which is the same
			// system that GetCellDisplayRectangle returns.
			this.dgvWeightSet.Controls.Add(dateEditor);
		}

		private void dgvWeightSet_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			// A change of accuracy class can narrow or widen the Type choices for that row.
			if (dgvWeightSet.Columns[e.ColumnIndex].Name == "columnClass") {
				// update WeightSetType to metric
				UpdateWeightSetTypeCell(e.RowIndex);
			}

		}

		private void dgvWeightSet_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			ComboBox comboBox = e.Control as ComboBox;
			if (comboBox != null && dgvWeightSet.CurrentCell.ColumnIndex == dgvWeightSet.Columns["columnClass"].Index) {


				// The same remove-then-add pattern keeps one subscription on the reused combo box
				// of the Class column.
				comboBox.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
				comboBox.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
			}
		}

		private void cb_SelectedIndexChanged(object sender, EventArgs e) {
			ComboBox cb = (ComboBox)sender;
		}

		private void UpdateWeightSetTypeCell(int rowIndex) {
			DataGridViewComboBoxCell cell = dgvWeightSet[dgvWeightSet.Columns["columnWeightSetType"].Index, rowIndex] as DataGridViewComboBoxCell;
			cell.Items.Clear();
			// ASTM classes allow only the metric type, so the value is forced to it; other classes
			// offer both types and keep the current value.
			if (dgvWeightSet[dgvWeightSet.Columns["columnClass"].Index, rowIndex].Value.ToString().StartsWith("ASTM")) {
				cell.Items.AddRange(new object[] { "Metric" });
				cell.Value = cell.Items[0];		// otherwise it doesn't refresh
			}
			else {
				cell.Items.AddRange(new object[] { "Metric", "Avoirdupois" });
			}

		}

		/// <summary>
		/// Committing a dirty cell right away makes combo choices reach the bound set without
		/// leaving the cell, and the details grid is then rebuilt for the current row.
		/// </summary>
		private void dgvWeightSet_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
			DataGridView dataGrid = sender as DataGridView;
			if (dataGrid.IsCurrentCellDirty) {
				dataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
			RefreshWeightSetDetails(dgvWeightSet.CurrentCell.RowIndex);
		}
	}

}
