/*
 * Fills a place detail view for the place held by a PlaceDetailPresenter. It sets the title,
 * address, description sections, rating or prices, action buttons, favorite state and slideshow
 * thumbnails, then records a display statistic. InitializeWithView drives the setup and decides
 * the slideshow flags first, because SlidesCount and the slideshow button depend on them.
 * Description sections are gathered into parallel title and content lists chosen by the root
 * presenter's menu type. The same object is the slide source for a DiaporamaPresenter, where a
 * major attraction's local image is slide 0 ahead of the URL slides.
 */
using System.Collections.Generic;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System.Linq;
using TourismCore;
using NorleVel.Core;

namespace ELSATIA
{
	public class PlaceDetailInfoPresenter : IDiaporamaSource, ICustomViewFlipperSource, IOTQStatisticTrackedView
	{
		
		public static float SlideShowDelay = 4.5f;

		FavoriteManager FavoriteManager = new FavoriteManager ();
		IPlaceDetailInfoView m_view;
		PlaceEx m_place;
		DiaporamaPresenter m_diaporamaPresenter;
		PlaceDetailPresenter m_rootPresenter;
		List<string> m_sectionTitles;
		List<object> m_sectionContents;
		/// <summary>
		/// Set on a favorite tap and cleared by DisplayFavorite, so taps made before the queued
		/// toggle has run are ignored.
		/// </summary>
		bool isToggling = false;

		/// <summary>
		/// Both flags are computed by CheckIfSlideShowIsEnabled and then read by SlidesCount,
		/// LoadSlideUrl and the slideshow button.
		/// </summary>
		public bool IsLargeSlideShowEnabled = false;
		public bool IsSmallSlideShowEnabled = false;
		
		public PlaceDetailInfoPresenter (PlaceDetailPresenter rootPresenter)
		{
			m_rootPresenter = rootPresenter;
			// The place is captured once here; later changes to the root presenter's place are not
			// picked up.
			m_place = rootPresenter.Place;
			// Entry i of the titles pairs with entry i of the contents, and a content is either a
			// string or a List<string>.
			m_sectionTitles = new List<string> ();
			m_sectionContents = new List<object> ();
		}

		public void InitializeWithView (IPlaceDetailInfoView view)
		{
			m_view = view;
			// Must run before the button visibility and LoadThumbnailPageCount below, since both
			// read the flags it sets.
			CheckIfSlideShowIsEnabled();

			// Title & Address
			m_view.TitleLabel.Text = m_place.GetSpecializedTitle (m_rootPresenter.AttributesMenuContext);
			// Specific for BIT, we put bit's summary in place of "description"
			if (m_place.Type == CustomPlaceType.BIT && !string.IsNullOrEmpty(m_place.Summary))
			{
				// For a BIT place with a summary the address label shows the summary, a newline,
				// then the address and phones.
				m_view.AddressLabel.Text = m_place.Summary + "\n";
				m_view.AddressLabel.Text += m_place.AddressAndPhones;
			}
			else
			{
				m_view.AddressLabel.Text = m_place.AddressAndPhones;
			}
			
			BuildDescription ();
			
			// SlideShow Button
			m_view.SlideShowButton.Touched += OnSlideShowTouched;
			m_view.SlideShowButton.Visible = IsLargeSlideShowEnabled;
			
			if (IsLodging)
				m_view.Rating = m_place.GetRating ();

			if (IsRestaurant) {
				
				m_view.PriceMin = m_place.GetPriceMin ();
				m_view.PriceMax = m_place.GetPriceMax ();
			}
			
			// The navigate and website buttons also need internet at setup time; the call button
			// follows HasPhone, which checks device phone support.
			m_view.GetActionButton (ActionButtonsEnum.NavigateBtn).Visible = HasLocation && TourismCore.Services.Network.IsInternetAvailable;
			m_view.GetActionButton(ActionButtonsEnum.CallBtn).Visible = HasPhone;
			m_view.GetActionButton (ActionButtonsEnum.WebsiteBtn).Visible = HasURL && TourismCore.Services.Network.IsInternetAvailable;
			
			// The favorite status is read for the current menu context and stored on the place
			// before DisplayFavorite shows it.
			m_place.IsFavorite = FavoriteManager.Place.GetFavoriteStatus (m_place, GetMenuContext ());
			
			DisplayFavorite ();
			
			m_view.FavoriteButton.Touched += OnFavoriteTouched;

			m_view.UpdateLayout ();
			// Bind sub items
			BindControls ();
			// The page count comes from SlidesCount, for example 4 for a major attraction with 3
			// slide URLs while the large slideshow is on.
			m_view.LoadThumbnailPageCount (SlidesCount);

			// Statistic
			ELSATIAStatistic.TrackViewAction (this, ELSATIAStatisticAction.Display);
		}

		
		private bool IsRestaurant
		{
			get { return m_rootPresenter.MenuType == MenuTypeEnum.Restaurant; }
		}
		
