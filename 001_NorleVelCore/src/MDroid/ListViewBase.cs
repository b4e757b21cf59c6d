/*
 * A ListView base that renders rows from an IListDataSource through a ListDataSourceAdapter. The
 * adapter translates list positions to data indexes and back. It calls GetCellView and
 * GetGroupView to build rows, which subclasses supply through CreateCellView and optionally
 * CreateGroupView. Clicks and lookups of visible cells translate child positions into data indexes
 * before events are raised or cells are returned.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AdapterView = Android.Widget.AdapterView;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	public abstract class ListViewBase : ListView, IListView
	{
		IListDataSource dataSource;
		ListDataSourceAdapter dataAdapter;
		
		public event Action<int, IListCell> RowSelected;
		public event Action<int, IListCell> SearchRowSelected;
		
		public ListViewBase (Context context, IListDataSource dataSource) : base (context)
		{
			this.dataSource = dataSource;
			InitDataSourceAdapter ();
			ItemClick += OnItemClicked;
			// A transparent cache colour hint keeps the list from painting a solid colour behind
			// rows while it scrolls.
			CacheColorHint = new Color (0);
			VerticalFadingEdgeEnabled = false;
		}
		
		protected void InitDataSourceAdapter ()
		{
			dataAdapter = new ListDataSourceAdapter (this, dataSource);
			Adapter = dataAdapter;
		}
		
		void OnItemClicked (object sender, AdapterView.ItemClickEventArgs e)
		{
			if (RowSelected != null) {
				// A position the adapter maps to -1 is not a data row, so clicking it raises
				// nothing.
				int dataIndex = dataAdapter.GetDataIndex (e.Position);
				if (dataIndex > -1) {
					RowSelected (dataIndex , (IListCell)e.View);
				}
			}
		}
		
		#region implemented abstract members of ListViewBase
		
		
		protected virtual bool IsReusableCellValid (int position, ListCellBase cell)
		{
			return cell != null;
		}
		
		public abstract ListCellBase CreateCellView (int position);
		
		/// <summary>
		/// A recycled view is reused only if it is a ListCellBase that passes IsReusableCellValid.
		/// Otherwise a new cell is created. The PrepareCellBeforeUpdate hook runs before the data
		/// source fills the cell.
		/// </summary>
		public virtual View GetCellView (int position, View reusableView)
		{
			ListCellBase cell = reusableView as ListCellBase;
			if (cell == null || !IsReusableCellValid (position, cell)) {
				cell = CreateCellView (position);
			} 
			PrepareCellBeforeUpdate (cell, position);		
			dataSource.UpdateCell (cell, position);
			
			return cell;
		}

		/// <summary>
		/// Recycled headers are reused without any validity check. The group id and name are
		/// reassigned every time, because the same header view may have served another group.
		/// </summary>
		public View GetGroupView (int groupIndex, View reusableView)
		{
			ListGroupHeaderBase header = reusableView as ListGroupHeaderBase;
			if (header == null) {
				header = CreateGroupView (groupIndex, dataSource.GetGroupName (groupIndex));
			}
			header.GroupId = groupIndex;
			header.GroupName = dataSource.GetGroupName (groupIndex);
			dataSource.BindHeaderButton (header);
			return header;
		}

		public virtual View GetListHeaderView ()
		{
			return null;
		}

		public virtual View GetListFooterView ()
		{
			return null;
		}


		public virtual ListGroupHeaderBase CreateGroupView (int groupPosition, string groupName)
		{
			throw new System.NotImplementedException (string.Format ("{0} must implement CreateGroupView", GetType ()));
		}
		
		protected virtual void PrepareCellBeforeUpdate (ListCellBase cell, int position)
		{
		}

		/// <summary>
		/// Only visible rows have child views. A cell that is not currently a child gives -1.
		/// </summary>
		public int GetCellDataIndex (ListCellBase cell)
		{
			for (int i = 0; i < ChildCount; i++) {
				if (GetChildAt (i) == cell) {
					return dataAdapter.GetDataIndex (FirstVisiblePosition + i);
				}
			}
			
			return -1;
		}
		#endregion
		
		public void TriggerSearchRowSelected (int index, IListCell cell)
		{
			if (SearchRowSelected != null) {
				SearchRowSelected (index, cell);
			}
		}
		
		public void HideDefaultCellSeparator ()
		{
			this.Divider = null;
			this.DividerHeight = 0;
		}

		public IListCell GetCell (Core.Mobile.IndexPath indexPath)
		{
			// Child views exist only for visible rows; child i is list row FirstVisiblePosition + i.
			// Off-screen items give null.
			for (int i = 0; i < ChildCount; i++) {
				if (dataAdapter.GetDataIndex (FirstVisiblePosition + i) == indexPath.AbsoluteItemIndex)
					return (IListCell)GetChildAt (i);
			}
			return null;
		}

		public IListCell GetVisibleCell (Func<IListCell, bool> predicate)
		{
			for (int i=0; i< ChildCount; i++){
				var cell = GetChildAt (i) as IListCell;
				if (cell != null && predicate (cell)){
					return cell;
				}
			}
			return null;
		}


		#region IListView implementation
		public virtual void ReloadData ()
		{
			this.dataAdapter.ReloadData ();
		}

		
		/// <summary>
		/// Scrolls so the row holding the given data index sits at the top of the list, with an
		/// offset of 0.
		/// </summary>
		public void ShowItemAtIndexPath (Mobile.IndexPath position)
		{
			int pos = dataAdapter.GetListPosition (position.AbsoluteItemIndex);
			SetSelectionFromTop (pos, 0);
		}
		
		public string Title  {set { throw new NotImplementedException ("Remove Title from IListView??"); }}
		
		public bool ScrollsToTop { set { } }
		#endregion
		
		public virtual void DismissView ()
		{
		}
	}
}
