/*
 * Presents the detail screen of one event post and also serves as the slide source for its image
 * slideshow. InitializeWithView fills the view once: it decides slideshow availability from
 * network state and the post's images, composes the address text from the number of places, builds
 * the description sections, sets button visibility and binds handlers, then records a display
 * statistic. The section lists, slideshow flags and favorite state live on the presenter, and the
 * diaporama callbacks and button handlers read them later. CheckIfSlideShowIsEnabled must run
 * before anything reads SlidesCount or the slideshow flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
    public class EventDetailInfoPresenter : IDiaporamaSource, ICustomViewFlipperSource, IOTQStatisticTrackedView
    {
        private IEventDetailInfoView m_view;       
        private DiaporamaPresenter m_diaporamaPresenter;
        private PostEx m_post;
        /// <summary>
        /// Paired lists filled by BuildDescription: the title at index i labels the content at
        /// index i, which is either a single string or a whole List&lt;string&gt;.
        /// </summary>
        private List<string> m_sectionTitles = new List<string>();
        private List<object> m_sectionContents = new List<object>();
        // Favorite management
        FavoriteManager FavoriteManager = new FavoriteManager();
        /// <summary>
        /// Set when a favorite tap is accepted and cleared by DisplayFavorite, so taps that arrive
        /// before the delayed toggle has run are ignored.
        /// </summary>
        bool isToggling = false;

        /// <summary>
        /// Both flags are computed by CheckIfSlideShowIsEnabled: large means the image is fetched
        /// from ImageUrl, and small means the image data stored on the post is shown.
        /// </summary>
        public bool IsLargeSlideShowEnabled = false;
        public bool IsSmallSlideShowEnabled = false;

        public EventDetailInfoPresenter(Post post)
        {
            // The as-cast leaves m_post null when the post is not a PostEx.
            m_post = post as PostEx;
        }

        public void InitializeWithView(IEventDetailInfoView view)
        {
            m_view = view;

            // Runs first because the SlideShowButton visibility and the thumbnail page count below
            // both depend on the flags it sets.
            CheckIfSlideShowIsEnabled();
            m_view.TitleLabel.Text = m_post.Title;

            BuildDescription();

            // The address text depends on the place count. With one place it is the categories,
            // that place's title and AddressAndPhones; with several, the categories and the
            // localized ManyPlaces text; with none, the categories and the post's own
            // AddressAndPhones.
            if (m_post.AnonymousPlaces.Count == 1)
            {
                // This is a single place event
                m_view.AddressLabel.Text = string.Join("\n", new string[] { m_post.PostCategories, m_post.AnonymousPlaces[0].Title, m_post.AddressAndPhones });
            }

            else if (m_post.AnonymousPlaces.Count > 1)
            {
                m_view.AddressLabel.Text = string.Join("\n", new string[] { m_post.PostCategories, Services.GetText("ManyPlaces") });
            }

            else
            {
                m_view.AddressLabel.Text = string.Join("\n", new string[] { m_post.PostCategories, m_post.AddressAndPhones });
            }

            var lang = Services.Device.CurrentLanguage == LanguageEnum.French ? "fr" : "en";
            // The banner image is chosen by UI language: French gets the fr file and every other
            // language the en file. It is always loaded but shown only when the post is canceled.
            m_view.CanceledBanner.SetFileImage(string.Format("Resource/Final/Listing/img-cancel-{0}.png", lang));
            m_view.CanceledBanner.Visible = m_post.IsCanceled;

            m_view.SlideShowButton.Touched += OnSlideShowTouched;
            m_view.SlideShowButton.Visible = IsLargeSlideShowEnabled;

            m_view.GetActionButton(ActionButtonsEnum.CallBtn).Visible = HasPhone;
            // The website and navigation buttons need the network at setup time. Navigation also
            // needs exactly one place, which OnNavigateBtnTouched relies on when it takes the
            // first place.
            m_view.GetActionButton(ActionButtonsEnum.WebsiteBtn).Visible = HasURL && Services.Network.IsInternetAvailable;
            m_view.GetActionButton(ActionButtonsEnum.NavigateBtn).Visible = m_post.AnonymousPlaces.Count == 1 && Services.Network.IsInternetAvailable;

            // Favorite status is read from FavoriteManager under the Event menu context and stored
            // on the post before DisplayFavorite shows it.
            m_post.IsFavorite = FavoriteManager.Post.GetFavoriteStatus(m_post, GetMenuContext());
            DisplayFavorite();
            m_view.FavoriteButton.Touched += OnFavoriteTouched;            

            // To remove annoying minor title revealer animation
            m_view.UpdateLayout();

            BindActionButtons();

            // Load page control view
            m_view.LoadThumbnailPageCount(SlidesCount);

            ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Display);
        }       

        void BindActionButtons()
        {
            // The call and navigate handlers are attached unconditionally, since their buttons are
            // hidden when unusable; the website handler is attached only when the post has a URL.
            m_view.GetActionButton(ActionButtonsEnum.CallBtn).Pressed += OnCallBtnTouched;
            m_view.GetActionButton(ActionButtonsEnum.NavigateBtn).Pressed += OnNavigateBtnTouched;

            if (HasURL)
            {
                m_view.GetActionButton(ActionButtonsEnum.WebsiteBtn).Pressed += OnWebBtnTouched;
            }
        }

        int? GetMenuContext()
        {
            return (int?)MenuTypeEnum.Event;
        }

        /// <summary>
        /// Ignores taps while a toggle is pending, and otherwise schedules ToggleFavorite on the
        /// main thread through DelayedTask with a delay argument of 5.
        /// </summary>
        void OnFavoriteTouched(IButton obj)
        {
            if (!isToggling)
            {
                isToggling = true;
                DelayedTask.Execute(Services.Device.MainThread, ToggleFavorite, 5);
            }
        }

        /// <summary>
        /// Adds or removes the favorite according to the current IsFavorite value. This method does
        /// not change IsFavorite itself, so the button state shown afterwards is whatever the
        /// FavoriteManager call left on the post. Only additions are tracked individually; the
        /// total count is tracked after either branch.
        /// </summary>
        void ToggleFavorite()
        {
            if (!m_post.IsFavorite)
            {
                FavoriteManager.Post.AddToFavorite(m_post, GetMenuContext());
                ELSATIAStatistic.TrackAddFavorite(this);
            }
            else
            {
                FavoriteManager.Post.RemoveFromFavorite(m_post, GetMenuContext());
            }
            DisplayFavorite();

            ELSATIAStatistic.TrackTotalFavorite(FavoriteManager.TotalFavorites);
        }

        /// <summary>
        /// Also releases the isToggling guard, which lets OnFavoriteTouched accept new taps again.
        /// </summary>
        void DisplayFavorite()
        {
            m_view.FavoriteButton.Selected = m_post.IsFavorite;
            isToggling = false;
        }

        // Used for diaporama
        public string Description { get; private set; }
        public string Credit { get; private set; }

        public int StartAtIndex
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Clears credit and description for any index, so the slideshow shows images without text.
        /// </summary>
        public void LoadSlideTextAt(int index)
        {
            Credit = string.Empty;
            Description = string.Empty;
        }

        public bool HasSlide
        {
            get
            {
                return SlidesCount > 0;
            }
        }

        public void LoadSlideAt(int index, IImage imageView)
        {
            LoadSlideUrl(index, imageView);
        }

        /// <summary>
        /// Yields at most one slide. Online with an ImageUrl, both flags are true and the count is
        /// 1. Offline with GotImage set, only the small flag is true and the count is still 1.
        /// Offline without an image, or online without an ImageUrl, the count is 0.
        /// </summary>
        public int SlidesCount
        {
            get
            {
                if (IsLargeSlideShowEnabled)
                {
                    if (string.IsNullOrEmpty(m_post.ImageUrl))
                    {
                        return 0;
                    }

                    return 1;
                }

                if (IsSmallSlideShowEnabled)
                {
                    return 1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Online, both flags follow whether ImageUrl is non-empty. Offline, the large slideshow is
        /// off and the small one depends only on GotImage.
        /// </summary>
        void CheckIfSlideShowIsEnabled()
        {
            if (Services.Network.IsInternetAvailable)
            {
                IsLargeSlideShowEnabled = !string.IsNullOrEmpty(m_post.ImageUrl);
                IsSmallSlideShowEnabled = IsLargeSlideShowEnabled;
            }
            else
            {
                IsLargeSlideShowEnabled = false;
                IsSmallSlideShowEnabled = m_post.GotImage;
            }
        }

        public bool HasCoordinate
        {
            get
            {
                return false;
            }
        }

        public bool HasMap
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Null when the post has no places.
        /// </summary>
        public PlaceEx CurrentPlace
        {
            get
            {
				return m_post.AnonymousPlaces.FirstOrDefault();
            }
        }

        /// <summary>
        /// The large path ignores index and loads ImageUrl into the view through an image loader
        /// with the slideshow fallback resource. The small path only fills slide 0 from the image
        /// bytes held on the post. Otherwise the view is left untouched.
        /// </summary>
        public void LoadSlideUrl(int index, IImage imageView)
        {
            if (IsLargeSlideShowEnabled)
            {
                var imageTarget = new ImageTarget(imageView);
                var imageLoader = Services.NewImageLoader(null,                    
                    ResourceString.SlideshowFallback,
                    imageTarget);

                imageLoader.LoadImageFromURL(m_post.ImageUrl, true);
            }
            else if (IsSmallSlideShowEnabled && index == 0)
            {
                imageView.SetDataImage(m_post.Image);
            }
        }

        /// <summary>
        /// Opens the slideshow only when the large flag is set. The DiaporamaPresenter is created
        /// on the first tap and reused afterwards, with this presenter as its slide source.
        /// </summary>
        public void OnSlideShowTouched(IButton obj)
        {
            if (IsLargeSlideShowEnabled)
            {
                if (m_diaporamaPresenter == null)
                    m_diaporamaPresenter = new DiaporamaPresenter(this);

                ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Slideshow);
                Services.ViewFlow.NavigateTo(m_diaporamaPresenter);
            }
        }

        /// <summary>
        /// Returns the place title alone, or the title and AddressAndPhones on separate lines when
        /// AddressAndPhones is non-empty.
        /// </summary>
        string BuildTitleAddress(PlaceEx place)
        {
            if (!string.IsNullOrEmpty(place.AddressAndPhones))
            {
                return string.Join("\n", new string[] { place.Title, place.AddressAndPhones });
            }
            else
            {
                return place.Title;
            }
        }

        /// <summary>
        /// Extra sections are added only for posts of type Event, in this order: note, schedule,
        /// price, spoken languages and, with more than one place, a place list. Other post types
        /// pass just Detail and whatever the section lists already hold.
        /// </summary>
        void BuildDescription()
        {
            if (m_post.Type == PostTypeEnum.Event)
            {
                AttributeList attributeStore = Services.ModelQuery.Common.GetAllAttributes();
                // Add informational bonus
                CheckIfDescriptionListContentIsEmpty(Services.GetText("EventNote"), new List<string> { m_post.Note });
                CheckIfDescriptionListContentIsEmpty(Services.GetText("DetailSchedule"), m_post.GetSchedule());
                CheckIfDescriptionListContentIsEmpty(Services.GetText("EventPrice"), m_post.GetCost());
                // The spoken-language section title is the text of the SpokenLanguage root
                // attribute from the shared attribute list, not a localized string key.
                CheckIfDescriptionListContentIsEmpty(attributeStore.GetAttributeText(((int)AttributeRootEnum.SpokenLanguage)), m_post.GetSpokenLanguages());

                if (m_post.AnonymousPlaces.Count > 1)
                    CheckIfDescriptionListContentIsEmpty(Services.GetText("DetailPlace"), 
                        m_post.AnonymousPlaces.Select(x => BuildTitleAddress(x)).ToList());
            }

            m_view.CreateDescription(m_post.Detail, m_sectionTitles, m_sectionContents);
        }


        /// <summary>
        /// Appends the title and content pair only when content is non-empty.
        /// </summary>
        void CheckIfDescriptionStringContentIsEmpty(string title, string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                m_sectionTitles.Add(title);
                m_sectionContents.Add(content);
            }
        }

        /// <summary>
        /// Same rule, but stores content passed through string.Format with formatString, so the
        /// content appears only where formatString has a {0} placeholder.
        /// </summary>
        void CheckIfDescriptionStringContentIsEmpty(string title, string content, string formatString)
        {
            if (!string.IsNullOrEmpty(content))
            {
                m_sectionTitles.Add(title);
                m_sectionContents.Add(string.Format(formatString, content));
            }
        }

        /// <summary>
        /// A null or empty list adds nothing. A list of two or more items is stored whole, even if
        /// its items are empty. A single item is stored as a plain string, and only when it is
        /// non-empty. For example, the note is wrapped as a one-item list, so a null Note gives a
        /// null content[0] and no note section.
        /// </summary>
        void CheckIfDescriptionListContentIsEmpty(string title, List<string> content)
        {
            if (content != null)
            {
                if(content.Count > 1)
                {
                    m_sectionTitles.Add(title);
                    m_sectionContents.Add(content);
                }
                else if (content.Count == 1)
                {
                    if(!string.IsNullOrEmpty(content[0]))
                    {
                        m_sectionTitles.Add(title);
                        m_sectionContents.Add(content[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Checks the network again at tap time, because connectivity can change after the button
        /// was shown; without a connection it shows the no-connection alert instead of navigating.
        /// </summary>
        void OnWebBtnTouched(IButton sender)
        {
            if (Services.Network.IsInternetAvailable)
            {
                var webView = new WebViewPresenter(m_post.URL, m_post.Title);
                ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Web);
                Services.ViewFlow.NavigateTo(webView);
            }
            else
            {
                var alert = Services.Device.NewAlert();
                alert.Show(Services.GetText("SysNoConnectionBody"));
            }
        }

        /// <summary>
        /// Prefers Phone over TollFreePhone and dials at most one number. With neither set, nothing
        /// happens and no statistic is tracked.
        /// </summary>
        void OnCallBtnTouched(IButton sender)
        {
            if (!string.IsNullOrEmpty(m_post.Phone))
            {
                ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Phone);
                Services.Communicator.Call(m_post.Phone);
            }
            else if (!string.IsNullOrEmpty(m_post.TollFreePhone))
            {
                ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Phone);
                Services.Communicator.Call(m_post.TollFreePhone);
            }
        }

        /// <summary>
        /// Routes from the user's current location to the first place's coordinate, labelled with
        /// the place title. It assumes at least one place, which the button's visibility rule of
        /// exactly one place provides.
        /// </summary>
        void OnNavigateBtnTouched(IButton sender)
        {
            ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Navigate);
            var place = m_post.AnonymousPlaces.First();

            Services.Communicator.NavigateTo(Services.UserLocator.UserLocation.Latitude,
                Services.UserLocator.UserLocation.Longitude,
                place.Title,
                place.Coordinate.Latitude,
                place.Coordinate.Longitude);
        }

        public Post Post
        {
            get
            {
                return m_post;
            }

            // A direct cast, so assigning a Post that is not a PostEx throws InvalidCastException,
            // unlike the constructor's as-cast.
            set
            {
                m_post = (PostEx)value;
            }
        }

        public bool HasURL
        {
            get
            {
                return m_post.HasUrl;
            }
        }

        /// <summary>
        /// False on devices that cannot phone; otherwise true if either number has non-whitespace
        /// text.
        /// </summary>
        public bool HasPhone
        {
            get
            {
                if (!Services.Device.CanPhone)
                    return false;
                else
                    return !string.IsNullOrWhiteSpace(m_post.Phone) || !string.IsNullOrWhiteSpace(m_post.TollFreePhone);
            }
        }

        /// <summary>
        /// These three values are what the presenter offers as IOTQStatisticTrackedView, and the
        /// presenter passes itself to each ELSATIAStatistic tracking call.
        /// </summary>
        public string StatisticCategory
        {
            get { return ELSATIAStatistic.EventCategory; }
        }

        public string StatisticEntityId
        {
            get { return m_post.ExternalId; }
        }

        public string StatisticEntityName
        {
            get { return m_post.Title; }
        }
    }
}
