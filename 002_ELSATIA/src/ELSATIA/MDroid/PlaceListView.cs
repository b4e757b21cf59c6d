/*
 * Shows the place list, driven by an ELSATIAPlaceListPresenter that supplies the rows, identifiers
 * and root menu context. At construction, one nested delegate is chosen from the root presenter's
 * flags and place type; it carries the default row height and a cell factory. Each row's cell
 * class is picked from the menu context and first sized with the delegate's height. PlaceCell rows
 * are then resized from the cell's projected height. A lazily built header exposes its title,
 * subtitle and icon through adapters, and a footer cell shows a no-place message when the list is
 * empty.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using NorleVel.Core.Mobile;

namespace ELSATIA.MDroid
{
	public class PlaceListView : ListViewBase, IOTQListViewWithHeader
	{
		ELSATIAPlaceListPresenter presenter;


		/// <summary>
		/// Holds the default row height, the cell identifier and the context for one kind of place
		/// list, and creates cells for it. Context stays null until the owning list assigns it, so
		/// GetNewCell must not run before then.
		/// </summary>
		public class BasePlaceListViewDelegate{
			private int mv_defaultHeight ;

			public int DefaultHeight{
				get{ return mv_defaultHeight;}
				set{mv_defaultHeight = value;}
			}

			private string mv_cellIdentifier;

			public string CellIdentifier{
				get{return mv_cellIdentifier;}
				set{mv_cellIdentifier = value;}
			}




			private Context mv_context ;
			public Context Context{
				get{return mv_context;}
				set{ mv_context = value;}
			}

			public BasePlaceListViewDelegate(){
				this.DefaultHeight = PlaceCell.DefaultHeight;
				this.CellIdentifier = PlaceCell.CellIdentifier;
			}

			public BasePlaceListViewDelegate(int defaultHeight, string cellIdentifier){
				this.DefaultHeight = defaultHeight;
				this.CellIdentifier = cellIdentifier;
			}

			/// <summary>
			/// The identifier is ignored and the call goes to the parameterless overload, so a
			/// subclass that overrides only that overload serves both.
			/// </summary>
			public virtual ListCellBase GetNewCell (String identifier){
				return GetNewCell ();
			}

			public virtual ListCellBase GetNewCell(){
				return new PlaceCell (this.Context);
			}
		}

		public class RestaurantListViewDelegate : BasePlaceListViewDelegate{
			public RestaurantListViewDelegate() : base(PlaceCell.DefaultHeight, RestaurantCell.CellIdentifier){}
			public override ListCellBase GetNewCell(){
				return new RestaurantCell (this.Context);
			}
		}

		public class LodgingListViewDelegate : BasePlaceListViewDelegate{
			public LodgingListViewDelegate() : base(PlaceCell.DefaultHeight, LodgingCell.CellIdentifier){}
			public override ListCellBase GetNewCell(String cellIdentifier){
				return new LodgingCell (this.Context);
			}
			public override ListCellBase GetNewCell(){
				return new LodgingCell (this.Context);
			}
		}

		public class LRQListViewDelegate : BasePlaceListViewDelegate{
			public LRQListViewDelegate() : base(PlaceCell.DefaultHeight, PlaceNoThumbnailCell.CellIdentifier){}
			public override ListCellBase GetNewCell(){
				return new PlaceNoThumbnailCell (this.Context);
			}
		}

		public class BitListViewDelegate : BasePlaceListViewDelegate{
			public BitListViewDelegate() : base(PlaceCell.DefaultHeight, PlaceNoThumbnailCell.CellIdentifier){}
			public override ListCellBase GetNewCell(){
				return new PlaceNoThumbnailCell (this.Context);
			}
		}

		public class PublicWashroomListViewDelegate : BasePlaceListViewDelegate{
			public PublicWashroomListViewDelegate() : base(PlaceCell.DefaultHeight, PlaceNoThumbnailCell.CellIdentifier){}
			public override ListCellBase GetNewCell(){
				return new PlaceNoThumbnailCell (this.Context);
			}
		}

		public class AttractionListViewDelegate : BasePlaceListViewDelegate{
			public AttractionListViewDelegate() : base(PlaceCell.DefaultHeight, PlaceCell.CellIdentifier){}
			public override ListCellBase GetNewCell(){
				return new PlaceCell (this.Context);
			}
		}

		public class ShopListViewDelegate : BasePlaceListViewDelegate{
			public ShopListViewDelegate() : base(PlaceCell.DefaultHeight, PlaceCell.CellIdentifier){}
			public override ListCellBase GetNewCell(){
				return new PlaceCell (this.Context);
			}
		}


		BasePlaceListViewDelegate placeListDelegate;
		DroidAdapterCollection Adapters;
		LoadingView loadingView;
		StandardTableHeader mv_header;

		MessageCell noMoreCell;
		/// <summary>
		/// Created on first access with the localized NoPlace text at message-cell height;
		/// UpdateFooterView later resizes it or clears it.
		/// </summary>
		MessageCell NoMoreCell{
			get{ 
				if(noMoreCell == null){
					noMoreCell = new MessageCell(this.Context);
					noMoreCell.LayoutParameters = new Android.Widget.AbsListView.LayoutParams(ScreenLayout.MATCH_PARENT, MessageCell.DefaultHeight.Dip());
					noMoreCell.Title.Text = TourismCore.Services.GetText("NoPlace");
				}
				return noMoreCell;
			}
		}

		public PlaceListView(Context context, IListDataSource dataSource, LoadingView activityLoadingView) : base(context, dataSource){
			Adapters = new DroidAdapterCollection ();

			// The data source must be a ELSATIAPlaceListPresenter; any other type makes this cast
			// throw.
			this.presenter = (ELSATIAPlaceListPresenter) dataSource;
			this.loadingView = activityLoadingView;
			// SetPlaceListDelegate reads presenter.RootPresenter, so presenter must be assigned
			// before this call; the delegate's context is set right after the delegate exists.
			this.SetPlaceListDelegate ();
			HideDefaultCellSeparator ();

			placeListDelegate.Context = this.Context;
		}

		private StandardTableHeader ListHeader{
			// Builds the header on first use. If presenter is null, GetListHeaderView creates
			// nothing and this returns null.
			get{ if(mv_header == null) GetListHeaderView();return mv_header;}
		}

		/// <summary>
		/// Maps a menu context to a cell identifier. QuebecRoad, Bit and PublicWashroom get
		/// PlaceNoThumbnailCell, Restaurant and Lodging get their own cells, and anything else gets
		/// PlaceCell. The place argument does not change the result.
		/// </summary>
		public static string GetCellIdentifier (int contextId, PlaceSummary place){
			if (contextId == (int)CustomMenuTypeEnum.QuebecRoad) {
				return PlaceNoThumbnailCell.CellIdentifier;
			} else if (contextId == (int)MenuTypeEnum.Restaurant) {
				return RestaurantCell.CellIdentifier;
			} else if (contextId == (int)MenuTypeEnum.Lodging) {
				return LodgingCell.CellIdentifier;
			} else if (contextId == (int)CustomMenuTypeEnum.Bit) {
				return PlaceNoThumbnailCell.CellIdentifier;
			} else if (contextId == (int)CustomMenuTypeEnum.PublicWashroom) {
				return PlaceNoThumbnailCell.CellIdentifier;
			} else {
				return PlaceCell.CellIdentifier;
			}
		}

		int CalculateCellHeight(){

			// Every branch returns 72, whatever the menu context.
			MenuTypeEnum context = presenter.RootPresenter.MenuContextType;
			if (context == CustomMenuTypeEnum.QuebecRoad) {
				return 72;
			} else if (context == MenuTypeEnum.Restaurant) {
				return 72;
			} else if (context == MenuTypeEnum.Lodging) {
				return 72;
			} else if (context == CustomMenuTypeEnum.Bit) {
				return 72;
			} else if (context == CustomMenuTypeEnum.PublicWashroom) {
				return 72;
			} else {
				return 72;
			}
		}

		/// <summary>
		/// Uses the same mapping as GetCellIdentifier but returns a new cell: Restaurant yields a
		/// RestaurantCell, and an unlisted context yields a PlaceCell.
		/// </summary>
		public static ListCellBase GetNewCell (Context context, int menuContextId, PlaceSummary place){

			if (menuContextId == (int)CustomMenuTypeEnum.QuebecRoad) {
				return new PlaceNoThumbnailCell (context);
			} else if (menuContextId == (int)MenuTypeEnum.Restaurant) {
				return new RestaurantCell (context);
			} else if (menuContextId == (int)MenuTypeEnum.Lodging) {
				return new LodgingCell (context);
			} else if (menuContextId == (int)CustomMenuTypeEnum.Bit) {
				return new PlaceNoThumbnailCell (context);
			} else if (menuContextId == (int)CustomMenuTypeEnum.PublicWashroom) {
				return new PlaceNoThumbnailCell (context);
			} else {
				return new PlaceCell (context);
			}
		}



		/// <summary>
		/// Both SetIcon overloads go through the Icon adapter, which builds the list header if it
		/// does not exist yet.
		/// </summary>
		public void SetIcon(byte[] iconData){
			Icon.SetDataImage(iconData);
		}

		public void SetIcon(string imageName){
			Icon.SetFileImage(imageName);
		}

		public override ListCellBase CreateCellView (int rowIndex){
			var cellIdentifier = presenter.GetCellIdentifier (rowIndex);

			var item = presenter.GetItemAt (rowIndex);

			// An empty identifier from the presenter is replaced by the one mapped from the menu
			// context.
			if (string.IsNullOrEmpty(cellIdentifier))
				cellIdentifier = GetCellIdentifier ((int)presenter.RootPresenter.MenuContextType, item);

			// The cell class follows the menu context, while its starting height, 72 Dip for every
			// delegate here, comes from the delegate chosen in SetPlaceListDelegate.
			ListCellBase cell = GetNewCell (this.Context, (int)presenter.RootPresenter.MenuContextType, item);

			cell.LayoutParameters = new Android.Widget.AbsListView.LayoutParams (ScreenLayout.MATCH_PARENT, placeListDelegate.DefaultHeight.Dip ());
			
			return cell;
		}

		public override ListGroupHeaderBase CreateGroupView (int groupPosition, string groupName){
			return new GroupHeaderView (Context);
		}

		public override  View GetCellView (int position, View reusableView){
			View final = base.GetCellView (position, reusableView);

			// PlaceCell rows are resized to their projected height, so a cell whose filter labels
			// add 20 becomes 92 Dip tall instead of 72.
			if(final is PlaceCell){
				int cellHeight = ((PlaceCell)final).GetProjectedHeight();
				final.LayoutParameters = new Android.Widget.AbsListView.LayoutParams(ScreenLayout.MATCH_PARENT, cellHeight.Dip());
			}

			return final;
		}

		public override View GetListHeaderView ()
		{
			// The header is built once. Must-see lists get a wrap-content header holding a fake
			// parallax image; other lists get a full-width bar of
			// StandardTableHeader.DefaultHeight, which is 60 Dip.
			if (this.mv_header == null) {
				if(this.presenter == null) return null;
				mv_header = new StandardTableHeader (Context);
				if(this.presenter.RootPresenter.IsMustSee){
					mv_header.LayoutParameters = new Android.Widget.AbsListView.LayoutParams(ScreenLayout.WRAP_CONTENT,ScreenLayout.WRAP_CONTENT);

					(mv_header as ViewGroup).AddView (ViewStyle.NewFakeParallaxListHeader (this, Resource.Drawable.mustseefooter, true, true, 20.Dip ()));
				}
				else {
					mv_header.LayoutParameters =  new Android.Widget.AbsListView.LayoutParams(ScreenLayout.MATCH_PARENT, StandardTableHeader.DefaultHeight.Dip());
				}

			}
			return this.mv_header;
		}

		/// <summary>
		/// Only a PlaceCell is accepted as a reusable cell.
		/// </summary>
		protected override Boolean IsReusableCellValid(int position, ListCellBase cell){
			return cell is PlaceCell;
		}

		public override void ReloadData ()
		{
			// The footer is updated before the base reload, so it matches the current item count.
			UpdateFooterView ();
			base.ReloadData ();

		}

		public void UpdateFooterView (){
			// With no items, the presenter fills the message at full message height; otherwise the
			// text is cleared and the footer becomes a 50 Dip spacer.
			if (presenter.GetTotalItemCount () == 0) {
				presenter.UpdateMessageFooterCell (this.NoMoreCell);
				this.NoMoreCell.LayoutParameters = new Android.Widget.AbsListView.LayoutParams (ScreenLayout.MATCH_PARENT, MessageCell.DefaultHeight.Dip ());
			} else {
				this.NoMoreCell.ClearText ();
				this.NoMoreCell.LayoutParameters = new Android.Widget.AbsListView.LayoutParams (ScreenLayout.MATCH_PARENT, 50.Dip ());
			}
		}

		public override View GetListFooterView ()
		{
			return NoMoreCell;
		}


		#region IPlaceListView implementation



		/// <summary>
		/// Each header accessor wraps one of the header's views in an adapter from Adapters,
		/// building the header on first use.
		/// </summary>
		public ILabel TitleLabel {
			get {
				return this.Adapters.GetLabel(this.ListHeader.TitleLabel);
			}
		}

		public ILabel SubTitleLabel {
			get { 
				return Adapters.GetLabel(this.ListHeader.SubTitleLabel);
			}
		}

		public IImage Icon {
			get {
				return this.Adapters.GetImage(this.ListHeader.Icon);
			}
		}

		public IActivityView ActivityView {
			get {
				return loadingView;
			}
		}

		public void AdjustLayout ()
		{
			// Reads mv_header directly, so the header must already have been built through
			// GetListHeaderView or ListHeader.
			mv_header.UpdateLayout ();
		}

		public void ChangeTableViewRowHeightFactor (int factor)
		{
		}

		public void SetPlaceListDelegate ()
		{
			// IsLRQ is checked first and wins over any place type. BIT and Toilette come from a
			// custom enum and are compared as ints. Any other type gets the base delegate, which
			// creates PlaceCell rows.
			if (presenter.RootPresenter.IsLRQ) {
				placeListDelegate = new LRQListViewDelegate ();
			} else if (presenter.RootPresenter.PlaceType == PlaceTypeEnum.Restaurant) {
				placeListDelegate = new RestaurantListViewDelegate ();
			} else if (presenter.RootPresenter.PlaceType == PlaceTypeEnum.Lodging) {
				placeListDelegate = new LodgingListViewDelegate ();
			} else if (presenter.RootPresenter.PlaceType == PlaceTypeEnum.Attraction) {
				placeListDelegate = new AttractionListViewDelegate ();
			} else if (presenter.RootPresenter.PlaceType == PlaceTypeEnum.Shop) {
				placeListDelegate = new ShopListViewDelegate ();
			} else if ((int)presenter.RootPresenter.PlaceType == (int)CustomPlaceType.BIT) {
				placeListDelegate = new BitListViewDelegate ();
			} else if ((int)presenter.RootPresenter.PlaceType == (int)CustomPlaceType.Toilette) {
				placeListDelegate = new PublicWashroomListViewDelegate ();
			} else {
				placeListDelegate = new BasePlaceListViewDelegate ();
			}
		}

		#endregion

	}
}
