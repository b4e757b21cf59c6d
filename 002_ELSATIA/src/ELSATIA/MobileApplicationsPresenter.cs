/*
 * Web view presenter constructed from a URL alone.
 */
using NorleVel.Core.Mobile;

namespace ELSATIA
{
	public class MobileApplicationsPresenter : WebViewPresenter
	{
		public MobileApplicationsPresenter (string url) : base(url, "")
		{
		}
	}
}
