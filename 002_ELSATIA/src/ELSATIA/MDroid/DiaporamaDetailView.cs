/*
 * Shows a full-screen slideshow with an optional map over it. As the ISliderDelegate of its
 * CustomViewAnimator it builds each slide's image view on request and has the presenter's Source
 * load the image into it. Swipes move the flipper and report the new index to the presenter. The
 * map view and its presenter are created lazily and shown or hidden by ToggleMap, which also swaps
 * the two top-right buttons. Widgets reach the presenters only as IButton and ILabel adapters, and
 * lifecycle calls are passed to the map view once it exists.
 */
namespace ELSATIA.MDroid
{
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Widget;
    using Android.Animation;
    using Android.Views;
    using Android.Views.Animations;

    using NorleVel.Core.MDroid;
    using NorleVel.Core.UIAdapter;

    public class DiaporamaDetailView : RelativeLayout, ISliderDelegate, IDiaporamaView, IDiaporamaMapView
    {
        /// <summary>
        /// Wraps native widgets into the IButton, ILabel and IImage interfaces the presenters use.
        /// </summary>
        private DroidAdapterCollection Adapters;

        private ImageButton closeButton;
        private RelativeLayout infoOnlyContainer;
        private LinearLayout infoSlideContainer;
        private TextView descriptionLabel;
        private TextView slideCountLabel;
        private TextView currentSlideLabel;
        private TextView creditLabel;
        private ImageButton flipToMapButton;
        private ImageButton flipToSlideshowButton;

        /// <summary>
        /// Main presenter; its Source gives the slide count, start index, slide images and map
        /// data.
        /// </summary>
        private DiaporamaPresenter m_presenter;
        /// <summary>
        /// Created together with the map view: from the Source itself when it is a
        /// DiaporamaSummaryPresenter, otherwise from its CurrentPlace.
        /// </summary>
        private DiaporamaMapPresenter mapPresenter;

        private CustomViewAnimator viewFlipper;
        /// <summary>
        /// Null until first needed; read through the MapView property to create it on demand.
        /// </summary>
        private DiaporamaMapView mapView;

        public DiaporamaDetailView(Context ctx, DiaporamaPresenter presenter)
            : base(ctx)
        {
            this.Adapters = new DroidAdapterCollection();

            // Stored before CreateUIControls because LoadSlides there immediately calls back
            // GetViewByIndex, which reads the presenter.
            this.m_presenter = presenter;

            this.CreateUIControls();
        }

        /// <summary>
        /// Creates the map view on first access; OnCreate and ToggleMap both go through it.
        /// </summary>
        private DiaporamaMapView MapView
        {
            get
            {
                if (this.mapView == null)
                {
                    this.CreateMapView();
                }

                return this.mapView;
            }
        }

        /// <summary>
        /// Releases the slides only; the map view is released through OnDestroy.
        /// </summary>
        public void Clean()
        {
            this.viewFlipper.Clean();
        }

        /// <summary>
        /// Builds the flipper with its start slide and creates the buttons, labels and info bar;
        /// their positions are set in UpdateLayout.
        /// </summary>
        private void CreateUIControls()
        {
            this.SetBackgroundColor(Color.Black);

            this.viewFlipper = new CustomViewAnimator(this.Context, this); 
            this.viewFlipper.SetPadding(0, 0, 0, 0);
            this.viewFlipper.LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
            // Loading here fills the start slot at once through GetViewByIndex.
            this.viewFlipper.LoadSlides(this.m_presenter.Source.SlidesCount, this.m_presenter.Source.StartAtIndex);

            this.closeButton = new ImageButton(this.Context);
            this.closeButton.LayoutParameters = new RelativeLayout.LayoutParams(40.Dip(), 40.Dip());
            ViewStyle.OrangeButton(this.closeButton);
            this.closeButton.SetImageResource(Resource.Drawable.btn_close);

            this.flipToMapButton = new ImageButton(this.Context);
            this.flipToMapButton.LayoutParameters = new RelativeLayout.LayoutParams(40.Dip(), 40.Dip());
            ViewStyle.OrangeButton(this.flipToMapButton);
            this.flipToMapButton.SetImageResource(Resource.Drawable.btn_map);
            
            this.flipToSlideshowButton = new ImageButton(this.Context);
            ViewStyle.OrangeButton(this.flipToSlideshowButton);
            this.flipToSlideshowButton.SetImageResource(Resource.Drawable.btn_slideshow);
            this.flipToSlideshowButton.LayoutParameters = new RelativeLayout.LayoutParams(40.Dip(), 40.Dip());
            // Starts hidden; ToggleMap decides when it is shown.
            this.flipToSlideshowButton.Visibility = ViewStates.Gone;

            // INFO (description + slide count)
            this.infoOnlyContainer = new RelativeLayout(this.Context);
            this.infoOnlyContainer.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, 40.Dip());
            this.infoOnlyContainer.SetPadding(3.Dip(), 0, 0, 0);
            this.infoOnlyContainer.SetBackgroundColor(Color.Transparent);
 
