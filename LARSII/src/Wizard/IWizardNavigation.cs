/*
 * Lets a panel register a unique name and name jump targets.
 */
namespace LARSII.Wizard
{
	public interface IWizardNavigation
	{
		bool SupportNamedNavigation{get;}
		string NavigateName{get;}
		string NavigatePreviousTarget{get;}
		string NavigateNextTarget{get;}
	}
}
