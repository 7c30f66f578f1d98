/*
 * Holds three navigation flags for a wizard page, each stored once and exposed three ways: as
 * protected members for subclasses, as designer-editable Navigate properties and as read-only Show
 * properties. All flags start false.
 */
namespace LARSII.Wizard
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public class WizardPanel : DevExpress.XtraEditors.XtraUserControl, IWizardPanel
    {
        /// <summary>
        /// These fields back the protected properties, the Show getters and the Navigate
        /// properties, so a write through any one of them is seen by all the others.
        /// </summary>
        private bool prev;
        private bool next;
        private bool finish;
        public WizardPanel() { }
        protected bool Previous { get { return prev; } set { prev = value; } }
        protected bool Next { get { return next; } set { next = value; } }
        protected bool Finish { get { return finish; } set { finish = value; } }
        /// <summary>
        /// In this class each Show value always equals its Navigate value, and subclasses can
        /// override them to separate showing from enabling.
        /// </summary>
        [Browsable(false)]
        public virtual bool ShowNavigatePrevious
        { // additional navigation flags
            get { return prev; }
        }
        [Browsable(false)]
        public virtual bool ShowNavigateNext
        {
            get { return next; }
        }
        [Browsable(false)]
        public virtual bool ShowNavigateFinish
        {
            get { return finish; }
        }
        [Browsable(true),Category("Wizard"),Description("Determines if the Previous button is activated when this panel is displayed")]
        public virtual bool NavigatePrevious
        {
            get { return prev; }
            set { prev = value; }
        }
        [Browsable(true), Category("Wizard"), Description("Determines if the Next button is activated when this panel is displayed")]
        public virtual bool NavigateNext
        {
            get { return next; }
            set { next = value; }
        }
        [Browsable(true), Category("Wizard"), Description("Determines if the Finish button is activated when this panel is displayed")]
        public virtual bool NavigateFinish
        {
            get { return finish; }
            set { finish = value; }
        }
        /// <summary>
        /// Empty virtual method that subclasses may override; the base does nothing here.
        /// </summary>
        public virtual void OnPanelKillActive() { }
    }
}
