/*
 * Supplies what the wizard controller drives: three navigation buttons, any of which may be null,
 * a container for the current panel, visibility, and a hook run after each forward step.
 */
namespace LARSII.Wizard
{
	public interface IWizardForm
	{
		DevExpress.XtraEditors.SimpleButton NavigatePrevious { get; }
		DevExpress.XtraEditors.SimpleButton NavigateNext { get; }
		DevExpress.XtraEditors.SimpleButton NavigateFinish { get; }
		System.Windows.Forms.Control	UIRoot{get;}
		bool Display{get;set;}
        void OnNext();
    }
}
