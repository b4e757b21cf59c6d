/*
 * Builds the shared parts of a place's info tab. These are a scrolling RelativeLayout, a framed
 * image slideshow with a zoom button and page dots, a header area with a separator, and a row of
 * action buttons ending in a favorite button. Subclasses call the Create methods to build these
 * views and then place them themselves. CreateMainLayout must run before anything is laid into
 * generalLayout, and CreateActionButtonContainer sets up both the container and the dictionary
 * that CreateActionButtons fills. The slideshow starts and stops with the tab's appear and
 * disappear events, asks FlipperSource to load each slide's image, and mirrors its current slide
 * in the page control.
 */
using System.Collections.Generic;
using NorleVel.Core.MDroid;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Graphics;

namespace ELSATIA.MDroid
{
	public class ELSATIABaseDetailInfoView : TabBarChildViewBase,ISliderDelegate, ICleanable
	{
		/// <summary>
		/// Slideshow size in dip; CreateViewFlipper applies it to the flipper, to the frame overlay
		/// and to the page control's width.
		/// </summary>
		protected int slideShowWidth = 145;
		protected int slideShowHeight = 107;
		protected int sideMargin = 7;

		protected PageControl pageControl;
		CustomViewAnimator viewFlipper;
		protected ICustomViewFlipperSource FlipperSource;
		ImageButton m_slideShowButton;
		protected ImageButton m_favoriteButton;
		protected LinearLayout m_buttonContainerView;
		protected Dictionary <ActionButtonsEnum, Button> m_buttons;
		protected RelativeLayout	slideShowContainer;

		protected FilterSeparator	buttonLine;
		protected FilterSeparator	headerLine;
		protected RelativeLayout m_headerContainerView;
		protected	View		imageFrameView;
		protected ScrollView	scrollView;
		protected RelativeLayout	generalLayout;

		/// <summary>
		/// Hooks flipping to the tab's visibility, so CreateViewFlipper must have run before the
		/// tab is first shown or hidden.
		/// </summary>
		public ELSATIABaseDetailInfoView (Context context, ICustomViewFlipperSource flipperSource) : base (context)
		{
			FlipperSource = flipperSource;
			ViewAppears += ViewDidAppear;
			ViewDisappears += ViewDidDisappear;
		}

		protected virtual void ViewDidAppear()
		{
			viewFlipper.StartFlipping ();
		}

		protected virtual void ViewDidDisappear()
		{
			viewFlipper.StopFlipping ();
		}

		protected void CreateMainLayout ()
		{
			scrollView = new ScrollView (Context);
			scrollView.VerticalFadingEdgeEnabled = false;
			scrollView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			AddView (scrollView);
			generalLayout = new RelativeLayout (Context) {LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent)};
			generalLayout.SetPadding (sideMargin.Dip(), sideMargin.Dip(), sideMargin.Dip(), 55.Dip());
			scrollView.AddView (generalLayout);
		}

		protected void CreateViewFlipper()
		{
			viewFlipper = new CustomViewAnimator (Context, this);
			RelativeLayout.LayoutParams viewFlipperLayoutParams = new RelativeLayout.LayoutParams (slideShowWidth.Dip (), slideShowHeight.Dip ());
			viewFlipper.LayoutParameters = viewFlipperLayoutParams;
			viewFlipper.SetBackgroundColor (Color.White);
			// SlideShowDelay is scaled to milliseconds and truncated by the cast, so a delay of
			// 2.5 gives 2500.
			viewFlipper.SetFlipInterval ((int)(PlaceDetailInfoPresenter.SlideShowDelay * 1000));
			viewFlipper.AutoStart = true;
			// Tapping the slideshow passes SlideShowButton, the adapted zoom button, to
			// FlipperSource.
			viewFlipper.Click += (sender, e) => FlipperSource.OnSlideShowTouched (SlideShowButton);
			viewFlipper.SlideChanged += HandleSlideChanged;

			// The frame reuses the flipper's LayoutParams instance, so both are slideShowWidth by
			// slideShowHeight dip. Because both are centered in the same container, the frame's
			// background lines up with the slides.
			imageFrameView = new View (Context) {LayoutParameters = viewFlipperLayoutParams};
			imageFrameView.SetBackgroundResource (Resource.Drawable.item_image_background);
				
			m_slideShowButton = new ImageButton (Context) {LayoutParameters = new RelativeLayout.LayoutParams (20.Dip(), 20.Dip ())};
			ViewStyle.OrangeButton (m_slideShowButton);

			// Pressed and enabled states map to the same zoom icon, so pressing does not change
			// the image.
			StateResourceMap map = new StateResourceMap ();
			map.Pressed = Resource.Drawable.icon_slider_zoom;
			map.Enabled = Resource.Drawable.icon_slider_zoom;
			m_slideShowButton.SetImageDrawable (map.ToStateListDrawable ());

			pageControl = new PageControl(Context) {LayoutParameters = new RelativeLayout.LayoutParams(slideShowWidth.Dip(), ViewGroup.LayoutParams.WrapContent)};

			slideShowContainer = new RelativeLayout (Context);
			slideShowContainer.SetBackgroundColor (Color.White);
			slideShowContainer.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			slideShowContainer.SetPadding(2.Dip(), 2.Dip(),2.Dip(), 2.Dip());
			slideShowContainer.Center (viewFlipper);
			slideShowContainer.Center (imageFrameView);
			slideShowContainer.AlignRightBottom (m_slideShowButton, viewFlipper, -24, -24);
		}

