/*
 * Static helpers that send analytics events and page views through Services.Analytic, using fixed
 * category and action strings. SendStatisticOnActivated queues a background job that reports app
 * version, language, culture, carrier, offline state and the user's region. The region is found by
 * testing the location against each region's zone. TrackCurrentMenu stores the menu name in shared
 * static state that TrackFilterApplied reports later, and item events go through GATrackEvent as
 * "title - id".
 */
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System;
using System.Globalization;
using System.Threading;
using TourismCore;

namespace ELSATIA
{
	/// <summary>
	/// Strings pour le champ Action de tous les events GA
	/// </summary>
	public class ELSATIAStatisticAction
	{
        /// <summary>
        ///  Diaporame
        /// </summary>
        public static readonly string Slideshow = "Diaporama";

        /// <summary>
        /// Web
        /// </summary>
        public static readonly string Web = "Web";

        /// <summary>
        /// Naviguer
        /// </summary>
        public static readonly string Navigate = "Naviguer";

        /// <summary>
        /// Téléphone
        /// </summary>
        public static readonly string Phone = "Téléphone";

        /// <summary>
        /// Import
        /// </summary>
        public static readonly string ImportedCount = "Import";

        /// <summary>
        /// Total
        /// </summary>
        public static readonly string TotalCount = "Total";

        /// <summary>
        /// Consultation
        /// </summary>
        public static readonly string Display = "Consultation";

        /// <summary>
        /// Ajout
        /// </summary>
        public static readonly string Add = "Ajout";

        /// <summary>
        /// Téléchargement Carte
        /// </summary>
        public static readonly string DownloadMap = "TéléchargementCarte";
	}

	public class ELSATIAStatistic
	{
        #region Count Strings

        // categories
        public static readonly string UserInfoCategory = "InfoUsager";
        public static readonly string OfflineCategory = "Déconnecté";
        public static readonly string MemberCategory = "Membre";
        public static readonly string RegionCategory = "Region";
        public static readonly string FaqCategory = "Faq";
        public static readonly string EventCategory = "Calendrier";
        public static readonly string NavigationCategory = "Navigation";
        public static readonly string FavoriteCategory = "Favori";
        public static readonly string SearchCategory = "Recherche";
        public static readonly string CommentCategory = "Commentaire";
        public static readonly string FilterCategory = "Filtre";

        #endregion

        /// <summary>
        /// Holds the menu last passed to TrackCurrentMenu and is null before the first call, so
        /// filter events report the most recent menu.
        /// </summary>
        static string currentMenuName;

        public static void SendStatisticOnActivated()
        {
            // The events go out on a thread-pool thread, so this returns before any is sent, and
            // the culture read later is that worker thread's.
            ThreadPool.QueueUserWorkItem(x => SendStatisticAsync());
        }
		
        private static void SendStatisticAsync() 
        {
			Services.Analytic.TrackEvent(UserInfoCategory, "VersionApp", Services.Device.ApplicationVersion);
			Services.Analytic.TrackEvent(UserInfoCategory, "LanguageApp", ApplicationLanguageString);

            // Location VS System language
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
			Services.Analytic.TrackEvent(UserInfoCategory, "Origine", cultureInfo.DisplayName);

			// Carrier
			if (!string.IsNullOrEmpty(Services.Device.Carrier))
			{
				Services.Analytic.TrackEvent(UserInfoCategory, "Carrier", Services.Device.Carrier);
			}

            // Opening the app without a connection is also counted as its own offline event.
            if(!Services.Network.IsInternetAvailable)
            {
                Services.Analytic.TrackEvent(OfflineCategory, "OuvertureApp", string.Empty);
            }

			TrackPresenceInRegion();
		}

        public static void TrackCurrentMenu(MenuEx entry)
        {
            currentMenuName = Services.ModelQuery.Common.GetMenuName(entry.Id);
            // Each call replaces the stored menu name and sends a page view for it.
            Services.Analytic.TrackPageView(currentMenuName);
        }

