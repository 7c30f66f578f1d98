namespace LARSII.Modules
{
    /// <summary>
    /// The cell data screen for the families other than Jupiter and Taurus. It loads through the
    /// same core CellDataLoader; MainForm tells the two apart by type when the screen closes.
    /// </summary>
    public class TigrisCellData : CellData
    {
        public TigrisCellData()
        {
            this.Name = "TigrisCellData";
        }
    }
}
