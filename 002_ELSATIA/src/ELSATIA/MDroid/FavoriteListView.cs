/*
 * Favorites list that mixes place and post entries from an ELSATIAFavoriteListPresenter and
 * borrows cell construction from PlaceListView and EventListView. Delete mode is kept in
 * IsDeleteMode. Toggling it updates the visible cells, and GetCellView applies it to each cell it
 * hands out, so recycled cells follow too. A cell's delete callback removes the row in the
 * presenter and reloads. Each reload first refreshes a footer, which shows the presenter's message
 * when the list is empty.
 */
using NorleVel.Core.MDroid;
using TourismCore;
using Android.Content;
using NorleVel.Core.UIAdapter;
using Android.Widget;
using Android.Views;

namespace ELSATIA.MDroid
{
		public class FavoriteListView : ListViewBase, IListView, IOTQListViewWithHeader
		{
				private ELSATIAFavoriteListPresenter presenter;
				/// <summary>
				/// Read by the hosting activity. Change it through ToggleDeleteMode so the visible
				/// cells are updated as well.
				/// </summary>
				public bool IsDeleteMode = false;
		
				private DroidAdapterCollection Adapters;

				private LoadingView loadingView;
				private StandardTableHeader mv_header;
				private FavoriteFooterCell noMoreCell;
		
				public FavoriteListView (Context context, IListDataSource dataSource, LoadingView activityLoadingView) : base (context, dataSource)
				{
						Adapters = new DroidAdapterCollection ();
						presenter = (ELSATIAFavoriteListPresenter)dataSource;
						loadingView = activityLoadingView;
						HideDefaultCellSeparator ();
				}
		
				#region IOTQListViewHeader

				/// <summary>
				/// Creates the header through GetListHeaderView on first use; it is still null if
				/// presenter is null.
				/// </summary>
				private StandardTableHeader ListHeader {
						get {
								if (mv_header == null)
										GetListHeaderView ();
								return mv_header;
						}
				}

				#endregion

				public override ListCellBase CreateCellView (int rowIndex)
				{
						var identifier = this.presenter.GetCellIdentifier (rowIndex);
						TourismCore.FavoriteSummary item = this.presenter.GetItemAt (rowIndex);
			
						// An empty identifier from the presenter is replaced by one computed from
						// the item's content type.
						if (string.IsNullOrEmpty (identifier)) {
								identifier = GetNeededCellIdentifier (item);
						}
			
						ListCellBase v = null;
			
			
						// Content must be a PlaceSummary or a PostSummary; for anything else v is
						// still null when the callback below is assigned.
						if (item.content is TourismCore.PlaceSummary) {
								v = PlaceListView.GetNewCell (Context, item.MenuContextId, (TourismCore.PlaceSummary)item.content);
						}
						else if (item.content is TourismCore.PostSummary) {
								v = EventListView.GetNewCell (Context, identifier);
						}
						
						v.OnDeletedCallback = OnCellDeleted;

						return  v;
				}

				private FavoriteFooterCell NoMoreCell {
						get {
								if (noMoreCell == null) {
										noMoreCell = new FavoriteFooterCell (Context);
										noMoreCell.LayoutParameters = new AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.FillParent, FavoriteFooterCell.DefaultHeight.Dip ());
								}
								return noMoreCell;
						}
				}
				private void OnCellDeleted (NorleVel.Core.MDroid.ListCellBase cell)
				{
					// The presenter deletes by the cell's model id, not by its row position, and
					// negative ids are ignored.
					int id = cell.ModelId;
						if (id >= 0) {
								presenter.DeleteRow (id);
								// Reloading also refreshes the footer, which switches to the empty
								// message once the last favorite is removed.
								ReloadData ();
						}
				}
				#region EditorMode
		
				public bool ToggleDeleteMode ()
				{
						IsDeleteMode = !IsDeleteMode;
						SetDeleteMode (IsDeleteMode);
			
						return IsDeleteMode;
				}

				/// <summary>
				/// Reaches only cells currently attached as children; cells created or recycled
				/// later get the mode in GetCellView.
				/// </summary>
				private void SetDeleteMode (bool deleteEnabled)
				{
						//Active le mode delete dans les cellules si elles en hérite.
						for (int i = 0; i < this.ChildCount; i++) {
								var child = this.GetChildAt (i);
								if (child is NorleVel.Core.MDroid.ListCellBase) {
										((NorleVel.Core.MDroid.ListCellBase)child).SetDeleteLayout (deleteEnabled);
								}
						}
				}