		private bool IsLodging
		{
			get { return m_rootPresenter.MenuType == MenuTypeEnum.Lodging; }
		}
		
		
		private bool IsAttraction
		{
			get { return m_rootPresenter.MenuType == MenuTypeEnum.Attraction; }
		}
		
		private bool IsShop
		{
			get { return m_rootPresenter.MenuType == MenuTypeEnum.Business; }
		}

		
		public void OnSlideShowTouched (IButton obj)
		{
			// Does nothing when the large slideshow is off; the diaporama presenter is created
			// once and reused on later touches.
			if (IsLargeSlideShowEnabled)
			{
				if (m_diaporamaPresenter == null)
				{
					m_diaporamaPresenter = new DiaporamaPresenter(this);
				}
				ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Slideshow);
				TourismCore.Services.ViewFlow.NavigateTo(m_diaporamaPresenter);
			}
		
		}

		/// <summary>
		/// To override the toggle url rule in WebViewPresenter
		/// </summary>
		public bool ShouldLoadUrl(string scheme, string url)
		{
			return ResourceString.ShouldLoadUrl(scheme, url);
		}
		
		public bool ShouldLoadUrl(string url)
		{
			return ResourceString.ShouldLoadUrl (ResourceString.GetStringUrlScheme (url), url);
		}
		
		private int? GetMenuContext ()
		{
			// The menu type enum is cast to a nullable int and used as the favorite context key.
			return (int?)m_rootPresenter.MenuType;
		}

		void OnFavoriteTouched (IButton obj)
		{
			if (isToggling == false)
			{
				isToggling = true;

				// ToggleFavorite is queued on the main thread through DelayedTask rather than run
				// inside the touch handler.
				DelayedTask.Execute(TourismCore.Services.Device.MainThread, ToggleFavorite, 5);
			}
		}

		void ToggleFavorite ()
		{
			
			// Chooses add or remove from the place's current IsFavorite, and an add-favorite
			// statistic is recorded only on adding.
			if (!m_place.IsFavorite) {
				
				FavoriteManager.Place.AddToFavorite (m_place, GetMenuContext ());
				
				ELSATIAStatistic.TrackAddFavorite (this);
			
			} else {
				FavoriteManager.Place.RemoveFromFavorite (m_place, GetMenuContext ());
			}
			
			DisplayFavorite ();
		
			ELSATIAStatistic.TrackTotalFavorite (FavoriteManager.TotalFavorites);
		}

		void DisplayFavorite ()
		{
			
			m_view.FavoriteButton.Selected = m_place.IsFavorite;
			
			// Clearing here re-enables taps; it also runs once during initialization, where no
			// toggle is pending.
			isToggling = false;
		}

		public string Description { get; private set; }

		public string Credit { get; private set; }

		// IDiaporamaSource implements

		public int StartAtIndex {
			get {
				// A slideshow opens on the slide the detail view currently shows.
				return m_view.CurrentSlide;
			}
		}

