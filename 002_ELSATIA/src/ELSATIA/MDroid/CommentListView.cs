/*
 * Shows a list of comments supplied by a CommentELSATIAListPresenter and picks one of two cell
 * types for each row from the comment's provider. CreateCellView asks GetCellIdentifier for a
 * row's identifier and passes it to GetNewCell, so those two methods must agree on the mapping.
 * The header is created on first request and then kept. Each reload is followed by a presenter
 * header update, and a transparent fixed-height footer pads the end of the list. Title, subtitle,
 * icon and sort options all return null.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using NorleVel.Core.Mobile;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Android;


namespace ELSATIA.MDroid
{
	public class CommentListView : ListViewBase, IOTQListViewWithHeader, ICommentListView
	{
		private LoadingView loadingView;
		/// <summary>
		/// Created on the first GetListHeaderView call and reused after that; while presenter is
		/// null it stays null and creation is retried on later calls.
		/// </summary>
		protected CommentListHeader mv_header;
		private CommentELSATIAListPresenter presenter;
		
		#region implemented abstract members of ListViewBase
		
		public CommentListView (Context context, IListDataSource dataSource, LoadingView activityLoadingView) : base (context, dataSource)
		{
			// The data source must be a CommentELSATIAListPresenter; any other type makes this
			// cast throw.
			presenter = (CommentELSATIAListPresenter)dataSource;
			loadingView = activityLoadingView;
			HideDefaultCellSeparator ();
		}
		#endregion
		
		#region implemented abstract members of IOptionSorter
		
		public IOptionSelector SortOptions {
			get {
				return null;
			}
		}
		#endregion
		
		private CommentListHeader CreateViewForTableHeader ()
		{
			if (presenter != null) {
				return new CommentListHeader (Context, presenter.CanAddComment, true);
			}
			
			return null;
		}
		#region implemented abstract members of ListViewBase
		
		
		
		
		public override Android.Views.View GetListHeaderView ()
		{
			if (mv_header == null) {
				mv_header = CreateViewForTableHeader ();
			}
			return mv_header;
		}
		#endregion

		public override void ReloadData ()
		{
			base.ReloadData ();
			// UpdateLayout asks the presenter to refresh the header, and it runs only after the
			// base reload has finished.
			UpdateLayout();
		}
		
		public override View GetListFooterView ()
		{
			View cell = new View (Context);
			
			// Leaves 49 dip of empty, transparent space after the last comment.
			cell.LayoutParameters = new AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.FillParent, 49.Dip ());
			cell.SetBackgroundColor (Android.Graphics.Color.Transparent);
			
			return cell;
		}

		public void UpdateLayout ()
		{
			presenter.UpdateHeader ();
		}

		/// <summary>
		/// Icon always returns null here, so both SetIcon overloads do nothing.
		/// </summary>
		public void SetIcon (byte[] iconData)
		{
			if (Icon != null)
				Icon.SetDataImage (iconData);		
		}

		public void SetIcon (string imageName)
		{
			if (Icon != null)
				Icon.SetFileImage (imageName);
		}
		#region implemented abstract members of ListViewBase
		
		public override  ListCellBase CreateCellView (int position)
		{
			string cellIdentifier = GetCellIdentifier (position);
			ListCellBase v = GetNewCell (cellIdentifier);
			// Cells span the full list width and take their height from their content.
			v.LayoutParameters = new AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.FillParent, Android.Views.ViewGroup.LayoutParams.WrapContent);
			return v;
		}
		#endregion
		

		#region ICommentListView implementation
		
		public IListView List {
			get {
				return this;
			}
		}

		
		
		/// <summary>
		/// Left empty, so a single-row refresh does nothing here.
		/// </summary>
		public void RefreshRow (int rowIndex)
		{
		}
		
		public ICommentListHeader HeaderView {
			get {
				// Creates the header on first access. The cast requires it to be a
				// CommentListHeader, and the result is null while presenter is null.
				return (ICommentListHeader)GetListHeaderView ();
			}
		}
		#endregion

		public static ListCellBase GetNewCell (string cellIdentifier)
		{
			// Cells are built with the application's running activity rather than this view's
			// Context, which lets the method be static. The application object must implement
			// IApplication or this cast throws.
			var ctx = (NorleVel.Core.MDroid.IApplication)global::Android.App.Application.Context;
			var currentActivity = ctx.RunningActivity;
					
			ListCellBase v;
			// Any identifier other than the TripAdvisor one falls back to the ELSATIA cell.
			if (cellIdentifier == CommentTripAdvisorCell.CellIdentifier) {
				v = new CommentTripAdvisorCell (currentActivity); 
			}else {
				v = new CommentELSATIACell (currentActivity);
			}
			return v;
		}
		
		/// <summary>
		/// Must agree with GetNewCell: TripAdvisor comments map to the TripAdvisor cell, every
		/// other provider to the ELSATIA cell.
		/// </summary>
		private string GetCellIdentifier (int rowIndex)
		{
			TourismCore.Comment item = presenter.GetItemAt (rowIndex);
			string id;
			if (item.Provider == CommentProviderEnum.TripAdvisor) {
				id = CommentTripAdvisorCell.CellIdentifier;
			} else {
				id = CommentELSATIACell.CellIdentifier;
			}
			return  id;
		}


		#region IListView implementation

		public ILabel TitleLabel {
			get {
				return null;
			}
		}

		public ILabel SubTitleLabel {
			get {
				return null;
			}
		}

		public IImage Icon
		{
			get{
				return null;
			}
		}

		public event System.Action ViewAppears;

		public event System.Action ViewDisappears;

		public IActivityView ActivityView {
			get {
				return loadingView;
			}
		}

		public void ChangeTableViewRowHeightFactor (int factor)
		{
		}

		#endregion
		
		/// <summary>
		/// Lays out only a header that already exists; it never creates one.
		/// </summary>
		public void AdjustLayout ()
		{
			if (mv_header != null) {
				mv_header.UpdateLayout ();
			}
		}
	}
}
