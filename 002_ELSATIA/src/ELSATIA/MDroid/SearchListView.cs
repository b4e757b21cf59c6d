/*
 * Presents search results as a list that uses one cell type, SearchResultCell, with a lazily
 * created SearchListHeader as its header. The constructor takes the data source, which must be a
 * SearchResultListPresenter, keeps the shared loading view, and initialises that presenter with
 * this list. The presenter sets the header message through SetResultCountMessage and wires the
 * header button through SearchRemoteButton.
 */
using System;
using Android.Content;
using Android.Views;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;

namespace ELSATIA.MDroid
{

	public class SearchListView : ListViewBase, ISearchListView, IListView
	{
		LoadingView loadingView;
		SearchListHeader mv_header;
		SearchResultListPresenter presenter;

		DroidAdapterCollection adapters;

		public SearchListView(Context context, IListDataSource dataSource, LoadingView activityLoadingView) : base(context, dataSource)
		{
			this.adapters = new DroidAdapterCollection();

			// The cast throws InvalidCastException if the data source is any other IListDataSource
			// type.
			this.presenter = (SearchResultListPresenter)dataSource;
			this.loadingView = activityLoadingView;
			this.HideDefaultCellSeparator();
			this.SetBackgroundColor(ViewStyle.CustomColor.MainBackgroundColor);
			this.presenter.InitializeWithView(this);
		}

		public override View GetListHeaderView ()
		{
			// The header is created once and reused on every later call, at full width and 63
			// tall.
			if (this.mv_header == null) {
				this.mv_header = new SearchListHeader(Context);
				this.mv_header.LayoutParameters = new Android.Widget.AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.MatchParent, 63.Dip());
			}
			return this.mv_header as View;
		}

		public override ListCellBase CreateCellView(int position)
		{
			var identifier = GetCellIdentifier(position);
			var cell = GetNewCell(identifier);
			// Every cell gets the same full-width, 45-tall layout from
			// SearchResultCell.DefaultHeight.
			cell.LayoutParameters = new Android.Widget.AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.MatchParent, SearchResultCell.DefaultHeight.Dip ());
			return cell;
		}

		public static ListCellBase GetNewCell(string cellIdentifier)
		{
			// The identifier is ignored. The cell is built on the running activity taken from the
			// application, which requires the application object to implement IApplication.
			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;
			return new SearchResultCell (activity);
		}

		string GetCellIdentifier(int rowIndex) 
		{
			// Every row uses the same identifier, because only one cell type exists.
			return SearchResultCell.CellIdentifier;
		}

		#region ISearchListView implementation

		public IActivityView ActivityView {
			get { return this.loadingView; }
		}

		public void SetResultCountMessage (string message)
		{
			// mv_header is only set in GetListHeaderView, so this and SearchRemoteButton need that
			// method to have run first.
			mv_header.Text = message;
		}

		public IButton SearchRemoteButton {
			get { return this.adapters.GetButton(mv_header.Button); }
		}


		#endregion

		#region ISearchListView implementation

		public event System.Action ViewAppears;

		public event System.Action ViewDisappears;

		#endregion

	
	}
}
