/*
 * Stores a RibbonControl passed to the constructor; the shown class keeps it and does nothing
 * further with it.
 */
using DevExpress.XtraBars.Ribbon;

namespace LARSII
{
    public class RibbonMenuManager
    {
        DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;

        public RibbonMenuManager(DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl)
        {
            this.ribbonControl = ribbonControl;
        }
    }
}