				#endregion

				public override ListGroupHeaderBase CreateGroupView (int groupPosition, string groupName)
				{
						return new GroupHeaderView (Context);
				}
		
				public override View GetCellView (int position, View reusableView)
				{
						// Each cell re-applies the current delete mode below, so a recycled view
						// does not keep an old layout. This requires each cell to be a
						// ListCellBase.
						View v = base.GetCellView (position, reusableView);
						
						if (v is PlaceCell) {
								// Place cells get an explicit height from their projected height,
								// converted through Dip().
								int height = ((PlaceCell)v).GetProjectedHeight ();
								v.LayoutParameters = new AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.FillParent, height.Dip ());
						}
			
						((NorleVel.Core.MDroid.ListCellBase)v).SetDeleteLayout (IsDeleteMode);
						
						return v;
				}

		#region IOTQListViewHeader

		public override View GetListHeaderView ()
		{
			// The header is built only once presenter exists. While presenter is null the method
			// returns null and tries again on the next call.
			if (mv_header == null)
			{
				if (presenter == null)
					return null;

				mv_header = new StandardTableHeader(Context);
				mv_header.LayoutParameters = new AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.FillParent, StandardTableHeader.DefaultHeight.Dip());
			}
			return mv_header;
		}
		#endregion
		
		private string GetNeededCellIdentifier (TourismCore.FavoriteSummary favorite)
		{
			if (favorite.content is TourismCore.PlaceSummary) {
				return PlaceListView.GetCellIdentifier (favorite.MenuContextId, (TourismCore.PlaceSummary)favorite.content);
			}
			else if (favorite.content is TourismCore.PostSummary) {
				return EventCell.CellIdentifier;
			}
			// Unknown content types get an empty identifier.
			return string.Empty;
		}
		protected override bool IsReusableCellValid (int position, NorleVel.Core.MDroid.ListCellBase cell)
		{
			TourismCore.FavoriteSummary summary = presenter.GetItemAt (position);
			// Reuse is decided from the content type alone, not from the presenter's identifier
			// that CreateCellView tries first.
			string cellIdentifier = GetNeededCellIdentifier (summary);
			
			bool isValid = cell.GetCellIdentifier () == cellIdentifier;
			return isValid;
		}
		
		public override  void ReloadData ()
		{
			// The footer is updated before the base reload so its height already matches the new
			// item count.
			UpdateFooterView ();
			base.ReloadData ();
		}
		
		public void UpdateFooterView ()
		{
			// When the list is empty, the presenter (which must also be an IMessageListDataSource)
			// writes its message into the footer, and the footer wraps it. Otherwise the text is
			// cleared and the footer becomes a fixed 50 dip spacer.
			if (presenter.GetTotalItemCount () == 0) {
				((IMessageListDataSource)presenter).UpdateMessageFooterCell (NoMoreCell);
				NoMoreCell.LayoutParameters = new AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.FillParent, Android.Views.ViewGroup.LayoutParams.WrapContent);;
			}
			else {
				NoMoreCell.ClearText ();
				NoMoreCell.LayoutParameters = new AbsListView.LayoutParams (Android.Views.ViewGroup.LayoutParams.FillParent, 50.Dip ());;
			}
		}
		#region implemented abstract members of ListViewBase
		
		public override View GetListFooterView ()
		{
			return this.NoMoreCell;
		}
		#endregion
		
		public void SetIcon (byte[] iconData)
		{
			// Goes through Icon, which creates the header if it does not exist yet.
			Icon.SetDataImage (iconData);		
		}
		
		public void SetIcon (string imageName)
		{
			Icon.SetFileImage (imageName);
		}

		#region IListView implementation
		
		public ILabel TitleLabel {
			get {
				return Adapters.GetLabel (ListHeader.TitleLabel);
			}
		}
		
		public ILabel SubTitleLabel {
			get {
				return Adapters.GetLabel (ListHeader.SubTitleLabel);
			}
		}
		
		public IImage Icon
		{
			get{
				return Adapters.GetImage(ListHeader.Icon);
			}
		}
		
		public IActivityView ActivityView {
			get {
				return loadingView;
			}
		}
		#endregion

		#region IOTQListViewWithHeader implementation
		
		public void AdjustLayout ()
		{
			// mv_header must already exist, created by GetListHeaderView or ListHeader.
			mv_header.UpdateLayout ();
		}

		#endregion

		public void ChangeTableViewRowHeightFactor (int factor)
		{
		}
		}
}
