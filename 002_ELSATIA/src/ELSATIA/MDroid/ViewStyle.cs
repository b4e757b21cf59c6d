/*
 * Central styling helpers for the Android screens: a palette of fixed RGB colors, three font asset
 * paths, and static methods that build or restyle bars, buttons, cells, seek bars, web content and
 * a parallax list header. Most text styling goes through NewTextStyle, which takes its typeface
 * from the static cache in GetCustomTypeface. Pressed and selected looks are mostly built through
 * StateResourceMap. The navigation buttons call handlers on ELSATIAViewFlow; the home button
 * instead builds a HomePresenter and navigates to it. The typeface dictionary is the only state
 * kept between calls.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using NorleVel.Core.MDroid;
using Com.Gardanex.Thirdpartycomponent;
using Android.App;

namespace ELSATIA.MDroid
{
	public static class ViewStyle
	{
		/// <summary>
		/// Each getter returns a freshly built Color value; callers cast it to int where an API
		/// takes a packed color.
		/// </summary>
		public static class CustomColor
		{
			public static Android.Graphics.Color LightGray { get { return Android.Graphics.Color.Rgb(196,196,196); } }
			public static Android.Graphics.Color Gray { get { return Android.Graphics.Color.Rgb(107,107,107); } }
			public static Android.Graphics.Color DarkGray { get { return Android.Graphics.Color.Rgb(78,78,78); } }
			public static Android.Graphics.Color Orange { get { return Android.Graphics.Color.Rgb(243, 156, 18); } }
			public static Android.Graphics.Color DarkOrange { get { return Android.Graphics.Color.Rgb(230, 126, 34);} }
			public static Android.Graphics.Color DarkBlue { get { return Android.Graphics.Color.Rgb ( 47, 62, 79 ); } }
			public static Android.Graphics.Color RedWine { get { return Android.Graphics.Color.Rgb(165, 28, 61); } }
			public static Android.Graphics.Color DarkRedWine { get { return Android.Graphics.Color.Rgb(109, 18, 39); } }
			public static Android.Graphics.Color White { get { return Android.Graphics.Color.White; } }
			public static Android.Graphics.Color MainBackgroundColor { get { return Android.Graphics.Color.White; } }
		}

		public const string RegularFont = "fonts/ProximaNova-Regular.otf";
		public const string BoldFont = "fonts/ProximaNova-Bold.otf";
		/// <summary>
		/// MediumFont points at the Light font file; UsefullInfoCell passes that same path
		/// directly, so both share one cached typeface.
		/// </summary>
		public const string MediumFont = "fonts/ProximaNova-Light.otf";
		/// <summary>
		/// Keyed by asset path, filled lazily by GetCustomTypeface and never cleared.
		/// </summary>
		private static Dictionary<string, Android.Graphics.Typeface> customTypeFaces = new Dictionary<string, Android.Graphics.Typeface>();

		public static StateListDrawable DefaultCellSelectionColorMap()
		{
			// Transparent in the normal state, so the parent background shows until the row is
			// pressed or selected.
			return CustomCellSelectionColorMap ( (int)Android.Graphics.Color.Transparent );
		}

		/// <summary>
		/// normalColor is a packed color used for the Enabled state, while Pressed and Selected are
		/// always LightGray and Gray.
		/// </summary>
		public static StateListDrawable CustomCellSelectionColorMap(int normalColor)
		{
			StateResourceMap stateResourceMap = new StateResourceMap ();
			stateResourceMap.Enabled = normalColor;
			stateResourceMap.Pressed = (int)CustomColor.LightGray;
			stateResourceMap.Selected = (int)CustomColor.Gray;

			return stateResourceMap.ToStateListDrawableColor ();
		}

		/// <summary>
		/// Only builds the style; callers attach it to a view with ApplyTo. Because the typeface
		/// comes from the cache, repeated calls with one font path reuse a single Typeface.
		/// </summary>
		public static TextStyle NewTextStyle(float size, Android.Graphics.Color color, string font, Android.Graphics.TypefaceStyle style = Android.Graphics.TypefaceStyle.Normal)
		{   
			TextStyle textStyle = new TextStyle
			{
				Color = color,
				Size = size,
				Typeface = GetCustomTypeface(font),
				TypefaceStyle = style
			};
			return textStyle;
		}

		/// <summary>
		/// White text of size 18 on DarkGray, turning LightGray when pressed and Gray when
		/// selected.
		/// </summary>
		public static void SetMenuChildCell(MenuChildCell cell)
		{
			NewTextStyle ( 18, CustomColor.White, RegularFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextTitle );
			cell.SetWillNotCacheDrawing ( true );
			cell.SetBackgroundDrawable ( CustomCellSelectionColorMap ( (int)CustomColor.DarkGray ) );
		}

		public static void SetDiaporamaCell(DiaporamaCell cell)
		{
			NewTextStyle ( 17, CustomColor.DarkBlue, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextTitle );
			cell.SetBackgroundDrawable ( DefaultCellSelectionColorMap () );
		}

		public static void SetEventCell(EventCell cell)
		{
			NewTextStyle ( 17, CustomColor.DarkBlue, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextTitle );
			NewTextStyle ( 11, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle1 );
			NewTextStyle ( 11, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle2 );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextDistance );
			cell.SetBackgroundDrawable ( DefaultCellSelectionColorMap () );
		}

		public static void SetPlaceCell(PlaceCell cell)
		{
			NewTextStyle ( 17, CustomColor.DarkBlue, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextTitle );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle1 );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle2 );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextDistance );
			cell.SetBackgroundDrawable ( DefaultCellSelectionColorMap () );
		}

		public static void SetSettingCell(SettingCell cell)
		{
			NewTextStyle ( 14, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextTitle );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle1 );
			cell.SetBackgroundColor(Android.Graphics.Color.White);
		}

		/// <summary>
		/// Unlike the other cells, this map sets no Selected color, so only the pressed state
		/// changes the row's color.
		/// </summary>
		public static void SetLRQPlaceCell(LRQPlaceCell cell)
		{
			NewTextStyle ( 17, CustomColor.DarkBlue, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextTitle );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle1 );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle2 );
			NewTextStyle ( 12, CustomColor.DarkGray, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextDistance );

			StateResourceMap map = new StateResourceMap ();
			map.Enabled = (int)Android.Graphics.Color.Transparent;
			map.Pressed = (int)CustomColor.LightGray;
			cell.SetBackgroundDrawable ( map.ToStateListDrawableColor () );
		}

		public static void SetFilterCategoryCell(RoundedListCell cell)
		{
			NewTextStyle ( 15, CustomColor.DarkGray, BoldFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextTitle );
			NewTextStyle ( 14, CustomColor.DarkBlue, BoldFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( cell.TextSubTitle1 );
		}

		public static void SetFilterTitle(TextView text)
		{
			NewTextStyle ( 16, CustomColor.DarkGray, BoldFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( text );
		}

		public static ActivityBar NewActivityBar(Context ctx, string title)
		{
			// Every bar gets the home button on the left; right-hand buttons are added later by
			// AddNavBarSearchButton and AddNavBarFavoriteButton.
			var bar = new ActivityBar ( ctx );
			bar.SetBackgroundColor ( CustomColor.Orange );
			bar.TitleView.Text = title;

			ImageButton btnMenu = CreateNavButton ( ctx, Resource.Drawable.mainButton );

			// The handler is a static method, so the delegate holds no reference to the bar or its
			// context.
			btnMenu.Click += HandleHomeButtonClick;

			bar.AddLeftButton ( btnMenu );

			NewTextStyle(18, Android.Graphics.Color.White, BoldFont, Android.Graphics.TypefaceStyle.Normal).ApplyTo(bar.TitleView);
			bar.TitleView.Gravity = Android.Views.GravityFlags.Center;

			return bar;
		}

		/* EventHandlers */
		static void HandleHomeButtonClick(object sender, EventArgs e)
		{
			ELSATIAStatistic.TrackHomeClick();
			HomePresenter presenter = new HomePresenter();
			ELSATIAViewFlow viewFlow = (ELSATIAViewFlow)TourismCore.Services.ViewFlow;
			viewFlow.NavigateTo(presenter, true);
		}
		/* End */

		public static CustomTabBar NewTabBar(Context ctx)
		{

			CustomTabBar bar = new CustomTabBar(ctx,
				new ClassicOverlayTabStyle(Resource.Drawable.tab_selected, Resource.Drawable.tab_unselected),
			CustomTabBar.LayoutType.EqualSplit) { HideBarWhenSingle = true };


			return bar;
		}

		public static void SetDefaultBackground(Android.Views.View view)
		{
			view.SetBackgroundColor ( CustomColor.White );

			// A ListView also gets a fully transparent cache color hint (ARGB 0), so scrolling
			// does not paint an opaque cache color over the white background.
			if(view is Android.Widget.ListView)
			{
				((Android.Widget.ListView)view).CacheColorHint = new Android.Graphics.Color ( 0 );
			}

		}

		public static TabBarConfig NewTabBarConfig()
		{
			TabBarConfig config = new TabBarConfig
			{
				FontSize = 10,
				TextColorNormal = (int)Android.Graphics.Color.White,
				TextColorSelected = (int)Android.Graphics.Color.White
			};

			return config;
		}

		public static void SetMapCalloutTitle(TextView textView, TextView subtextView)
		{
			NewTextStyle ( 15, Android.Graphics.Color.White, BoldFont, Android.Graphics.TypefaceStyle.Bold ).ApplyTo ( textView );
		}

		public static Button NewPopupButtonStyle(Context context)
		{
			Button btn = new Button ( context );

			NewTextStyle ( 17, Android.Graphics.Color.White, RegularFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( btn );

			OrangeButton ( btn );

			return btn;
		}

		/// <summary>
		/// Normal and pressed states use drawable resources rather than colors, hence
		/// ToStateListDrawable instead of the color variant; 2 dp of horizontal padding is added.
		/// </summary>
		public static void OrangeButton(Android.Views.View button)
		{
			StateResourceMap map = new StateResourceMap ();
			map.Enabled = Resource.Drawable.detailScheduleButton;
			map.Pressed = Resource.Drawable.detailScheduleButtonTap;

			button.SetBackgroundDrawable ( map.ToStateListDrawable () );
			button.SetPadding ( 2.Dip (), 0, 2.Dip (), 0 );
		}

		/// <summary>
		/// Chooses the bordered or plain text box drawable. The text size is set directly instead
		/// of through NewTextStyle, so the view's typeface is left unchanged.
		/// </summary>
		public static void InputBox(TextView box, bool useBorder)
		{
			if (useBorder) {
				box.SetBackgroundResource ( Resource.Drawable.textBoxLargeBorder );
			} else {
				box.SetBackgroundResource ( Resource.Drawable.textBoxLarge );
			}

			box.SetTextSize ( Android.Util.ComplexUnitType.Dip, 16 );
			box.SetPadding ( 3.Dip (), 0, 3.Dip (), 0 );
			box.SetTextColor ( CustomColor.DarkBlue );
			box.SetHintTextColor ( CustomColor.DarkGray );
		}

		/// <summary>
		/// Returned with visibility Gone; the caller has to make it visible before it can be
		/// tapped.
		/// </summary>
		public static ImageButton CreateListCellDeleteButton(Context context, EventHandler eventHandler)
		{
			ImageButton button = new ImageButton ( context );
			button.LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams ( 45.Dip (), 26.Dip () );
			button.SetBackgroundColor ( Android.Graphics.Color.Transparent );
			button.SetImageResource ( Resource.Drawable.deleteButton );
			button.Visibility = Android.Views.ViewStates.Gone;
			button.Click += eventHandler;
			button.SetPadding ( 0, 0, 0, 0 );

			return button;
		}

		public static Button CreateActionButton(Context ctx, string label, int icon)
		{
			Button b = new Button ( ctx );
			b.Text = label;
			LinearLayout.LayoutParams p = new LinearLayout.LayoutParams ( 68.Dip (), 23.Dip () );
			p.SetMargins ( 0, 0, 8.Dip (), 0 );
			b.LayoutParameters = p;

			NewTextStyle ( 9, Android.Graphics.Color.White, MediumFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( b );

			OrangeButton ( b );

			// An icon of 0 means no icon; otherwise the drawable goes left of the label at its
			// intrinsic size.
			if (icon != 0) {
				b.SetCompoundDrawablesWithIntrinsicBounds ( icon, 0, 0, 0 );
			}

			return b;
		}

		public static void SetSingleRangeSeekBar(RangeSeekBar slider)
		{
			slider.SensibilityPadding = 30.Dip ();
			slider.FillColor = (int)CustomColor.LightGray;
			slider.RangeBackgroundColor = (int)CustomColor.Orange;
		}

		/// <summary>
		/// Mirrors SetSingleRangeSeekBar with the two colors swapped: the fill is Orange and the
		/// range background is LightGray.
		/// </summary>
		public static void SetDoubleRangeSeekBar(RangeSeekBar slider)
		{
			slider.SensibilityPadding = 30.Dip ();
			slider.FillColor = (int)CustomColor.Orange;
			slider.RangeBackgroundColor = (int)CustomColor.LightGray;
		}

		public static void ApplyStandardHtmlFormat(CustomWebView webView, string html)
		{
			// The HTML is formatted for the width of the application's running activity, with text
			// size 14 and two fixed colors. It is then loaded with no base URL.
			int width = ((IApplication)Application.Context).RunningActivity.GetScreenWidth ();

			var format = NorleVel.Core.Mobile.StandardFormat.FormatLocalHtml ( TourismCore.Services.Device.OSFamilyEnum, width, 14f, "#2F3C50", html, "#009BF1" );
			webView.LoadDataWithBaseURL ( null, format, "text/html", "utf-8", null );
		}

		public static void SetDatePicker(Button button)
		{
			NewTextStyle ( 14, Android.Graphics.Color.Black, BoldFont, Android.Graphics.TypefaceStyle.Normal ).ApplyTo ( button );
		}

		public static Android.Views.View AddNavBarFavoriteButton(Context context, ActivityBar bar)
		{
			// Starts with the "off" favorite image and gives it no other state of its own.
			ImageButton fav = CreateNavButton ( context, Resource.Drawable.fmDetailFavoriteOff );

			fav.Click += ELSATIAViewFlow.OnFavoritePressed;

			bar.AddRightButton ( fav );

			return fav;
		}

		public static Android.Views.View AddNavBarSearchButton(Context context, ActivityBar bar)
		{
			ImageButton search = CreateNavButton ( context, Resource.Drawable.searchButton );
			search.Click += ELSATIAViewFlow.OnSearchPressed;

			bar.AddRightButton ( search );

			return search;
		}

		/// <summary>
		/// Enabled and Pressed share one drawable, so the image does not change on tap. The
		/// transparent background removes the default button frame.
		/// </summary>
		public static ImageButton CreateNavButton(Context ctx, int drawableId)
		{
			ImageButton btn = new ImageButton ( ctx );
			btn.LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams ( 40.Dip (), 40.Dip () );

			StateResourceMap map = new StateResourceMap ();
			map.Enabled = drawableId;
			map.Pressed = drawableId;

			btn.SetImageDrawable ( map.ToStateListDrawable () );
			btn.SetPadding ( 0, 0, 0, 0 );
			btn.SetBackgroundColor ( Android.Graphics.Color.Transparent );

			return btn;
		}

		public static ImageView NewFakeParallaxListHeader(ListViewBase list, int resId, bool navBarVisible, bool tabBarVisible, int topBarHeight)
		{
			int width = ((IApplication)Application.Context).RunningActivity.GetScreenWidth ();
			int height = (int)(width * 1.21f);

			ImageView imgParallax = new ImageView ( list.Context );
			imgParallax.SetImageResource ( resId );
			imgParallax.SetScaleType ( ImageView.ScaleType.FitXy );
			imgParallax.LayoutParameters = new Android.Widget.AbsListView.LayoutParams ( width, height );

			// Each visible bar takes 40 dp from the screen height, and half of what remains caps
			// the padding below.
			int availableHeight = ((IApplication)Application.Context).RunningActivity.GetScreenHeight ();
			if (navBarVisible) {
			    availableHeight -= 40.Dip ();
			}

			if (tabBarVisible) {
			    availableHeight -= 40.Dip ();
			}

			int maxPadding = availableHeight / 2;

			// Padding is half the image height minus the top bar, capped at half the available
			// height. Example: width 1000 gives height 1210; with topBarHeight 100 that is 505,
			// capped by maxPadding, then 505 - 1210 = -705 top padding.
			int defaultPadding = height / 2 - topBarHeight;

			if( defaultPadding > maxPadding )
			{
				defaultPadding = maxPadding;
			}

			// Subtracting the full image height makes the top padding negative whenever
			// defaultPadding is below the image height, shifting the list content upward.
			int finalPadding = defaultPadding - height;

			list.SetPadding ( 0, finalPadding, 0, 0 );

			return imgParallax;
		}

		/// <summary>
		/// Normal and selected states use different drawables, so toggling Selected on the button
		/// swaps the favorite image.
		/// </summary>
		public static ImageButton CreateDetailFavoriteButton(Context context)
		{
			ImageButton btn = new ImageButton ( context );
			btn.LayoutParameters = new Android.Widget.LinearLayout.LayoutParams ( 40.Dip (), 25.Dip () );
			btn.SetBackgroundColor ( Android.Graphics.Color.Transparent );

			StateResourceMap map = new StateResourceMap ();
			map.Enabled = Resource.Drawable.btnFavorite;
			map.Selected = Resource.Drawable.btnFavoriteSelected;

			btn.SetImageDrawable ( map.ToStateListDrawable () );
			btn.SetPadding ( 0, 0, 0, 0 );
			btn.SetScaleType ( ImageView.ScaleType.FitCenter);

			return btn;
		}

		/// <summary>
		/// The first call for a path loads the font from the app assets and stores it; later calls
		/// return the stored Typeface.
		/// </summary>
		public static Android.Graphics.Typeface GetCustomTypeface(string name)
		{
			if (!customTypeFaces.ContainsKey ( name ))
			{
				customTypeFaces.Add ( name, Android.Graphics.Typeface.CreateFromAsset ( Android.App.Application.Context.Assets, name ) );
			}

			return customTypeFaces [name];
		}
	}
}
