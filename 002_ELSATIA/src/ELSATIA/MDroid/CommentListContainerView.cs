/*
 * Shows place comments as a tab page holding two comment lists, with a segmented option control
 * choosing which list is visible. The constructor hands itself to the presenter, then builds the
 * container, the option control (whose options the presenter fills) and the list for the default
 * option. Each list is built lazily on first access, appended to the container and bound to its
 * own sub-presenter. Both lists share one loading view. ChangeView shows the chosen list and hides
 * the other only if it was already built.
 */
using System;
using Android.Content;
using TourismCore;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;

namespace ELSATIA.MDroid
{
	public class CommentListContainerView : TabBarChildViewBase, ICommentSummaryView
	{
		CommentListView listView;
		LoadingView loadingView;
		CommentListView m_tripAdvisorComments;
		CommentListView m_ELSATIAComments;

		FilterSegmentedView m_sortView;
		CommentSummaryPresenter presenter;
		LinearLayout mainContainer;

		/// <summary>
		/// The presenter gets this view before CreateControls runs, so during that call SortOptions
		/// and ActivityView still return null.
		/// </summary>
		public CommentListContainerView (Context ctx, CommentSummaryPresenter presenter) : base(ctx)
		{
			this.presenter = presenter;
			presenter.InitializeWithView (this);
			CreateControls();

		}

		/// <summary>
		/// The order matters: the container must exist before the option control is added to it,
		/// the option control must have its options before CreateTableView reads its default
		/// option, and UpdateLayout reads the option count last.
		/// </summary>
		public void CreateControls(){

			ViewStyle.SetDefaultBackground (this);

			loadingView = new LoadingView(Context, this);

			mainContainer = new LinearLayout (Context);
			mainContainer.LayoutParameters = new ViewGroup.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
			mainContainer.Orientation = Orientation.Vertical;
			AddView (mainContainer);


			CreateSegmentedControl ();

			CreateTableView ();
			UpdateLayout ();
		}

		private void CreateSegmentedControl(){
			m_sortView = new FilterSegmentedView (Context);
			m_sortView.LayoutParameters = new RelativeLayout.LayoutParams (ScreenLayout.MATCH_PARENT, 40.Dip ());
			mainContainer.AddView (m_sortView);
			// Options are filled only after the control is in the container, and later steps
			// depend on them.
			presenter.InitializeViewOptions (m_sortView);

		}

		public override void UpdateLayout ()
		{

			// With zero or one option there is nothing to switch. For example, a single comment
			// source gives a count of 1, which is not above 1, so the bar is removed from layout.
			if (m_sortView.Options.Count <= 1) {
				m_sortView.Visibility = ViewStates.Gone;
			} else {
				m_sortView.Visibility = ViewStates.Visible;
			}
		}

		/// <summary>
		/// The first access creates the list, adds it after the option control so it sits below it,
		/// and only then binds the sub-presenter to it.
		/// </summary>
		CommentListView TripAdvisorCommentListView{
			get{
				if (m_tripAdvisorComments == null) {

					m_tripAdvisorComments = new CommentListView (Context, presenter.TripAdvisorListPresenter, loadingView);
					m_tripAdvisorComments.LayoutParameters = new ViewGroup.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
					mainContainer.AddView (m_tripAdvisorComments);
					presenter.TripAdvisorListPresenter.InitializeWithView (m_tripAdvisorComments);
				}
				return m_tripAdvisorComments;
			}
		}

		CommentListView ELSATIACommentListView{
			get{
				if (m_ELSATIAComments == null) {
					m_ELSATIAComments = new CommentListView (Context, presenter.ELSATIAListPresenter, loadingView);
					m_ELSATIAComments.LayoutParameters = new ViewGroup.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.MATCH_PARENT);
					mainContainer.AddView (m_ELSATIAComments);
					presenter.ELSATIAListPresenter.InitializeWithView (m_ELSATIAComments);
				}
				return m_ELSATIAComments;
			}
		}

		private void CreateTableView(){
			// Only the list for the default option is created here. The other stays null until it
			// is first selected.
			ChangeView (m_sortView.DefaultOption);
		}

		public override TabBarConfig GetTabConfig ()
		{
			var config = ViewStyle.NewTabBarConfig ();
			config.TabText = Services.GetText ("TabAvis");
			config.NormalImageId = Resource.Drawable.tab_reviews;
			config.SelectedImageId = Resource.Drawable.tab_reviews;
			return config;
		}

		#region ICommentSummaryView implementation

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

		public IOptionSelector SortOptions {
			get {
				return m_sortView;
			}
		}

		#endregion

		#region IPlaceScheduleView implementation

		public IOptionSelector ViewToggler {
			get {
				return m_sortView;
			}
		}

		/// <summary>
		/// The null checks keep the hidden list from being created just to hide it; any option
		/// other than TripAdvisor shows the ELSATIA list.
		/// </summary>
		public void ChangeView (UIOption selected)
		{
			// Selecting TripAdvisor first builds and shows that list. The ELSATIA list is hidden
			// only if it already exists, so it is never built just to be hidden.
			if (selected.Id == (int)CommentSortOptionEnum.TripAdvisor) {
				TripAdvisorCommentListView.Visibility = ViewStates.Visible;
				if (m_ELSATIAComments != null) {
					ELSATIACommentListView.Visibility = ViewStates.Gone;
				}

			} else {
				ELSATIACommentListView.Visibility = ViewStates.Visible;
				if (m_tripAdvisorComments != null) {
					TripAdvisorCommentListView.Visibility = ViewStates.Gone;
				}
			}
		}

		#endregion
	}
}
