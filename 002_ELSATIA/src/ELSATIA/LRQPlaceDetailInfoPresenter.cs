/*
 * Fills a place detail info view from the root presenter's place and region. The navigate, call
 * and website buttons show only when the place data and the device or network allow them, and
 * their handlers are wired here. Favorite state comes from FavoriteManager in the root presenter's
 * menu context, shows on the favorite button, and is flipped by a delayed toggle that isToggling
 * guards. Statistics are tracked for display, web, phone, navigate and favorite actions, with the
 * place's external id and title as the entity. InitializeWithView must run before any handler,
 * since they all use m_view or the root place.
 */
using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
    public class LRQPlaceDetailInfoPresenter : ICustomViewFlipperSource, IOTQStatisticTrackedView
    {
        private ILRQPlaceDetailInfoView m_view;
        private PlaceDetailPresenter m_rootPresenter;
        private FavoriteManager FavoriteManager = new FavoriteManager();
		/// <summary>
		/// True from a favorite touch until DisplayFavorite runs after the delayed toggle; touches
		/// in that span are ignored.
		/// </summary>
		private bool isToggling = false;

        public LRQPlaceDetailInfoPresenter(PlaceDetailPresenter rootPresenter)
        {
            m_rootPresenter = rootPresenter;
        }

        public void InitializeWithView(ILRQPlaceDetailInfoView view)
        {
            m_view = view;
            m_view.Banner.SetDataImage(m_rootPresenter.Region.Image);
            m_view.TitleLabel.Text = m_rootPresenter.Place.Title;
            m_view.RegionLabel.Text = Services.GetText("LRQStreetNamePrefix") + ": " + m_rootPresenter.Region.Title;
            // The address line shows only the main phone, not the toll-free number.
            m_view.AddressLabel.Text = m_rootPresenter.Place.MergedAddress + "\n" + m_rootPresenter.Place.Phone;

            // Button visibility is worked out once, here; the web handler checks the network again
            // when pressed.
            m_view.GetActionButton(ActionButtonsEnum.NavigateBtn).Visible = HasLocation && Services.Network.IsInternetAvailable;
            m_view.GetActionButton(ActionButtonsEnum.CallBtn).Visible = HasPhone;
            m_view.GetActionButton(ActionButtonsEnum.WebsiteBtn).Visible = HasURL && Services.Network.IsInternetAvailable;
            // The stored favorite status is copied into the place before DisplayFavorite, so the
            // button starts in the saved state.
            m_rootPresenter.Place.IsFavorite = FavoriteManager.Place.GetFavoriteStatus(m_rootPresenter.Place, GetMenuContext());
            DisplayFavorite();
            m_view.FavoriteButton.Touched += OnFavoriteTouched;

            BindControls();

            ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Display);
        }

        private void BindControls()
        {
            BindActionButtons();
        }

        private void BindActionButtons()
        {
            m_view.GetActionButton(ActionButtonsEnum.NavigateBtn).Pressed += OnNavigateBtnTouched;
            m_view.GetActionButton(ActionButtonsEnum.CallBtn).Pressed += OnCallBtnTouched;
            m_view.GetActionButton(ActionButtonsEnum.WebsiteBtn).Pressed += OnWebBtnTouched;
        }

        private void OnWebBtnTouched(IButton sender)
        {   
            // The network is checked again when pressed; without a connection an alert with the
            // no-connection text is shown in place of the web view.
            if (Services.Network.IsInternetAvailable)
            {
                var presenter = new WebViewPresenter(m_rootPresenter.Place.URL, m_rootPresenter.Place.Title);
                ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Web);
                Services.ViewFlow.NavigateTo(presenter);
            }
            else
            {
                IAlertView av = Services.Device.NewAlert();
                av.Show(Services.GetText("SysNoConnectionBody"));
            }
        }

        private void OnCallBtnTouched(IButton sender)
        {
            // The main phone comes first, and the toll-free number is dialed only when the main
            // phone is null or empty; with neither, nothing is dialed and no statistic is sent.
            if (!string.IsNullOrEmpty(m_rootPresenter.Place.Phone))
            {
                ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Phone);
                Services.Communicator.Call(m_rootPresenter.Place.Phone);
            }
            else if (!string.IsNullOrEmpty(m_rootPresenter.Place.TollFreePhone))
            {
                ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Phone);
                Services.Communicator.Call(m_rootPresenter.Place.TollFreePhone);
            }
        }

        private void OnNavigateBtnTouched(IButton sender)
        {   
            ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Navigate);
            // The route runs from the user's current location to the place's coordinates and is
            // labeled with the place title.
            Services.Communicator.NavigateTo(Services.UserLocator.UserLocation.Latitude, Services.UserLocator.UserLocation.Longitude, m_rootPresenter.Place.Title, m_rootPresenter.Place.Coordinate.Latitude, m_rootPresenter.Place.Coordinate.Longitude);
        }

        public void LoadSlideUrl(int index, IImage imageView)
        {
            // Every slide index shows the same place image; index is not used.
            imageView.SetDataImage(m_rootPresenter.Place.Image);
        }
        public void OnSlideShowTouched(IButton obj)
        {
        }

        private int? GetMenuContext()
        {
           // The menu type is cast to int, so this never returns null despite the nullable type.
           return (int)m_rootPresenter.MenuType;
        }

        private void OnFavoriteTouched(IButton obj)
        {
            if(!isToggling)
            {
                isToggling = true;
            	// The toggle is queued on the main thread through DelayedTask with 5 as the delay
            	// argument, and the guard stays set until it finishes.
            	DelayedTask.Execute(Services.Device.MainThread, ToggleFavorite, 5);
            }
        }

        void ToggleFavorite()
        {
            // The branch follows the place's current IsFavorite; DisplayFavorite then reads
            // IsFavorite again, so the button shows whatever value the manager calls leave there.
            if (!m_rootPresenter.Place.IsFavorite)
            {
                FavoriteManager.Place.AddToFavorite(m_rootPresenter.Place, GetMenuContext());
                // Only adding sends an add event, but both paths report the new favorite total.
                ELSATIAStatistic.TrackAddFavorite(this);
            }
            else
            {
                FavoriteManager.Place.RemoveFromFavorite(m_rootPresenter.Place, GetMenuContext());
            }

            DisplayFavorite();
            ELSATIAStatistic.TrackTotalFavorite(FavoriteManager.TotalFavorites);
        }

        private void DisplayFavorite()
        {

            m_view.FavoriteButton.Selected = m_rootPresenter.Place.IsFavorite;
            
            // Clearing the flag ends the guard set in OnFavoriteTouched; this also runs at first
            // display, when no toggle is pending.
            isToggling = false;
        }

        public bool HasLocation
        {
            get { return !m_rootPresenter.Place.Coordinate.IsEmpty(); }
        }
        public bool HasURL
        {
            get { return !string.IsNullOrEmpty(m_rootPresenter.Place.URL); }
        }
        public bool HasPhone
        {
            get
            {
                // Devices that cannot phone hide the call button whatever numbers the place has.
                if (Services.Device.CanPhone == false)
                {
                    return false;
                }
                // Either number is enough; null, empty or whitespace-only numbers don't count.
                return !string.IsNullOrWhiteSpace(m_rootPresenter.Place.Phone) || !string.IsNullOrWhiteSpace(m_rootPresenter.Place.TollFreePhone);
            }
        }

        public string StatisticCategory
        {
            get { return ELSATIAStatistic.MemberCategory; }
        }

        public string StatisticEntityId
        {
            get { return m_rootPresenter.Place.ExternalId; }
        }

        public string StatisticEntityName
        {
            get { return m_rootPresenter.Place.Title; }
        }
    }
}