		public void LoadSlideTextAt (int index)
		{
			// The index is ignored; slides never carry a credit or description here.
			Credit = string.Empty;
			Description = string.Empty;
		}

		public bool HasSlide {
			get {
				return SlidesCount > 0;
			}
		}

		public void LoadSlideAt (int index, IImage imageView)
		{
			LoadSlideUrl (index, imageView);
		}

		public bool UseLocalImageInSlide {
			get {
				// Only major attraction places put their local image into the slideshow.
				if (m_place.Type == CustomPlaceType.MajorAttraction)
					return true;
				return false;
			}
		}

		public int SlidesCount {
			get {
				// Large: URL count, plus one for the local image (3 URLs give 4 for a major
				// attraction, 3 otherwise). Small only: 1. Neither: 0.
				if(IsLargeSlideShowEnabled)
				{
					if (UseLocalImageInSlide) // 1 image of the place should be on the first position
						return m_place.GetSlideUrls().Count + 1;
					
					return m_place.GetSlideUrls ().Count;
				}
				
				if (IsSmallSlideShowEnabled)
				{
					return 1;
				}
				return 0;
			}
		}
		
		private void CheckIfSlideShowIsEnabled ()
		{
			// Online, the large slideshow needs any slide URL or a major attraction, and the small
			// one follows it or falls back to the place having an image. Offline, only a major
			// attraction's local image enables the large one, and the small one depends on
			// GotImage.
			if (TourismCore.Services.Network.IsInternetAvailable)
			{
				IsLargeSlideShowEnabled = m_place.GetSlideUrls ().Count > 0 || UseLocalImageInSlide;
				
				IsSmallSlideShowEnabled = IsLargeSlideShowEnabled;
				
				if(!IsLargeSlideShowEnabled)
				{
					IsSmallSlideShowEnabled = m_place.GotImage;
				}
			}
			else
			{
				IsLargeSlideShowEnabled = UseLocalImageInSlide;
				IsSmallSlideShowEnabled = m_place.GotImage;
			}
		}
		
		public bool IsRatingWithSun
		{
			get{
				// True when the place's attribute ids include the bed and breakfast lodging
				// attribute.
				return m_place.AttributeIds.Contains((int)AttributeRootEnum.LodgingBedBreakfast);
			}
		}

		public bool HasCoordinate {
			get {
				// Both map flags are fixed to false.
				return false;
			}
		}

		public bool HasMap {
			get {
				return false;
			}
		}

		public PlaceEx CurrentPlace {
			// Used by statistic/stat collector object in diaporama views
			get {
				return m_place;
			}
		}

		public void LoadSlideUrl (int index, IImage imageView)
		{
			if (IsLargeSlideShowEnabled) {
				// With a local image, index 0 is that image and URL indexes shift by one: index 2
				// loads URL 1. Without it, index 2 loads URL 2.
				if (UseLocalImageInSlide && index==0) {
					imageView.SetDataImage (m_place.Image);
				} else {
					var target = new ImageTarget (imageView);
					// The loader draws into the given image view and uses the slideshow fallback
					// image on error.
					var loader = TourismCore.Services.NewImageLoader (null, errorImageFile:ResourceString.SlideshowFallback , target:target);
					var urlIndex = UseLocalImageInSlide ? index - 1 : index;
					loader.LoadImageFromURL (m_place.GetSlideUrls ().ElementAt (urlIndex).Text, true);
				}
			} else if(IsSmallSlideShowEnabled) {
				// The small slideshow only sets index 0; any other index leaves the image view
				// untouched.
				if(index == 0) // only the place main image
				{
					imageView.SetDataImage (m_place.Image);
				}
				// We don't care about the index, there is only one image display for the small slideshow
			}
		}

		void BindControls ()
		{
			BindActionButtons ();
		}

