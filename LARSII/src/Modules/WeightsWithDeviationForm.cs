/*
 * Lets the user type a fixed number of weights and their deviations into a two-column grid. The
 * properties parse or fill whole columns, and OK closes the dialog only after both columns parse.
 */
namespace LARSII.Modules
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using LARSII.Language;
	using PRIRONOR.DevicePackage.DataTypes;

	/// <summary>
	/// Dialog for a fixed number of reference weights, each with the deviation of its certificate,
	/// typed as "value unit" (e.g. "200.0000 g", "0.02 mg"). OK takes them only when every row
	/// reads as a weight.
	/// </summary>
	public class WeightsWithDeviationForm : XtraForm
	{
		private DataGridView gridWeights;
		private SimpleButton buttonOK;
		private SimpleButton buttonCancel;

		public WeightsWithDeviationForm(int numberOfWeights, string title)
		{
			this.InitializeComponent();
			this.Text = title;
			// The grid forbids adding or deleting rows, so this count stays fixed.
			this.gridWeights.Rows.Add(numberOfWeights);
		}

		public Weight[] WeightValues
		{
			get { return this.ReadColumn(0); }
			set { this.WriteColumn(0, value); }
		}

		public Weight[] DeviationValues
		{
			get { return this.ReadColumn(1); }
			set { this.WriteColumn(1, value); }
		}

		private Weight[] ReadColumn(int column)
		{
			Weight[] weights = new Weight[this.gridWeights.Rows.Count];
			for (int i = 0; i < weights.Length; i++)
			{
				// Throws on an entry that Weight.Parse rejects; Convert.ToString turns an empty
				// cell into an empty string.
				weights[i] = Weight.Parse(Convert.ToString(this.gridWeights.Rows[i].Cells[column].Value));
			}
			return weights;
		}

		private void WriteColumn(int column, Weight[] weights)
		{
			// Writes as many entries as both the array and the grid have; a null array writes
			// nothing and a null entry clears its cell.
			for (int i = 0; weights != null && i < weights.Length && i < this.gridWeights.Rows.Count; i++)
			{
				this.gridWeights.Rows[i].Cells[column].Value = weights[i] == null ? null : weights[i].ToString().Trim();
			}
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Parsed only to validate; the values are read again through the properties.
				this.ReadColumn(0);
				this.ReadColumn(1);
			}
			catch (Exception)
			{
				XtraMessageBox.Show(this, LanguageHelper.GetCaption("ID_MSG_ENTRYISINVALID"), LanguageHelper.LarsII);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.gridWeights = new DataGridView();
			this.buttonOK = new SimpleButton();
			this.buttonCancel = new SimpleButton();
			this.SuspendLayout();
			// 
			// gridWeights
			// 
			this.gridWeights.AllowUserToAddRows = false;
			this.gridWeights.AllowUserToDeleteRows = false;
			this.gridWeights.Columns.Add("columnWeight", LanguageHelper.GetCaption("IDS_NOMINALWEIGHT"));
			this.gridWeights.Columns.Add("columnDeviation", LanguageHelper.GetCaption("IDS_DEVIATION"));
			this.gridWeights.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.gridWeights.Location = new Point(12, 12);
			this.gridWeights.Name = "gridWeights";
			this.gridWeights.Size = new Size(360, 150);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new Point(216, 172);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 24);
			this.buttonOK.Text = LanguageHelper.GetCaption("buttonOK");
			this.buttonOK.Click += new EventHandler(this.ButtonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(297, 172);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 24);
			this.buttonCancel.Text = LanguageHelper.GetCaption("buttonCancel");
			// 
			// WeightsWithDeviationForm
			// 
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(384, 208);
			this.Controls.Add(this.gridWeights);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WeightsWithDeviationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