		/// <summary>
		/// Receives the index the flipper reports after a slide change and moves the page dot to
		/// it.
		/// </summary>
		private void HandleSlideChanged (int obj)
		{
			pageControl.ActiveIndex=obj;
		}

		protected void CreateHeaderContainer ()
		{
			m_headerContainerView = new RelativeLayout (Context);
			headerLine = new FilterSeparator (Context);
			headerLine.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 10.Dip());
		}

		protected void CreateActionButtonContainer ()
		{
			m_buttonContainerView = new LinearLayout (Context);
			m_buttonContainerView.Orientation = Android.Widget.Orientation.Horizontal;
			m_buttonContainerView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			
			// The dictionary must exist before CreateActionButtons writes into it, just as the
			// container must exist before CreateActionButton adds children.
			m_buttons = new Dictionary <ActionButtonsEnum, Button> ();
			CreateActionButtons ();
			
			buttonLine = new FilterSeparator (Context);
			buttonLine.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 10.Dip());		}

		protected void CreateActionButtons ()
		{
			m_buttons [ActionButtonsEnum.WebsiteBtn] = CreateActionButton (TourismCore.Services.GetText("ButtonWebsite"), Resource.Drawable.icon_website);
			m_buttons [ActionButtonsEnum.CallBtn] = CreateActionButton (TourismCore.Services.GetText("ButtonCall"), Resource.Drawable.icon_call);
			m_buttons [ActionButtonsEnum.NavigateBtn] = CreateActionButton (TourismCore.Services.GetText("ButtonNavigate"), Resource.Drawable.icon_navigate);

			// A 1x1 spacer with weight 1 takes the row's leftover width. This keeps the website,
			// call and navigate buttons on the left and pushes the favorite button to the right
			// end.
			RelativeLayout leftEmptySpace = new RelativeLayout (Context);
			LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(1,1);
			layoutParams.Weight = 1;
			leftEmptySpace.LayoutParameters = layoutParams;
			m_buttonContainerView.AddView (leftEmptySpace);

			m_favoriteButton = ViewStyle.CreateDetailFavoriteButton (Context);
			m_buttonContainerView.AddView (m_favoriteButton);
		}

		protected Button CreateActionButton (string label, int icon)
		{
			Button actionButton = ViewStyle.CreateActionButton (Context, label, icon);
			m_buttonContainerView.AddView (actionButton);
			return actionButton;
		}

		/// <summary>
		/// True if any action button is not Gone, so an Invisible one still counts, or if the
		/// favorite button is Visible. PlaceDetailInfoView uses a false result to hide the whole
		/// row and its separator.
		/// </summary>
		protected bool IsActionButtonVisible()
		{
			foreach(var currentPair in m_buttons){
				if (currentPair.Value.Visibility != ViewStates.Gone) {
					return true;
				}
			}
			if (m_favoriteButton.Visibility == ViewStates.Visible) {
				return true;
			}
			return false;
		}
		
		public void Clean()
		{
			// The null check lets Clean run even when CreateViewFlipper was never called.
			if (viewFlipper != null) {
				viewFlipper.Clean ();
			}
		}

		/// <summary>
		/// LoadSlides always receives the count; with zero pages the flipper is then removed from
		/// layout entirely.
		/// </summary>
		public void LoadThumbnailPageCount (int pagesCount)
		{
			viewFlipper.LoadSlides(pagesCount);
			if (pagesCount == 0) {
				viewFlipper.Visibility = ViewStates.Gone;
			}
		}

		/// <summary>
		/// Builds a fresh center-cropped image view for the slide at index and hands its adapted
		/// ImageView to FlipperSource, which loads that slide's image into it.
		/// </summary>
		public Android.Views.View GetViewByIndex (int index)
		{
			var imageView = new ImageWithLoadingView (Context, ImageView.ScaleType.CenterCrop); 
			imageView.SetClipChildren(true);
			FlipperSource.LoadSlideUrl(index, Adapters.GetImage(imageView.ImageView));
			return imageView;
		}

		public int CurrentSlide {
			get {
				return viewFlipper.DisplayedChild;
			}
		}

		public NorleVel.Core.UIAdapter.IButton SlideShowButton {
			get {
				return Adapters.GetButton(m_slideShowButton);
			}
		}

		/// <summary>
		/// The info tab uses one icon for both its normal and selected states.
		/// </summary>
		public override TabBarConfig GetTabConfig ()
		{
			TabBarConfig tabConfig = ViewStyle.NewTabBarConfig ();
			tabConfig.TabText = TourismCore.Services.GetText( "TabInfo");
			tabConfig.NormalImageId = Resource.Drawable.ELSATIAIcon_Info;
			tabConfig.SelectedImageId = Resource.Drawable.ELSATIAIcon_Info;
			return tabConfig;
		}
	}
}
