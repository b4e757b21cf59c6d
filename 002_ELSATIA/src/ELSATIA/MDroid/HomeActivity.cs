/*
 * Builds and runs the home screen: a top bar, a logo over a coloured banner, and a menu list whose
 * header is a parallax image. On start it queues a package download and a delayed one-shot
 * location update. CreateUIControls sets up the views and hands the activity to its presenter, and
 * CreateMenu builds the menu list and its presenter. Each time the view appears, ViewDidAppear
 * refreshes the parallax image; on the first appearance, or after the preferred language changes,
 * it also reloads the menu, swaps the logo and redoes the layout.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Services;
using Android.Runtime;
using Android.App;
using Android.Content.PM;
using Android.Content;
using NorleVel.Core;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;
using ELSATIA.MDroid;
using Android.OS;
using NorleVel.Core.Mobile;
using Android.Views.Animations;
using Object = Java.Lang.Object;
using Android.Text;
using Android.Graphics;
using Android.Views;
using TourismCore;
using ELSATIA.MDroid;
using Android.Widget;
using Android.Views.InputMethods;
using ELSATIA.MDroid;
using NorleVel.Core;
using NorleVel.Core.MDroid;
using Android.Graphics.Drawables;
using Android.Provider;
using NorleVel.Core.Mobile;
using Android.Support.V4.Widget;
using Android.Text.Style;
using NorleVel.Core.DeviceAdapter;
using static TourismCore.Services;

namespace ELSATIA.MDroid
{
	[Activity (Label = "HomeActivity", ScreenOrientation = ScreenOrientation.Portrait)]			
	public class HomeActivity : ActivityBase, IInnerListPresenter
	{
		/// <summary>
		/// Obtained in CreateUIControls; CreateMenu passes it to the menu presenter, so
		/// CreateUIControls must run first.
		/// </summary>
		private HomePresenter presenter;
		/// <summary>
		/// Language the menu and logo were last built for; ViewDidAppear compares it with
		/// PreferedLanguage to decide whether to rebuild them.
		/// </summary>
		private LanguageEnum currentLanguage = LanguageEnum.English;


		private MenuLinearList m_menuList;

		private MenuListPresenter m_menuPresenter;
		private ImageView m_topLogo;
	    private View m_topBanner;

		private ImageView parallaxImage;
		private RelativeLayout parallax;
		private ActivityBar topBar;

		/// <summary>
		/// Cleared on the first ViewDidAppear, so the menu and logo are always built once even if
		/// the language never differs.
		/// </summary>
		private bool m_firstDisplay = true;

		public HomeActivity ()
		{
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Ties appearance handling to ViewDidAppear; m_menuPresenter must be set by CreateMenu
			// before the view first appears.
			ViewAppears += ViewDidAppear;
		}

		protected override void OnStart ()
		{
			// The package download goes through AsyncCall with the main-thread dispatcher, while
			// the location update waits for the delay argument 2; both are scheduled again on
			// every OnStart.
			AsyncCall.ExecuteAction (DroidMainThread.SharedInstance, OnStartAsync);
			DelayedTask.Execute (DroidMainThread.SharedInstance, OnStartDelayed, 2);
			base.OnStart ();
		}

		void OnStartDelayed ()
		{
			Services.UserLocator.UpdateLocationOnce ();
		}

		void OnStartAsync ()
		{
            Services.WebPackage.DownloadNewPackages ();
		}

		public override void CreateUIControls ()
		{
			presenter = GetPresenter<HomePresenter> ();
			int s = this.GetScreenWidth ();

			CreateParallax ();
			topBar = ViewStyle.NewActivityBar (this, "");
			topBar.GetLeftItemAt (0).Visibility = ViewStates.Invisible;
			ViewStyle.AddNavBarSearchButton (this, topBar);
			ViewStyle.AddNavBarFavoriteButton (this, topBar);

			m_topLogo = new ImageView (this);
			m_topLogo.SetBackgroundColor (Color.Transparent);
			m_topLogo.SetScaleType (ImageView.ScaleType.FitCenter);
			// Logo width is the smaller of a quarter of the screen and the screen less 88 dip, and
			// its height is width / 2.2. For example, with a 1080 px screen and 3 px per dip:
			// min(270, 1080 - 264) = 270 px wide and round(122.7) = 123 px high.
			s = (int)Math.Min (s * 0.25, s - 2 * 44.Dip ());
			m_topLogo.LayoutParameters = new RelativeLayout.LayoutParams (s, (int)Math.Round (s / 2.2));

		    m_topBanner = new View(this);
		    m_topBanner.SetBackgroundColor(ViewStyle.CustomColor.Orange);
            // Banner height is the logo height less 20 dip, so the logo overhangs it. With the
            // same numbers: round(122.7 - 60) = 63 px.
            m_topBanner.LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, (int)Math.Round(s / 2.2 - 20.Dip()));

			// Done last, so the presenter sees the finished top bar, logo and banner.
			presenter.InitializeWithView (this);
		}

		private void CreateParallax ()
		{
			int screenWidth = this.GetScreenWidth ();

			parallaxImage = new ImageView (this);
			parallaxImage.SetBackgroundColor (Color.Transparent);
			parallaxImage.SetScaleType (ImageView.ScaleType.CenterCrop);
			// Both the image and its container are 80 % of the screen width tall, for example 864
			// px on a 1080 px screen.
			parallaxImage.LayoutParameters = new RelativeLayout.LayoutParams (screenWidth, (int)(screenWidth * 0.8f));

			parallax = new RelativeLayout (this);
			parallax.LayoutParameters = new ViewGroup.LayoutParams (ScreenLayout.MATCH_PARENT, (int)(screenWidth * 0.8f));
			parallax.MoveToTopLeft (parallaxImage);

		}

		public override void UpdateLayout ()
		{
			BaseLayout.CenterOnTop (topBar);
			// The menu list, banner and logo are all placed under the top bar. The logo comes
			// last, so it is positioned after the banner it overlaps.
			BaseLayout.MoveUnder (m_menuList, topBar);
			BaseLayout.MoveUnder (m_topBanner, topBar);
			BaseLayout.MoveUnder (m_topLogo, topBar, -30, 8);
		}

		private void ViewDidAppear ()
		{
			// The parallax image is set on every appearance, not only when the language changes.
			Adapters.GetImage (parallaxImage).SetDataImage (presenter.GetHomeParallax ());

			bool firstDisplay = m_firstDisplay;
			if (m_firstDisplay) {
				m_firstDisplay = false;
			}

			// The first display always sets the menu and logo; currentLanguage starts as English, so
			// the language check alone would skip them on a device that prefers English.
			if (firstDisplay || currentLanguage != PreferedLanguage) {
				// The menu reloads on first display and when the preferred language has changed
				// since the last display, so its entries follow the new language.
				m_menuPresenter.OnListAppears ();
				currentLanguage = PreferedLanguage;

				// Reads PreferedLanguage directly, so the logo matches the language just stored in
				// currentLanguage.
				AdjustLayoutWithCurrentLanguage ();

				UpdateLayout ();
			}   
		}

		private void AdjustLayoutWithCurrentLanguage ()
		{
			if (PreferedLanguage == LanguageEnum.Spanish) {
				// Only Spanish has its own logo; every other language falls back to the default
				// one.
				m_topLogo.SetImageResource (Resource.Drawable.FooterTopLogoES);

			} else {
				m_topLogo.SetImageResource (Resource.Drawable.FooterTopLogo);
			}
		}

		public void CreateMenu ()
		{	
			m_menuPresenter = new MenuListPresenter (presenter);
			m_menuList = new MenuLinearList (this, m_menuPresenter); 
			m_menuList.LayoutParameters = new RelativeLayout.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
			// The parallax container created in CreateParallax scrolls with the list as its
			// header.
			m_menuList.Header = parallax;
			m_menuPresenter.InitializeWithView (m_menuList);
		}

		public void UpdateScrollViewContentSize (int cellCount, bool cellsAreBeingAdded)
		{
		}

	}
}
