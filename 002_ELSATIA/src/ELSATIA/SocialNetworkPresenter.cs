/*
 * Maps a Facebook or Twitter menu entry to a web view presenter on its localized URL, titled with
 * the menu title; other menu types give null.
 */
using System;
using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA
{
	public static class SocialNetworkPresenter
	{
		public static WebViewPresenter GetPresenter(MenuEx menu)
		{
			if (menu.Type == CustomMenuTypeEnum.SocialNetworkFacebook) {
				return new WebViewPresenter(Services.GetText ("SocialNetworkFacebookUrl"), menu.Title);
			}
			if (menu.Type == CustomMenuTypeEnum.SocialNetworkTwitter) {
				return new WebViewPresenter(Services.GetText ("SocialNetworkTwitterUrl"), menu.Title);
			}
			return null;
		}
	}
}
