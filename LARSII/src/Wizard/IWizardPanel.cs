/*
 * Tells the controller which navigation buttons to enable for each panel.
 */
namespace LARSII.Wizard
{
	public interface IWizardPanel
	{
		bool ShowNavigatePrevious{get;}
		bool ShowNavigateNext{get;}
		bool ShowNavigateFinish{get;}
		
	}

}
