/*
 * Builds a portrait screen listing entries from a UsefullInfoListPresenter, under a top bar with
 * search and favorite buttons. CreateUIControls fetches the presenter first because the list view
 * takes it as its data source, then hands the finished list back through InitializeWithView.
 * UpdateLayout pins the bar to the top and puts the list below it.
 */
using Android.App;
using Android.Content.PM;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA.MDroid
{
	[Activity(Label = "UsefullInfoActivity", ScreenOrientation = ScreenOrientation.Portrait)]
	public class UsefullInfoActivity : ActivityBase
	{
		LoadingView loadView;
		ActivityBar topBar;
		UsefullInfoListView listView;
		UsefullInfoListPresenter presenter; 

		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);
		}

		public override void CreateUIControls ()
		{
			presenter = GetPresenter<UsefullInfoListPresenter>();

			ViewStyle.SetDefaultBackground ( BaseLayout );

			loadView = new LoadingView(this, BaseLayout);

			// The bar starts with an empty title, and NewActivityBar already puts the home button
			// on its left.
			topBar = ViewStyle.NewActivityBar ( this, "");

			ViewStyle.AddNavBarSearchButton ( this, topBar );

			ViewStyle.AddNavBarFavoriteButton ( this, topBar );

			listView = new UsefullInfoListView (this, presenter, loadView);
			listView.LayoutParameters = new Android.Widget.RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);

			// Runs last, so the presenter receives a list view that already has its loading view
			// and layout parameters.
			presenter.InitializeWithView ( listView );
		}

		public override void UpdateLayout ()
		{
			BaseLayout.CenterOnTop ( topBar );

			BaseLayout.CenterUnder ( listView, topBar );
		}
	}
}
