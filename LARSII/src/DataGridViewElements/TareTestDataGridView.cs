namespace LARSII.DataGridViewElements
{
    using System.Windows.Forms;

    /// <summary>
    /// Grid of the tare and accuracy test readings. Enter ends the edit of the current reading
    /// without moving to the next row; the test screen decides which reading comes next.
    /// </summary>
    public class TareTestDataGridView : DataGridView
    {
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter && this.IsCurrentCellInEditMode)
            {
                this.EndEdit();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && this.IsCurrentCellInEditMode)
            {
                this.EndEdit();
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }
    }
}
