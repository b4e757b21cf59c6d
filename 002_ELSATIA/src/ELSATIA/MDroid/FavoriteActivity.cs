/*
 * Favorites screen that shows a list tab and a map tab under a top bar holding an edit button and
 * an import button. CreateUIControls takes a FavoriteSummaryPresenter and hands its ListPresenter
 * and MapPresenter to the two tab views. OnCreate then forwards the bundle to the map and binds
 * the summary presenter, so both fields must be set by the time base.OnCreate returns. Each
 * lifecycle callback is passed on to the map view, and edit mode is read and flipped through the
 * list view's delete mode.
 */
using Android.App;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Android.Widget;

namespace ELSATIA.MDroid
{
		[Activity (Label = "FavoriteActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
		public class FavoriteActivity : MapActivityBase , IFavoriteSummaryView
		{
				private ActivityBar topBar;
				private CustomTabBar tabBar;
				private FavoriteSummaryPresenter summaryPresenter;
				private Button deleteButton;
				private ImageButton importButton;
				private FavoriteMapView tabMapView;
				private FavoriteTabListView listView;
				/// <summary>
				/// True until the first OnResume ends, so the reload check is skipped on the resume
				/// that follows creation.
				/// </summary>
				private bool isFirtAppearance = true;

				protected override void OnCreate (Android.OS.Bundle bundle)
				{
						base.OnCreate (bundle);
						
						if (tabMapView != null)
								tabMapView.OnCreate (bundle);
						
			summaryPresenter.InitializeWithView (this);
						
				}

				protected override void OnPause ()
				{
						// The map pauses before the activity does, mirroring OnResume, where it
						// resumes after.
						if (tabMapView != null)
								tabMapView.OnPause ();
						
						base.OnPause ();
				}

				protected override void OnResume ()
				{
						base.OnResume ();

						if (tabMapView != null)
								tabMapView.OnResume ();
						
						if (!isFirtAppearance) {
							// Later resumes reload the list only when the list presenter reports
							// that the last opened favorite's state changed.
							if (summaryPresenter.ListPresenter.DidLastOpenedFavoriteStateChanged) {
								summaryPresenter.ListPresenter.ReloadData ();
							}
						}
						isFirtAppearance = false;
				}

				#region implemented abstract members of CoreActivity

				public override void CreateUIControls ()
				{
				// Fetched first because the tab views created below take its sub-presenters.
				this.summaryPresenter = GetPresenter<FavoriteSummaryPresenter>();

				this.InitNavBar();

				this.tabBar = ViewStyle.NewTabBar(this);

				//MAP
				tabMapView = new FavoriteMapView(this, summaryPresenter.MapPresenter);

				//LIST
				listView = new FavoriteTabListView(this, summaryPresenter.ListPresenter);

				//TABBAR
				tabBar.SetChilds(new TabBarChildViewBase[] {
				listView, tabMapView
				});
				}

				public override void UpdateLayout ()
				{
				// Requires InitNavBar to have created topBar; the tab bar is placed directly
				// beneath it.
				BaseLayout.CenterOnTop(topBar);
				BaseLayout.CenterUnder(tabBar, topBar);
				}

		private void InitNavBar()
		{
			//TOP BAR
			topBar = ViewStyle.NewActivityBar(this, "");

			//Button for edit mode
			deleteButton = new Button(this);
			deleteButton.SetBackgroundResource(Resource.Drawable.button_red);
			deleteButton.LayoutParameters = new Android.Views.ViewGroup.LayoutParams(60.Dip(), 30.Dip());

			deleteButton.SetTextSize(Android.Util.ComplexUnitType.Dip, 11);
			var textColor = new StateResourceMap();
			// The button text is white when enabled and dark orange when disabled.
			textColor.Enabled = (int)ViewStyle.CustomColor.White;
			textColor.Disabled = (int)ViewStyle.CustomColor.DarkOrange;
			deleteButton.SetTextColor(textColor.ToColorStateList());
			deleteButton.Text = Services.GetText("FavoritesButtonEdit");

			//Button for import
			importButton = ViewStyle.CreateNavButton(this, 2130837590);

			//Inserting the buttons in the top bar
			topBar.AddRightButton(deleteButton);
			topBar.AddRightButton(importButton);
		}

				public bool IsEditingModeEnabled {
					get {
						if(listView == null)
						{
							return false;							
						}
						// listView.List returns the inner FavoriteListView, which this cast relies
						// on.
						return ((FavoriteListView)listView.List).IsDeleteMode;
					}
				}

				/// <summary>
				/// Flips the list's current delete mode, then relabels the edit button from the
				/// resulting state.
				/// </summary>
				public void ChangeListEditMode (bool newMode)
				{
					((FavoriteListView)listView.List).ToggleDeleteMode ();
					UpdateDeleteButtonState ();
				}
		
		private void UpdateDeleteButtonState ()
		{
			// Shows the Done label while deleting and the Edit label otherwise.
			if (((FavoriteListView)listView.List).IsDeleteMode) {
				deleteButton.Text = Services.GetText ("FavoritesButtonDone");
			} else {
				deleteButton.Text = Services.GetText ("FavoritesButtonEdit");
			}
		}

				public IButton EditModeButton {
					get {
						return Adapters.GetButton (deleteButton);
					}
				}

				public IButton ImportButton {
					get {
						return Adapters.GetButton (importButton);
					}
				}

				public void ApplyVisualFeedbackForFilters (int filtersActiveCount)
				{
				}

				public void PresentModalBoxFilter (FilterPresenter fp)
				{
				}

				#endregion			

				protected override void OnDestroy ()
				{
						// The map is torn down before the activity, as with pause and stop.
						if (tabMapView != null)
								tabMapView.OnDestroy ();
						
						base.OnDestroy ();
				}

				public override void OnLowMemory ()
				{
						base.OnLowMemory ();
						
						if (tabMapView == null)
						return;
						
						tabMapView.OnLowMemory ();
				}

		protected override void OnSaveInstanceState (Android.OS.Bundle outState)
				{
						base.OnSaveInstanceState (outState);
						
						if (tabMapView == null)
						return;
						
						tabMapView.OnSaveInstanceState (outState);
				}


				protected override void OnStart ()
				{
						base.OnStart ();
						if (tabMapView == null)
						return;
						
						tabMapView.OnStart ();
				}


				protected override void OnStop ()
				{
						if (tabMapView != null)
								tabMapView.OnStop ();
						
						base.OnStop ();
				}
		}
}
