/*
 * Holds image resource paths for navigation, cells, tabs and the slideshow fallback, and decides
 * how links are opened. ShouldLoadUrl handles web and app store links itself, and
 * GetStringUrlScheme extracts a scheme from a URL string.
 */
using System;
using TourismCore;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public static class ResourceString
	{
		#region Navigation Icons

		public const string NavigationBackButton = "Resource/UI2014/icon_nav_back.png";
		public const string NavigationBackButtonSelected = "Resource/UI2014/icon_nav_back.png";

		public const string NavigationHomeButton = "Resource/UI2014/icon_nav_home.png";
		public const string NavigationHomeButtonSelected = "Resource/UI2014/icon_nav_home.png";

		public const string NavigationFavoriteButton = "Resource/UI2014/icon_nav_favorites.png";
		public const string NavigationImportButton = "Resource/UI2014/icon_nav_import_fav.png";

		public const string NavigationSearchButton = "Resource/UI2014/icon_nav_search.png";

		#endregion

		public static string CellDisclosure { get { return "Resource/UI2014/cell_disclosure.png"; }}

		public static string IconStarOn { get { return "Resource/UI2014/icon_star_on.png"; }}
		public static string IconStarOff { get { return "Resource/UI2014/icon_star_off.png"; }}
		public static string IconStarLargeOn { get { return "Resource/UI2014/icon_star_large_on.png"; }}
		public static string IconStarLargeOff { get { return "Resource/UI2014/icon_star_large_off.png"; }}	

		public static string CheckBoxOn { get { return "Resource/UI2014/checkbox_on.png"; }}
		public static string CheckBoxOff { get { return "Resource/UI2014/checkbox_off.png"; }}

		public static string IconSunOn { get { return "Resource/UI2014/icon_sun_on.png"; }}
		public static string IconSunOff { get { return "Resource/UI2014/icon_sun_off.png"; }}		

		public static string IconFavoriteOn { get { return "Resource/UI2014/comment_icon_cell_on.png"; }}
		public static string IconFavoriteOff { get { return "Resource/UI2014/comment_icon_cell_off.png"; }}
		public static string IconFavoriteLargeOn { get { return "Resource/UI2014/comment_icon_large_on.png"; }}
		public static string IconFavoriteLargeOff { get { return "Resource/UI2014/comment_icon_large_off.png"; }}

		public static string PopupBackground { get { return "Resource/UI2014/prompt.png"; }}	
		public static string ImageDownload { get { return "Resource/UI2014/image_download.png"; }}	

		public static string TabInfo { get { return "Resource/UI2014/tab_info.png"; }}
		public static string TabList { get { return "Resource/UI2014/tab_list.png"; }}
		public static string TabMap { get { return "Resource/UI2014/tab_map.png"; }}
		public static string TabComment { get { return "Resource/UI2014/tab_comment.png"; }}

		/// <summary>
		/// French picks the French fallback image; every other language gets the English one.
		/// </summary>
		public static string SlideshowFallback {
			get {
				return Services.PreferedLanguage == LanguageEnum.French 
					? "Resource/Final/Slideshow/img-fallback-fr.jpg"
					: "Resource/Final/Slideshow/img-fallback-en.jpg";
			}
		}

		public static bool ShouldLoadUrl (string scheme, string url)
		{
			// Trimmed and lowercased first, so " HTTPS" matches.
			scheme = scheme.Trim ().ToLower ();

			// False means the link was handled or refused here; only schemes other than http,
			// https and itms-apps return true so the caller loads them.
			if (scheme == "http" || scheme == "https") {
				// When offline an alert is shown and the link is dropped.
				if (!Services.Network.IsInternetAvailable) {
					IAlertView alert = Services.Device.NewAlert ();
					alert.Show (Services.GetText ("UrlNotConnected"));
					return false;
				} 

				// App store web links open outside the app; any other web link is pushed as an
				// in-app web view with an empty title.
				if (url.Contains ("itunes.apple.com")) {
					Services.Device.OpenExternalUrl (url);
				} else {
					var webViewPresenter = new WebViewPresenter (url, "");
					Services.ViewFlow.NavigateTo (webViewPresenter);
				}
				return false;
			} else if (scheme == "itms-apps") {
				if (!Services.Network.IsInternetAvailable) {
					IAlertView alert = Services.Device.NewAlert ();
					alert.Show (Services.GetText ("UrlNotConnected"));
					return false;
				}
				Services.Device.OpenExternalUrl (url);
				return false;
			}
			return true;
		}

		/// <summary>
		///url é uma string q pode conter ou não o trecho "scheme://"
		///  1.- Se "scheme://" existir na string (file:// example),
		///  retorna tudo q estiver antes dos ':'
		///  2.- Se não existir, é assumido q o scheme é 'http'
		///  
		/// </summary>
		/// <returns>The string URL scheme.</returns>
		/// <param name="url">URL.</param>
		public static string GetStringUrlScheme (string url)
		{
			if (url.Contains (":")) {
				var index = url.IndexOf (":"); // file://...
				if (index > 0) {
					return url.Substring (0, index);
				}
			}

			return "http"; // default
		}
	}
}