            this.infoSlideContainer = new LinearLayout(this.Context);
            this.infoSlideContainer.Orientation = Orientation.Horizontal;
            this.infoSlideContainer.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, 50.Dip());
            // Semi-transparent black, alpha 200 of 255, behind the slide number and text.
            this.infoSlideContainer.SetBackgroundColor(Color.Argb(200, 0, 0, 0));

            this.currentSlideLabel = new TextView(this.Context);
            this.currentSlideLabel.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            ViewStyle.NewTextStyle(28.0f, ViewStyle.CustomColor.Orange, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal).ApplyTo(this.currentSlideLabel);
            this.currentSlideLabel.SetPadding(5.Dip(), 0, 0, 0);
            this.currentSlideLabel.Gravity = GravityFlags.Right;

            this.slideCountLabel = new TextView(this.Context);
            this.slideCountLabel.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            ViewStyle.NewTextStyle(28.0f, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal).ApplyTo(this.slideCountLabel);
            this.slideCountLabel.Gravity = GravityFlags.Left;

            this.descriptionLabel = new TextView(this.Context);
            this.descriptionLabel.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            ViewStyle.NewTextStyle(14.0f, Color.White, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal).ApplyTo(this.descriptionLabel);
            this.descriptionLabel.Gravity = GravityFlags.Right;

            this.creditLabel = new TextView(this.Context);
            this.creditLabel.LayoutParameters = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            ViewStyle.NewTextStyle(11.0f, Color.White, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal).ApplyTo(this.creditLabel);
            this.creditLabel.Gravity = GravityFlags.Right;

            // Description at the top left, credit right-aligned under it.
            this.infoOnlyContainer.MoveToTopLeft(this.descriptionLabel, 0, 2);
            this.infoOnlyContainer.AlignRightUnder(this.creditLabel, this.descriptionLabel, 0);