        public static void TrackFilterApplied()
        {
            Services.Analytic.TrackEvent(FilterCategory, "Applique", currentMenuName);
        }

        #region Methodes appelés dans le code

        public static void TrackAddFavorite(IOTQStatisticTrackedView view)
        {
            GATrackEvent(FavoriteCategory, ELSATIAStatisticAction.Add, view.StatisticEntityId, view.StatisticEntityName);
        }

        public static void TrackTotalFavorite(long count)
        {
			// The total and imported counts are sent as numeric event values, not as labels.
			Services.Analytic.TrackEvent(FavoriteCategory, ELSATIAStatisticAction.TotalCount, count);
        }

        public static void TrackImportedFavorite(long count)
        {
			Services.Analytic.TrackEvent(FavoriteCategory, ELSATIAStatisticAction.ImportedCount, count);
        }

        public static void TrackMapDownload()
        {
            Services.Analytic.TrackEvent(OfflineCategory, ELSATIAStatisticAction.DownloadMap, string.Empty);
        }

        public static void TrackCommentView(string id, string title, string type)
        {
            // The type argument is not part of the event, so comment views from different
            // providers share one category and action.
            GATrackEvent(CommentCategory, ELSATIAStatisticAction.Display, id, title);
        }

        public static void TrackAddComment(string id, string title)
        {
            GATrackEvent(CommentCategory, ELSATIAStatisticAction.Add, id, title);
        }

		public static void TrackSearch(string expression, string selectedTitle)
		{
			// The search expression is sent as the action and the chosen title as the label.
			Services.Analytic.TrackEvent(SearchCategory, expression, selectedTitle);
		}

		public static void TrackViewAction(IOTQStatisticTrackedView view, string action)
        {
            GATrackEvent(view.StatisticCategory, action, view.StatisticEntityId, view.StatisticEntityName);
        }

        /// <summary>
        /// For example, an item titled "Lac" with id 12 is sent as "Lac - 12".
        /// </summary>
        static void GATrackEvent(string category, string action, string itemId, string itemTitle) 
        {
            // Sent as "title - id"; a null title or id is just left out.
            Services.Analytic.TrackEvent(category, action, itemTitle + " - " + itemId);
        }

        public static void TrackHomeClick()
        {
			Services.Analytic.TrackEvent(NavigationCategory, "Home", string.Empty);
        }

		private static void TrackPresenceInRegion()
		{
			
			// user location

			int regionId = FindUserInRegion(Services.UserLocator.UserLocation);
			// A user outside every zone, or in a region whose id is 0 or less, is reported under
			// the fixed out-of-region label. Region names are always looked up in French.
			string regionName = "Hors région";
			if (regionId > 0)
			{
				regionName = Services.ModelQuery.Region.GetRegionName(regionId, LanguageEnum.French);
			}

			Services.Analytic.TrackEvent(NavigationCategory, "RegionPresence", regionName);

		}

		private static int FindUserInRegion(Coordinate userCoord)
		{
			// current zone

			var identifiers = Services.ModelQuery.Region.GetRegionIds();
			// Regions are tested in the order GetRegionIds returns them, and the first zone
			// containing the point wins, so with overlapping zones the earlier id is reported. -1
			// means no zone matched.
			foreach (int id in identifiers)
			{
				var points = Services.ModelQuery.Region.GetRegionZoneCoordinates(id);
				GeoZone zone = new GeoZone(0, points);

				if (zone.Contains(userCoord))
				{
					return id;
				}
			}

			return -1;
		}

		static string ApplicationLanguageString 
		{
			get 
			{
				string result;
				// Any language other than French is reported as English.
				if (Services.CurrentLanguageId == (int)LanguageEnum.French)
				{
					result = "Français";
				}
				else
				{
					result = "Anglais";
				}
				return result;
			}
		}

        #endregion
    }
}
