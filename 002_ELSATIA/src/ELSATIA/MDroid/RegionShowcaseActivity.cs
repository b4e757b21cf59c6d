/*
 * Shows one region: a title, an auto-advancing image slideshow with page dots and an overlay
 * button, an HTML description that expands and collapses, and a menu list. CreateUIControls builds
 * the scrolling column and then hands the activity to RegionShowcasePresenter. The presenter fills
 * the content through properties and calls such as CreateMenu and LoadThumbnailPageCount.
 * CreateMenu adds the menu and then runs UpdateLayout, which sizes the collapsed description to
 * fill the screen height left over. Slides are flipped only while the activity is visible, through
 * the ViewAppears and ViewDisappears handlers.
 */
using System;
using Android.App;
using System.Drawing;
using NorleVel.Core.UIAdapter;

using Android.Views;
using Android.Widget;
using LayoutParams = Android.Views.ViewGroup.LayoutParams;
using NorleVel.Core.MDroid;
using TourismCore;

namespace ELSATIA.MDroid
{
	/// <summary>
	/// RegionShowcaseActivity. The activity that allows to display the RegionShowcase page.
	/// </summary>
	[Activity (Label = "RegionShowcaseActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class RegionShowcaseActivity : ActivityBase, IRegionShowcaseView, ISliderDelegate, IWebViewDelegate, IInnerListPresenter
	{
		private RegionShowcasePresenter m_presenter;
		private TextView m_titleLabel;
		private CustomWebView m_description;
		private Button descriptionToggleButton;
		private bool m_isExpended = false;
		/// <summary>
		/// Width and height are in dip and are converted with Dip() where used.
		/// </summary>
		private int slideShowWidth = 302;
		private int slideShowHeight = 197;
		/// <summary>
		/// Already converted to pixels, like the two heights below.
		/// </summary>
		private int md_innerPadding = 7.Dip();
		private int minDescriptionHeight = 80.Dip();
		/// <summary>
		/// The collapsed height of the description, recomputed by UpdateLayout and never below
		/// minDescriptionHeight.
		/// </summary>
		private int currentDefaultDescriptionHeight = 80.Dip();
		private CustomViewAnimator viewFlipper;
		private ImageButton m_slideShowButton;
		private PageControl pageControl;
		private View roundMask;


		private MenuListPresenter menuPresenter;
		private RegionMenuRoundedList m_menuList;
		private ActivityBar topBar;
		private CustomScrollView scrollView;
		private LinearLayout generalLayout;
		RelativeLayout descriptionScroller;
		RelativeLayout diaporamaContainer;

		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);
			// The handlers use viewFlipper, which CreateUIControls creates.
			ViewAppears += ViewDidAppear;
			ViewDisappears += ViewDidDisappear;
		}

		void ViewDidAppear ()
		{
			viewFlipper.StartFlipping ();
		}

		void ViewDidDisappear ()
		{
			viewFlipper.StopFlipping ();
		}


		public override void CreateUIControls ()
		{
			ViewStyle.SetDefaultBackground (BaseLayout);

			m_presenter = GetPresenter<RegionShowcasePresenter> ();

			topBar = ViewStyle.NewActivityBar(this, "");

			ViewStyle.AddNavBarSearchButton(this, topBar);
			ViewStyle.AddNavBarFavoriteButton (this, topBar);

			scrollView = new CustomScrollView (this);
			scrollView.LayoutParameters = new RelativeLayout.LayoutParams(LayoutParams.MatchParent,LayoutParams.MatchParent);
			scrollView.VerticalFadingEdgeEnabled = false;
			scrollView.NestedScrollingEnabled = false;

			generalLayout = new LinearLayout (this);
			generalLayout.LayoutParameters = new RelativeLayout.LayoutParams(LayoutParams.MatchParent,LayoutParams.WrapContent);
			generalLayout.Orientation = Orientation.Vertical;
			generalLayout.SetPadding (0, 5.Dip(), 0, 0);
			generalLayout.SetGravity (GravityFlags.Center);

			// This replaces the padding set above: top 0, md_innerPadding at the sides and twice
			// that at the bottom.
			generalLayout.SetPadding(md_innerPadding, 0, md_innerPadding, md_innerPadding * 2);
			scrollView.AddView (generalLayout);

			m_titleLabel = new TextView(this);
			var titleParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
			titleParams.TopMargin = 5.Dip ();
			titleParams.BottomMargin = 5.Dip ();
			m_titleLabel.LayoutParameters = titleParams;
			ViewStyle.NewTextStyle (20f, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Light.otf").ApplyTo (m_titleLabel);
			generalLayout.AddView (m_titleLabel);

			diaporamaContainer = new RelativeLayout (this);
			var diaporamaParams = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			diaporamaParams.BottomMargin = 5.Dip ();
			diaporamaContainer.LayoutParameters = diaporamaParams;
			generalLayout.AddView (diaporamaContainer);

			viewFlipper = new CustomViewAnimator(this, this);
			var frameParams = new RelativeLayout.LayoutParams(slideShowWidth.Dip(), slideShowHeight.Dip());
			frameParams.SetMargins (0, md_innerPadding, 0, 0);
			viewFlipper.LayoutParameters = frameParams;
			viewFlipper.SetBackgroundColor(Android.Graphics.Color.White);
			// The presenter's slideshow delay is multiplied by 1000 and truncated, so 3.5 gives
			// 3500.
			viewFlipper.SetFlipInterval((int)(1000*PlaceDetailInfoPresenter.SlideShowDelay));
			viewFlipper.AutoStart = true;
			viewFlipper.Click += (sender, e) => { 
				m_presenter.OnSlideShowTouched (SlideShowButton); 
			};
			viewFlipper.SlideChanged += HandleSlideChanged;

			roundMask = new View (this);
			// Sharing the flipper's layout parameters gives the mask the same size and top margin,
			// so its rounded-corner drawable frames the slides.
			roundMask.LayoutParameters = frameParams;
			roundMask.SetBackgroundResource (Resource.Drawable.rounded_corners_white_10);

			m_slideShowButton = new ImageButton (this);
			m_slideShowButton.LayoutParameters = new RelativeLayout.LayoutParams (20.Dip(), 20.Dip());

			var slideShowButtonImageMap = new StateResourceMap();
			slideShowButtonImageMap.Pressed = Resource.Drawable.icon_slideshowplay;
			slideShowButtonImageMap.Enabled = Resource.Drawable.icon_slideshowplay;
			m_slideShowButton.SetImageDrawable(slideShowButtonImageMap.ToStateListDrawable());

			pageControl = new PageControl (this);
			pageControl.LayoutParameters = new RelativeLayout.LayoutParams (slideShowWidth.Dip(), LayoutParams.WrapContent);

			ViewStyle.OrangeButton (m_slideShowButton);

			diaporamaContainer.CenterOnTop (viewFlipper);
			diaporamaContainer.CenterOnTop (roundMask);
			diaporamaContainer.CenterUnder (pageControl, viewFlipper, 7);
			diaporamaContainer.AlignRightBottom (m_slideShowButton, viewFlipper, -24, -24);

			m_description = new CustomWebView(this, this);
			RelativeLayout.LayoutParams descriptionParam = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
			descriptionParam.SetMargins (0, md_innerPadding, 0, 0);
			m_description.LayoutParameters = descriptionParam;
			m_description.SetBackgroundColor (Android.Graphics.Color.Transparent);
			m_description.VerticalScrollBarEnabled = false;
			m_description.NestedScrollingEnabled = false;

			descriptionScroller = new RelativeLayout (this);
			var descriptionScrollerParam = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			// Weight 1 lets the description take spare height. Its real height is set later by
			// UpdateDescriptionHeight.
			descriptionScrollerParam.Weight = 1;
			descriptionScroller.LayoutParameters = descriptionScrollerParam;
			descriptionScroller.HorizontalScrollBarEnabled = false;
			descriptionScroller.VerticalScrollBarEnabled = false;
			descriptionScroller.SetMinimumHeight (minDescriptionHeight);
			descriptionScroller.AddView(m_description);
			generalLayout.AddView(descriptionScroller); 
	
			NewToggleButton ();
			generalLayout.AddView(descriptionToggleButton);

			// All views must exist before this call, because the presenter then pushes content
			// into them.
			m_presenter.InitializeWithView (this);
		}

		void HandleSlideChanged (int obj)
		{
			pageControl.ActiveIndex = obj;
		}

		public bool ShouldLoadUrl (string url)
		{
			return m_presenter.ShouldLoadUrl (url);
		}

		public bool LoadUrl (string url)
		{
			return true;
		}

		public void DidStartLoad (string url)
		{
		}

		public void DidFinishLoad ()
		{
		}

		public void DidFailedLoad ()
		{
		}

		public void DidLoadResource ()
		{
		}

		void NewToggleButton(){
			descriptionToggleButton = new Button (this);
			descriptionToggleButton.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			descriptionToggleButton.Text = Services.GetText("DisplayExpandableText"); 
			descriptionToggleButton.SetTextColor (ViewStyle.CustomColor.DarkBlue);
			descriptionToggleButton.SetBackgroundColor (Android.Graphics.Color.Transparent);
			descriptionToggleButton.SetTextSize (Android.Util.ComplexUnitType.Dip,11.5f);
			descriptionToggleButton.Gravity = GravityFlags.Right;
			descriptionToggleButton.Click += (sender, e) => {
				ToggleWebView(); 
			};
		}

		void ToggleWebView()
		{
			m_isExpended = !m_isExpended;
			UpdateDescriptionHeight ();
		}

		/// <summary>
		/// Reads menuPresenter, so it relies on CreateMenu having run first.
		/// </summary>
		public override void UpdateLayout ()
		{
			var baseLayout = BaseLayout as RelativeLayout;

			baseLayout.CenterOnTop ( topBar);
			baseLayout.CenterUnder ( scrollView, topBar);

			int uiNeededHeight = this.GetScreenHeight ();
			int advancedCalculatedHeight = Resources.DisplayMetrics.HeightPixels;
			
			int titleHeight = 85.Dip();
			int slideShowHeight = this.slideShowHeight.Dip();
			int toggleButtonHeight = 120.Dip();
			int menuItemHeight = menuPresenter.GetTotalItemCount() * 44.Dip();

			// With a 1920 px screen at density 3 and 4 menu items, this is 255+591+360+528=1734,
			// which leaves 186. That is below the 240 px minimum, so the collapsed height becomes
			// 240.
			int sumOfOtherUIHeights = titleHeight + slideShowHeight + toggleButtonHeight + menuItemHeight;
			int sumOfNeededUIHeight = uiNeededHeight - sumOfOtherUIHeights;

			if (sumOfNeededUIHeight >= minDescriptionHeight) {
				currentDefaultDescriptionHeight = sumOfNeededUIHeight;
			} else {
				currentDefaultDescriptionHeight = minDescriptionHeight;
			}

			// The minimum is set from the raw leftover height, not from the clamped value.
			descriptionScroller.SetMinimumHeight (sumOfNeededUIHeight);

			UpdateDescriptionHeight ();

			// The page dots are rebuilt for the presenter's current slide count.
			pageControl.BuildLayout (m_presenter.SlidesCount);
		}

		private void UpdateDescriptionHeight()
		{
			var descriptionParam = descriptionScroller.LayoutParameters as LinearLayout.LayoutParams;

			if (m_isExpended) {
				// When expanded, the description takes the web view's full height. When collapsed,
				// it uses the computed fixed height with a scrollbar.
				descriptionParam.Height = LayoutParams.WrapContent;
				descriptionToggleButton.Text = Services.GetText("CloseExpandableText");
				descriptionScroller.VerticalScrollBarEnabled = false;
			} else {
				descriptionParam.Height = currentDefaultDescriptionHeight;
				descriptionToggleButton.Text = Services.GetText("DisplayExpandableText");
				descriptionScroller.VerticalScrollBarEnabled = true;
				
			}

			// Assigning the parameters back applies the new height.
			descriptionScroller.LayoutParameters = descriptionParam;
		}

		public ILabel TitleLabel
		{
			get
			{
				return Adapters.GetLabel(m_titleLabel);
			}
		}
		
		public string Description
		{
			set
			{
				ViewStyle.ApplyStandardHtmlFormat (m_description,value);
			}
		}

		public IButton SlideShowButton
		{
			get
			{
				return Adapters.GetButton(m_slideShowButton);
			}
		}

		public bool GotSlides
		{
			set
			{
			}
		}


		public void CreateMenu()
		{
			menuPresenter = new MenuListPresenter(m_presenter);
			// The root menu data must be loaded before the item count is read for the cells.
			menuPresenter.LoadRootData(true);

			m_menuList = new RegionMenuRoundedList (this);
			m_menuList.CellSelected += HandleCellSelected;
			LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
			layoutParam.TopMargin = 5.Dip();
			m_menuList.LayoutParameters = layoutParam;
			m_menuList.CreateCells (menuPresenter.GetTotalItemCount());

			for (int i=0; i < menuPresenter.GetTotalItemCount(); i++) 
			{
				var menu = menuPresenter.GetItemAt(i);
				m_menuList.GetCellAt(i).TextTitle.Text = menu.Title;
				m_menuList.GetCellAt(i).Image.SetDataImage(menu.Icon);
			}

			generalLayout.AddView (m_menuList);
			// Layout is recomputed because the menu's height reduces the space left for the
			// description.
			UpdateLayout ();
		}

		void HandleCellSelected (int arg1, IListCell arg2)
		{
			menuPresenter.OnRowSelected (arg1,arg2);
		}

		public void UpdateScrollViewContentSize (int cellCount, bool cellsAreBeingAdded)
		{
		}

		public void LoadThumbnailPageCount (int pagesCount)
		{
			viewFlipper.LoadSlides (pagesCount);

			// With no slides the flipper is hidden. The page control is still built from
			// SlidesCount in UpdateLayout.
			if (pagesCount == 0) {
				viewFlipper.Visibility = ViewStates.Gone;
			}
		}

		public int CurrentSlide
		{
			get
			{
				return viewFlipper.DisplayedChild;
			}
		}

		public View GetViewByIndex (int index)
		{
			// Each slide gets a fresh center-cropped image view, and the presenter loads the image
			// for that index into it.
			var imageContainer = new ImageWithLoadingView (this, ImageView.ScaleType.CenterCrop);

			m_presenter.LoadSlideUrl (index, Adapters.GetImage (imageContainer.ImageView));

			return imageContainer;
		}
	}

	public class CustomScrollView : ScrollView
	{
		public System.Action OnScroll;

		public CustomScrollView(Android.Content.Context ctx) : this(ctx, null)
		{
			
		}

		public CustomScrollView(Android.Content.Context ctx, System.Action onScroll) : base(ctx)
		{
			OnScroll = onScroll;
		}

		protected override void OnScrollChanged (int l, int t, int oldl, int oldt)
		{
			base.OnScrollChanged (l, t, oldl, oldt);

			// The callback is optional. The activity uses the one-argument constructor, so it
			// stays null unless assigned later.
			if (OnScroll != null) {
				OnScroll ();
			}
		}
	}
}