            // Left to right: description and credit, current slide number, slide count.
            this.infoSlideContainer.AddView(this.infoOnlyContainer);
            this.infoSlideContainer.AddView(this.currentSlideLabel);
            this.infoSlideContainer.AddView(this.slideCountLabel);
        }

        /// <summary>
        /// A rightward fling goes back one slide, wrapping from the first to the last, then reports
        /// the new index to the presenter; with one slide the flipper stays put and the presenter
        /// still receives the current index.
        /// </summary>
        public void RightSwipe()
        {
            this.viewFlipper.ShowPrevious();
            this.m_presenter.OnSlideChanged(this.viewFlipper.DisplayedChild);
        }

        /// <summary>
        /// Mirror of RightSwipe: advances one slide, wrapping from the last to the first.
        /// </summary>
        public void LeftSwipe()
        {
            this.viewFlipper.ShowNext();
            this.m_presenter.OnSlideChanged(this.viewFlipper.DisplayedChild);
        }

        /// <summary>
        /// Called by CustomViewAnimator whenever a slot is filled, so each call builds a new image
        /// view; the Source loads slide index into it through the image adapter, and the returned
        /// container becomes the slot's content.
        /// </summary>
        public View GetViewByIndex(int index)
        {
            ImageWithLoadingView img = new ImageWithLoadingView(this.Context, ImageView.ScaleType.FitCenter);
            img.SetClipChildren(true);
            this.m_presenter.Source.LoadSlideAt(index, this.Adapters.GetImage(img.ImageView));
            return img;
        }

        /// <summary>
        /// Part of the view interface; this view does nothing with the count.
        /// </summary>
        public void LoadThumbnailPageCount(int pagesCount)
        {
        }

        /// <summary>
        /// The first call builds the map presenter and a hidden map view; later calls only bind the
        /// existing presenter to the existing view again.
        /// </summary>
        private void CreateMapView()
        {
            // if we don't have the mapView yet, create it
            if (this.mapView == null)
            {
                if (this.m_presenter.Source is DiaporamaSummaryPresenter)
                {
                    this.mapPresenter = new DiaporamaMapPresenter(
                        (DiaporamaSummaryPresenter)this.m_presenter.Source, null);
                }
                else
                {
                    this.mapPresenter = new DiaporamaMapPresenter(this.m_presenter.Source.CurrentPlace, null);
                }

                this.mapView = new DiaporamaMapView(this.Context, this.mapPresenter);
                this.mapView.LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
                // Kept hidden until ToggleMap shows it.
                this.mapView.Visibility = ViewStates.Gone;
                this.AddView(this.mapView, 1);
            }

            // init the presenter
            else
            {
                this.mapPresenter.InitializeWithView(this.mapView);
            }
        }

        /// <summary>
        /// Whether the map existed is checked before reading MapView, because that getter creates
        /// it; on the first call the map is created hidden, so the show branch runs without
        /// rebinding its presenter.
        /// </summary>
        public void ToggleMap()
        {
            // check if we have taken the mapView out the view
            bool wasMapAlreadyCreated = this.mapView != null;

            // if we are in map mode, displayed map
            if (this.MapView.Visibility == ViewStates.Visible)
            {
                this.RemoveMapView();
                // activate the diapo btn so we can see the map
                this.flipToMapButton.Visibility = ViewStates.Visible;
                // Leaving the map: the slideshow button stays visible only when the source has no
                // map.
                if (this.m_presenter.Source.HasMap)
                {
                    this.flipToSlideshowButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    this.flipToSlideshowButton.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                // An existing map gets its presenter bound to it again before it is shown; a map
                // just created by the getter skips this.
                if (wasMapAlreadyCreated)
                {
                    this.CreateMapView();
                }

                this.flipToSlideshowButton.Visibility = ViewStates.Visible;
                // Showing the map: the map button stays visible only when the source has a map.
                if (this.m_presenter.Source.HasMap)
                {
                    this.flipToMapButton.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.flipToMapButton.Visibility = ViewStates.Gone;
                }

                this.DisplayMapView();
            }
        }

        private void DisplayMapView()
        {
            this.mapView.Visibility = ViewStates.Visible;
        }

        private void RemoveMapView()
        {
            this.mapView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// This and the properties below each return an adapter for one widget from Adapters, so
        /// the presenter handles widgets only through IButton and ILabel.
        /// </summary>
        public IButton CloseButton
        {
            get
            {
                return this.Adapters.GetButton(this.closeButton);
            }
        }

        public ILabel SlideCountLabel
        {
            get
            {
                return this.Adapters.GetLabel(this.slideCountLabel);
            }
        }

        public ILabel CurrentSlideLabel
        {
            get
            {
                return this.Adapters.GetLabel(this.currentSlideLabel);
            }
        }

        public ILabel DescriptionLabel
        {
            get
            {
                return this.Adapters.GetLabel(this.descriptionLabel);
            }
        }

        public ILabel CreditLabel
        {
            get
            {
                return this.Adapters.GetLabel(this.creditLabel);
            }
        }

        public IButton FlipToMapButton
        {
            get
            {
                return this.Adapters.GetButton(this.flipToMapButton);
            }
        }

        public IButton FlipToSlideshowButton
        {
            get
            {
                return this.Adapters.GetButton(this.flipToSlideshowButton);
            }
        }

        /// <summary>
        /// Both flip buttons sit at the same top-right spot; the visibility set by ToggleMap
        /// decides which one is seen.
        /// </summary>
        public void UpdateLayout()
        {
            this.MoveToTopLeft(this.viewFlipper, 0, 0);
            this.MoveToTopLeft(this.closeButton, 10, 10);
            this.MoveToTopRight(this.flipToMapButton, 10, 10);
            this.MoveToTopRight(this.flipToSlideshowButton, 10, 10);
            this.MoveToBottomRight(this.infoSlideContainer, 10, 0);
        }

        #region IDiaporamaDetailView Members
        /// <summary>
        /// Unlike the other lifecycle methods, this one goes through MapView and so creates the map
        /// view if it does not exist yet.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState)
        {
            this.MapView.OnCreate(savedInstanceState);
        }

        public void OnDestroy()
        {
            // This and the remaining lifecycle calls reach the map only once it has been created;
            // otherwise they do nothing.
            if (this.mapView == null) return;
            this.mapView.OnDestroy();
        }

        public void OnEnterAmbient(Bundle ambientDetails)
        {
            if (this.mapView == null) return;
            this.mapView.OnEnterAmbient(ambientDetails);
        }

        public void OnExitAmbient()
        {
            if (this.mapView == null) return;
            this.mapView.OnExitAmbient();
        }

        public void OnLowMemory()
        {
            if (this.mapView == null) return;
            this.mapView.OnLowMemory();
        }

        public void OnPause()
        {
            if (this.mapView == null) return;
            this.mapView.OnPause();
        }

        public void OnResume()
        {
            if (this.mapView == null) return;
            this.mapView.OnResume();
        }

        public void OnSaveInstanceState(Bundle outState)
        {
            if (this.mapView == null) return;
            this.mapView.OnSaveInstanceState(outState);
        }
        #endregion
    }
}
