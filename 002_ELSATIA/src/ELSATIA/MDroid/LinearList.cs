/*
 * Builds a scrollable list in which a subclass supplies each cell. Every cell is created at once
 * and stacked in a vertical layout, with no recycling. CreateCells rebuilds all cells: each one
 * gets the click handler, is filled by the data source and is sized to full width. The cells list
 * stays index-aligned with the layout's children. An optional header sits above the cells, and a
 * click raises CellSelected with the cell's position.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Views;
using NorleVel.Core.MDroid;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Mobile;

namespace ELSATIA.MDroid
{
	public abstract class LinearList : CustomScrollView
	{
		protected IListDataSource dataSource;
		protected LinearLayout generalLayout;
		protected LinearLayout innerList;

		protected List<IListCell> cells = new List<IListCell>();

		View header;

		/// <summary>
		/// The scroll view holds generalLayout, which holds innerList. This lets a header be
		/// inserted at position 0 of generalLayout, above the cells.
		/// </summary>
		public LinearList(Context ctx, IListDataSource listDataSource) : base(ctx)
		{
			this.dataSource = listDataSource;

			// Create our layouts
			this.generalLayout = new LinearLayout(ctx);
			generalLayout.LayoutParameters = new ViewGroup.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.WRAP_CONTENT);
			generalLayout.Orientation = Orientation.Vertical;

			this.innerList = new LinearLayout(ctx);
			innerList.LayoutParameters = new ViewGroup.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.WRAP_CONTENT);
			innerList.Orientation = Orientation.Vertical;

			this.AddView(generalLayout);
			generalLayout.AddView(innerList);
		}

		public View Header{
			get{ return this.header;}
			// A null value only clears the field, and no view is added.
			set{
				this.header = value;
				if(this.header != null){
					this.generalLayout.AddView (this.header, 0);
				}
			}
		}

		public event Action<int, IListCell> CellSelected;

		public void CreateCells (int  count)
		{
			// Both are cleared together so that cells and innerList's children keep the same
			// indexes.
			innerList.RemoveAllViews ();
			this.cells.Clear ();

			for (int i = 0; i < count; i++) {
				ListCellBase cell = GetNewCell (i);
				if (i == 0) {
					innerList.AddView (cell);
				} else {
					innerList.AddView (cell);
				}
			}
		}

		protected ListCellBase GetNewCell (int index)
		{
			ListCellBase final = CreateCellAt(index);
			final.Click += OnCellClick;

			// CreateCells calls this with ascending indexes after clearing, so Insert acts as an
			// append. For a count of 3 the list becomes cell0, cell1, cell2.
			this.cells.Insert(index, final);

			// Menu child cells start hidden.
			if(final is MenuChildCell){
				final.Visibility = ViewStates.Gone;
			}

			// The data source fills the cell before the layout parameters are set.
			dataSource.UpdateCell (final, index);

			final.LayoutParameters = new ViewGroup.LayoutParams (ScreenLayout.MATCH_PARENT, ScreenLayout.WRAP_CONTENT);

			return final;
		}

		protected abstract ListCellBase CreateCellAt (int index);

		public int CellCount {
			get {
				return this.cells.Count;
			}
		}

		private void OnCellClick (object sender, EventArgs e){
			if(this.CellSelected != null){
				var cell = sender as IListCell;
				// The index comes from the cell's position in cells. Nothing is computed when no
				// handler is attached.
				CellSelected(cells.IndexOf(cell), cell);
			}
		}

		public IListCell GetCellAt (int index)
		{
			// An index out of range gives null instead of an exception. For example, index 3 with
			// 3 cells returns null.
			if (index < 0 || index >= cells.Count) {
				return null;
			}
			return cells [index];
		}

		private string mv_title;

		public string Title{
			get{return mv_title;}
			set{mv_title = value;}
		}
		public IListCell GetCell (IndexPath indexPath)
		{
			// Sections are flattened, and the absolute item index is used as a plain cell index.
			return GetCellAt (indexPath.AbsoluteItemIndex);
		}

		public IListCell GetVisibleCell (Func<IListCell, bool> predicate)
		{
			return null;
		}
			
		public virtual void ReloadData ()
		{
		}

		public void ShowItemAtIndexPath (IndexPath position)
		{
		}

		public void DismissView ()
		{
		}

		#region IListView implementation

		public event Action<int, IListCell> RowSelected;

		public event Action<int, IListCell> SearchRowSelected;

		#endregion
	}
}
