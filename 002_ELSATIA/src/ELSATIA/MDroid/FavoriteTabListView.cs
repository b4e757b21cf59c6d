/*
 * List tab for favorites that places a sort selector above a FavoriteListView, with both sharing
 * one ELSATIAFavoriteListPresenter. Once the controls exist, the presenter is bound twice. It is
 * bound first to this tab, which exposes the list, the loading view and the sort options, and then
 * to the inner list.
 */
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Android.Content;

namespace ELSATIA.MDroid
{
		public class FavoriteTabListView : TabBarChildViewBase, IGenericListView
		{
				private FavoriteListView listView;
				private LoadingView loadingView;
				private FilterSegmentedView m_sortView;
				private ELSATIAFavoriteListPresenter presenter;

				public FavoriteTabListView (Context ctx, ELSATIAFavoriteListPresenter presenter) : base (ctx)
				{
						this.presenter = presenter;
						CreateControls ();
				}

				private void CreateControls ()
				{
						ViewStyle.SetDefaultBackground (this);

			m_sortView = new FilterSegmentedView(Context);
									m_sortView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.FillParent,
																																40.Dip ());
									this.CenterOnTop (m_sortView);

						// The same loading view is passed to the list and returned by
						// ActivityView, so both report progress through one control.
						loadingView = new LoadingView (Context, this);
						listView = new FavoriteListView (Context, presenter, loadingView);
						listView.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.FillParent,
																															LayoutParams.FillParent);

						// The list sits under the sort bar. The presenter is then bound through
						// its FavoriteListPresenter type with this tab, and afterwards with the
						// list itself, once both views exist.
						this.MoveUnder (listView, m_sortView);
						((TourismCore.FavoriteListPresenter)presenter).InitializeWithView (this);
						presenter.InitializeWithView (listView);
				}

				public override TabBarConfig GetTabConfig ()
				{
						var config = ViewStyle.NewTabBarConfig ();
								config.TabText = Services.GetText ("TabList");
								config.NormalImageId = Resource.Drawable.action_button_list;
								config.SelectedImageId = Resource.Drawable.action_button_list;
						return config;
				}
		
				#region IListView implementation
		
				public IListView List {
						get {
								return listView;
						}
				}

				public IActivityView ActivityView {
						get {
								return loadingView;
						}
				}
		

				#endregion
		
				#region IListView implementation
		
				/// <summary>
				/// The segmented filter view serves as the sort selector.
				/// </summary>
				public IOptionSelector SortOptions {
						get {
								return m_sortView;
						}
				}
				#endregion
		}


}