		void BuildDescription ()
		{
			// The menu type branches are exclusive, but the BIT and Toilette schedule sections
			// below are added on top of whichever branch ran.
			var attributes = TourismCore.Services.ModelQuery.Common.GetAllAttributes ();
			
			if (IsRestaurant)
			{
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.RestaurationType), m_place.GetRestaurationType());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.CuisineType), m_place.GetRestaurantCuisineType());

				CheckIfDescriptionStringContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.RestaurantPriceRange)
				                                       , m_place.GetRestaurantPriceRanges());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.RestaurantServiceType), m_place.GetRestaurationServiceType());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.SpokenLanguage),m_place.GetSpokenLanguages());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.HandicappedAccess), m_place.GetHandicappedAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.InternetAccess), m_place.GetInternetAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.ParkingType), m_place.GetParkingTypes());
			}
			else if (IsLodging)
			{
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.LodgingType), m_place.GetLodgingTypes());

				// The unit count is shown as the count, a space, then the localized unit text, for
				// example "12 " plus that text; blank counts add no section.
				CheckIfDescriptionStringContentIsEmpty(TourismCore.Services.GetText("DetailUnitCount"), m_place.LogdingUnitCount, "{0} " + TourismCore.Services.GetText("LodgingUnit"));

				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.LodgingClassification), m_place.GetLodgingClassifications());

				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.SpokenLanguage),m_place.GetSpokenLanguages());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.HandicappedAccess), m_place.GetHandicappedAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.InternetAccess), m_place.GetInternetAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.ParkingType), m_place.GetParkingTypes());
			}
			else if (IsShop)
			{
				CheckIfDescriptionListContentIsEmpty(TourismCore.Services.GetText("DetailSchedule"), m_place.Schedule);

				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.SpokenLanguage), m_place.GetSpokenLanguages());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.HandicappedAccess), m_place.GetHandicappedAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.InternetAccess), m_place.GetInternetAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.ParkingType), m_place.GetParkingTypes());
			}
			else if (IsAttraction)
			{
				CheckIfDescriptionListContentIsEmpty(TourismCore.Services.GetText("DetailSchedule"), m_place.Schedule);

				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.SpokenLanguage), m_place.GetSpokenLanguages());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.HandicappedAccess), m_place.GetHandicappedAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.InternetAccess), m_place.GetInternetAccess());
				
				CheckIfDescriptionListContentIsEmpty(attributes.GetAttributeText((int)AttributeRootEnum.ParkingType), m_place.GetParkingTypes());
			}
			
			// Custom for PlaceTypes
			
			// BIT's Schedule
			if (m_place.Type == CustomPlaceType.BIT)
			{
				CheckIfDescriptionListContentIsEmpty(TourismCore.Services.GetText("DetailSchedule"), m_place.GetBitScheduleLines());
			}
			
			// Toilette
			if (m_place.Type == CustomPlaceType.Toilette)
			{
				CheckIfDescriptionListContentIsEmpty(TourismCore.Services.GetText("DetailSchedule"), m_place.Schedule);
			}
			// Build the base description with html text
			var determinedDescription = m_place.GetSpecializedDetail (m_rootPresenter.AttributesMenuContext);
			// A major attraction's detail goes to the HTML content and the description text passed
			// to CreateDescription is empty; other places get the detail as the description.
			if (m_place.Type == CustomPlaceType.MajorAttraction)
			{
				m_view.SetHtmlContent(determinedDescription);
				m_view.CreateDescription ("", m_sectionTitles, m_sectionContents);
			}
			else
			{
				m_view.CreateDescription (determinedDescription, m_sectionTitles, m_sectionContents);
			}
		}

		/// <summary>
		/// A null or empty string adds nothing; a whitespace-only string is still added by this
		/// overload.
		/// </summary>
		void CheckIfDescriptionStringContentIsEmpty(string title, string content)
		{
			if (!string.IsNullOrEmpty(content))
			{
				m_sectionTitles.Add (title);
				m_sectionContents.Add(content);
			}
		}
		
		void CheckIfDescriptionStringContentIsEmpty(string title, string content, string formatString)
		{
			// Unlike the plain overload, a whitespace-only content is also skipped, and the
			// content is inserted into formatString at {0}.
			if (!string.IsNullOrEmpty(content) && content.Trim().Length>0)
			{
				m_sectionTitles.Add (title);
				m_sectionContents.Add(string.Format(formatString, content));
			}
		}
		
		void CheckIfDescriptionListContentIsEmpty(string title, List<string> content)
		{
			// Null or empty lists add nothing; one item is added as a plain string and two or more
			// as the list itself, so the view receives either type.
			if (content != null)
			{
				if(content.Count != 0)
				{
					if(content.Count > 1)
					{
						m_sectionTitles.Add (title);
						m_sectionContents.Add(content);
					}
					else if(content.Count == 1)
					{
						m_sectionTitles.Add (title);
						m_sectionContents.Add(content[0]);
					}
				}
			}
		}
		

		void BindActionButtons ()
		{
			// Pressed handlers are attached on every InitializeWithView call, so a second call
			// with the same view would add them again.
			m_view.GetActionButton (ActionButtonsEnum.CallBtn).Pressed += OnCallBtnTouched;
			m_view.GetActionButton (ActionButtonsEnum.NavigateBtn).Pressed += OnNavigateBtnTouched;
			m_view.GetActionButton (ActionButtonsEnum.WebsiteBtn).Pressed += OnWebBtnTouched;
		}

		void OnWebBtnTouched (IButton sender)
		{
			// Connectivity is checked again at tap time, since button visibility was fixed during
			// setup; offline shows an alert instead.
			if (TourismCore.Services.Network.IsInternetAvailable)
			{
				var wvPresenter = new WebViewPresenter (m_place.URL, m_place.Title);
				ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Web);
				TourismCore.Services.ViewFlow.NavigateTo (wvPresenter);
			}
			else
			{
				var alertView = TourismCore.Services.Device.NewAlert ();
				alertView.Show (TourismCore.Services.GetText ("SysNoConnectionBody"));
			}
		}

		void OnCallBtnTouched (IButton sender)
		{
			// The main phone is preferred over the toll-free number, and neither a call nor a
			// statistic happens when both are blank.
			if (!string.IsNullOrWhiteSpace (m_place.Phone)) {
				ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Phone);
				TourismCore.Services.Communicator.Call (m_place.Phone);
			} else if (!string.IsNullOrWhiteSpace (m_place.TollFreePhone)) {
				ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Phone);
				TourismCore.Services.Communicator.Call (m_place.TollFreePhone);
			}
		}

		void OnNavigateBtnTouched (IButton sender)
		{
			ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Navigate);
			// Routes from the user's current location to the place's coordinates, labelled with
			// the place title.
			TourismCore.Services.Communicator.NavigateTo (TourismCore.Services.UserLocator.UserLocation.Latitude,
			                                              TourismCore.Services.UserLocator.UserLocation.Longitude,
			                                              m_place.Title,
			                                              m_place.Coordinate.Latitude,
			                                              m_place.Coordinate.Longitude);
		}

		public bool HasLocation {
			get {
				var coord = m_place.Coordinate;
				// An empty coordinate counts as no location, which hides the navigate button.
				return !coord.IsEmpty ();
			}
		}

		public bool HasURL {
			get {
				return !string.IsNullOrEmpty (m_place.URL);
			}
		}

		public bool HasPhone {
			get {
				// Devices that cannot place calls report no phone even when the place has numbers.
				if (!TourismCore.Services.Device.CanPhone)
					return false;

				return !string.IsNullOrWhiteSpace (m_place.Phone)
					   || !string.IsNullOrWhiteSpace (m_place.TollFreePhone);
			}
		}

		#region Statistic and StatisticTracked Implementation

		public string StatisticCategory {
			get {
				return ELSATIAStatistic.MemberCategory;
			}
		}

		public string StatisticEntityId {
			get {
				// The place's external id identifies it in statistics, and its title names it.
				return m_place.ExternalId;
			}
		}

		public string StatisticEntityName {
			get {
				return m_place.Title;
			}
		}

		#endregion
	}
}
