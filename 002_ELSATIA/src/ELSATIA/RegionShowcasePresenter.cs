/*
 * Shows one region's showcase: a title, a description built from the detail, URL and alternate
 * descriptions, and a slideshow of the region image plus slide URLs. As an IDiaporamaSource it
 * feeds a DiaporamaPresenter that is created on first use. As an IStateRestorable it saves only
 * the region id and reloads the region from it. A presenter made with the parameterless
 * constructor needs RestoreFromState before InitializeWithView, because m_region is read there.
 */
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using TourismCore;
using NorleVel.Core.UIAdapter;
using CommonELSATIA;

namespace ELSATIA
{
    public class RegionShowcasePresenter : IInnerListRootPresenter, IDiaporamaSource, IStateRestorable, IOTQStatisticTrackedView
    {
        IRegionShowcaseView m_view;
        DiaporamaPresenter m_diaporamaPresenter;
        /// <summary>
        /// Key under which the region id is saved and read back for state restoration.
        /// </summary>
        public static readonly string RegionIdKey = "RegionIdKey";

        int regionId;
        RegionEx m_region;

        public RegionShowcasePresenter(int regionId)
        {
            this.regionId = regionId;
            // Records the restore state and loads the region before any view is bound.
            Initialize();

        }

        public RegionShowcasePresenter()
        {
        }

        /// <summary>
        /// Shared by both entry paths; regionId must already be set.
        /// </summary>
        void Initialize()
        {
            RestoreState = new RestoreState();
            RestoreState.SetState(RegionIdKey, regionId);
            m_region = (RegionEx)TourismCore.Services.ModelQuery.Region.GetRegionById(regionId);  
        }

        public int? RegionId
        {
            get
            {
                // Non-null once a region is loaded, which makes MenuListPresenter list that
                // region's menus instead of the home top level.
                return m_region == null ? null : (int?)m_region.Id;
            }
        }

        public void  InitializeWithView(IRegionShowcaseView view) 
        {
            m_view = view;

            view.CreateMenu();

            view.TitleLabel.Text = m_region.Title;

            string addDescription = string.Empty;
            foreach (var url in m_region.GetAlternateDescriptions())
                addDescription += url;

            // The URL line is added only when a URL exists; e.g. Detail "D", URL "U" and no
            // alternates give D<br/>U<br/><br/>.
            if (string.IsNullOrEmpty(m_region.URL))
                view.Description = m_region.Detail + "<br/><br/>" + addDescription;
            else
                view.Description = m_region.Detail + "<br/>" + m_region.URL + "<br/><br/>" + addDescription;

            // The slide count depends on connectivity at the moment the view is bound.
            m_view.GotSlides = SlidesCount > 0;
            m_view.SlideShowButton.Touched += OnSlideShowTouched;
            
            m_view.SlideShowButton.Visible = HasSlide;
            m_view.LoadThumbnailPageCount(SlidesCount);

            ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Display);
		
		}

        public void LoadSlideUrl(int index, IImage imageView)
        {  
            // With an image, index 0 is the embedded image and later indexes shift by one into the
            // slide URLs; e.g. an image and 3 URLs while online give 4 slides, and index 2 loads
            // URL index 1.
            if (index == 0 && m_region.GotImage)
                imageView.SetDataImage(m_region.Image);
            else
            {
                int imageCount = m_region.GotImage ? 1 : 0;
                ImageTarget target = new ImageTarget(imageView);
                ImageLoader imgLoader = Services.NewImageLoader(null, ResourceString.SlideshowFallback, target);

                imgLoader.LoadImageFromURL(m_region.GetSlideUrls().ElementAt(index - imageCount).Text,true);
            }

        }

        public void OnSlideShowTouched(IButton obj)
        { 
            // Created on the first tap and reused on later taps.
            if (m_diaporamaPresenter == null)
                m_diaporamaPresenter = new DiaporamaPresenter(this);

            ELSATIAStatistic.TrackViewAction(this, ELSATIAStatisticAction.Slideshow);
            Services.ViewFlow.NavigateTo(m_diaporamaPresenter);
        }

        public bool ShouldLoadUrl(string scheme, string url)
        {
            return ResourceString.ShouldLoadUrl(scheme, url);
        }

        public bool ShouldLoadUrl(string url)
        {
            return ResourceString.ShouldLoadUrl(ResourceString.GetStringUrlScheme(url), url);
        }

        public string Description { get; private set; }

        public string Credit { get; private set; }

        public int StartAtIndex
        {
            get { return m_view.CurrentSlide; }
        }

        public void LoadSlideTextAt(int index)
        {
            // Slides carry no text, so both are cleared for every index.
            Credit = string.Empty;
            Description = string.Empty;
        }

        public bool HasSlide
        {
            get { return SlidesCount > 0; }
        }

        public void LoadSlideAt(int index, IImage imageView)
        {
            LoadSlideUrl(index, imageView);
        }

        public int SlidesCount
        {
            get 
            {
                int result = m_region.GotImage? 1 : 0;

                // Remote slides count only while online; offline, only the embedded image, if
                // there is one, is offered.
                if (Services.Network.IsInternetAvailable) result += m_region.GetSlideUrls().Count;
                return result;
            }
        }

        public bool HasCoordinate
        {
            get { return false; }
        }

        public bool HasMap
        {
            get { return false; }
        }

        public PlaceEx CurrentPlace
        {
            get { return null; }
        }

        public string ControllerTitle
        {
            get { return m_region.Title; }
        }

        public IInnerListPresenter View
        {
            get { return m_view; }
        }

        public void RestoreFromState(RestoreState state)
        {
            // Reads back the saved id and repeats the constructor's initialization.
            regionId = state.ReadInt(RegionIdKey);
            Initialize();
        }

        public RestoreState RestoreState {get; private set;}
        public List<string> RestoreKeys
        {
            get { return new List<string>() { RegionIdKey }; }
        }


        public string StatisticCategory
        {
            get { return ELSATIAStatistic.MemberCategory; }
        }

        public string StatisticEntityId
        {
            get { return m_region.Id.ToString(); }
        }

        public string StatisticEntityName
        {
            get { return m_region.Title; }
        }
    }

}
