/*
 * Supplies a DataGridView column whose cells hold decimal values, edited in place by a
 * NumericUpDown. Each cell carries its decimal places, increment and bounds. Clone copies these so
 * that cells made from the column template keep them, and they are pushed into the editing control
 * whenever editing starts. The shown text is the value in fixed-point format with the cell's
 * decimal places in the current culture. The editing control hands back its raw Text and marks the
 * grid's current cell dirty on the first change of each edit.
 */
namespace LARSII.DataGridViewElements
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// A grid cell whose value is a number edited with a NumericUpDown; it shows the value with
    /// its number of decimal places.
    /// </summary>
    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        // Formats the shown values of all cells, so they read as the editing control writes them.
        private static NumericUpDown paintingNumericUpDown = new NumericUpDown();

        /// <summary>
        /// Digits after the decimal separator, used both for display and by the editor. For
        /// example, with 2, the value 3.5 shows as "3.50".
        /// </summary>
        private int decimalPlaces;
        private decimal increment = 1m;
        /// <summary>
        /// The bounds default to the whole decimal range, so the editor clamps nothing unless they
        /// are changed.
        /// </summary>
        private decimal minimum = decimal.MinValue;
        private decimal maximum = decimal.MaxValue;

        /// <summary>
        /// Starts the shared formatting control afresh, e.g. when a screen with such cells opens.
        /// </summary>
        public static void ResetPaintingNumericUpDown()
        {
            paintingNumericUpDown = new NumericUpDown();
        }

        public int DecimalPlaces
        {
            get { return this.decimalPlaces; }
            set
            {
                this.decimalPlaces = value;
                // Repaints only when the cell is in a grid and in a real row. A shared or template
                // cell has RowIndex -1 and nothing to repaint.
                if (this.DataGridView != null && this.RowIndex >= 0)
                {
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }

        public decimal Increment
        {
            get { return this.increment; }
            set { this.increment = value; }
        }

        public override Type EditType
        {
            get { return typeof(DataGridViewNumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            get { return typeof(decimal); }
        }

        public override object DefaultNewRowValue
        {
            get { return 0m; }
        }

        /// <summary>
        /// The base Clone does not copy fields declared in this class, so each one is copied here.
        /// Without this, new rows built from the column template would fall back to the defaults.
        /// </summary>
        public override object Clone()
        {
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.decimalPlaces = this.decimalPlaces;
            cell.increment = this.increment;
            cell.minimum = this.minimum;
            cell.maximum = this.maximum;
            return cell;
        }

        /// <summary>
        /// The grid can reuse one editing control for many cells of this type, so every setting is
        /// applied again each time editing starts. The starting text is the formatted display
        /// string, or empty if it is not a string.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            NumericUpDown control = this.DataGridView.EditingControl as NumericUpDown;
            if (control != null)
            {
                control.DecimalPlaces = this.decimalPlaces;
                control.Increment = this.increment;
                control.Minimum = this.minimum;
                control.Maximum = this.maximum;
                control.Text = initialFormattedValue as string ?? string.Empty;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Null, DBNull and an empty string all show as blank rather than as 0.
            if (value == null || value == DBNull.Value || (value is string && ((string)value).Length == 0))
            {
                return string.Empty;
            }
            decimal number;
            // The value is round-tripped through its current-culture string, so decimals, other
            // numeric types and numeric strings are all accepted. Anything that does not parse is
            // formatted by the base cell instead.
            if (!decimal.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out number))
            {
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
            paintingNumericUpDown.DecimalPlaces = this.decimalPlaces;
            // The fixed-point format rounds the shown value. With 2 places, 3.456 shows as "3.46"
            // and 3 shows as "3.00".
            return number.ToString("F" + this.decimalPlaces, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// A grid column of numeric up-down cells.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        /// <summary>
        /// The cell passed here becomes the column's CellTemplate, which is cloned for each new
        /// row.
        /// </summary>
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
        {
        }
    }

    /// <summary>
    /// The NumericUpDown that edits a numeric up-down cell. Controls[1] is its text box.
    /// </summary>
    public class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        /// <summary>
        /// Set on the first change of an edit and kept until set back to false through
        /// EditingControlValueChanged. This way the grid is flagged only once per edit.
        /// </summary>
        private bool valueChanged;

        public DataGridView EditingControlDataGridView { get; set; }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged
        {
            get { return this.valueChanged; }
            set { this.valueChanged = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            set { this.Text = value as string ?? string.Empty; }
        }

        public Cursor EditingPanelCursor
        {
            get { return Cursors.Default; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Caret, arrow and erase keys always stay with the control, so the user can move inside
        /// the text and step the value with Up and Down. Other keys go to the control only if the
        /// grid does not want them, so for example Tab still moves between cells.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Up:
                case Keys.Down:
                case Keys.Delete:
                case Keys.Back:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// Returns the text as typed rather than Value, so the grid receives exactly what the user
        /// sees in the box.
        /// </summary>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // The text box is looked for at Controls[1]. If there is no such child, or it is not a
            // TextBox, selection is skipped instead of throwing.
            TextBox text = this.Controls.Count > 1 ? this.Controls[1] as TextBox : null;
            if (text != null && selectAll)
            {
                text.SelectAll();
            }
        }

        /// <summary>
        /// Typing raises TextChanged, while stepping and setting Value raise ValueChanged. Both
        /// paths mark the cell dirty.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.NotifyChanged();
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            this.NotifyChanged();
        }

        private void NotifyChanged()
        {
            // Only the first change of an edit notifies the grid. Without an attached grid there
            // is nothing to notify.
            if (!this.valueChanged && this.EditingControlDataGridView != null)
            {
                this.valueChanged = true;
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
