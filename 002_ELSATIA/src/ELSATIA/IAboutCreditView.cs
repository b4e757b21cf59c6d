/*
 * Lets callers get the button linked to each AboutButtons credit entry.
 */
namespace ELSATIA
{
	public interface IAboutCreditView
	{
		NorleVel.Core.UIAdapter.IButton GetButtonWithLink (AboutButtons identifier);
	}
}
