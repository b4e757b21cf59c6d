/*
 * Presenter for the about screen; its constructor and InitializeWithView leave the view untouched.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
	public class AboutPresenter
	{
		public AboutPresenter()
		{
		}

		public void InitializeWithView(IAboutView view)
		{
		}
	}
}
