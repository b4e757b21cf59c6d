/*
 * BaseAdapter that flattens an IListDataSource's groups into one row list for a ListViewBase. The
 * rows are an optional list header, then each group as an optional group header followed by its
 * cells, then an optional footer. Each row stores its list position and either a group index or an
 * absolute item index counted across groups. GetView uses that to ask the list view for the
 * matching header, cell or footer view. The row list is built in the constructor and rebuilt by
 * ReloadData, which then notifies the list.
 */
using System;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using Android.Views;
using System.Collections.Generic;

using Java.Lang;
using System.Linq;
namespace NorleVel.Core.MDroid
{
	public class ListDataSourceAdapter : BaseAdapter
	{

		/// <summary>
		/// Values are not used as Android view-type numbers; GetItemViewType maps each to its index
		/// in ActiveViewTypes.
		/// </summary>
		public enum ViewTypeEnum {
			Cell = 1,
			GroupHeader = 2,
			ListHeader = 3,
			ListFooter = 4
		}
		IListDataSource dataSource;
		ListViewBase listView;
		View listHeaderView;
		View listFooterView;
		List<RowContent> rowContents;
		List<ViewTypeEnum> activeViewTypes;

		class RowContent{
			public RowContent(ViewTypeEnum type, int listPos,int dataPos)
			{
				Type = type;
				ListPosition = listPos;
				DataSourcePosition = dataPos;
			}

			internal int ListPosition{get;set;}
			internal int DataSourcePosition{get;set;}
			internal ViewTypeEnum Type {get;set;}
		}

		#region Initialization

		public ListDataSourceAdapter(ListViewBase listView,IListDataSource dataSource)
		{
			this.dataSource = dataSource;
			this.listView = listView;
			UpdateRowContents ();
		}

		#endregion

		/// <summary>
		/// Fetched from the list view once and cached, but its visibility is re-read on every
		/// rebuild. Hiding or showing it takes effect on the next ReloadData.
		/// </summary>
		View ListHeaderView {
			get{ 
				if (listHeaderView == null)
					listHeaderView = listView.GetListHeaderView ();
				return listHeaderView;
			}
		}

		View ListFooterView {
			get { 
				if (listFooterView == null)
					listFooterView = listView.GetListFooterView ();
				return listFooterView;
			}
		}

		public void ReloadData()
		{
			UpdateRowContents ();
			this.NotifyDataSetChanged ();
		}

		public ViewTypeEnum GetRowType(int position)
		{
			return rowContents [position].Type;
		}

		/// <summary>
		/// Cells return their absolute data-source index; headers and footers return -1.
		/// </summary>
		public int GetDataIndex(int position)
		{
			if (GetRowType (position) != ViewTypeEnum.Cell)
				return -1;

			return rowContents [position].DataSourcePosition;
		}

		/// <summary>
		/// Finds the cell for an absolute data index and returns its list position minus one, or 0
		/// when none matches or it sits at position 0. Example: list header, group A (2 items),
		/// group B (1 item) gives rows 0 ListHeader, 1 GroupHeader A, 2 cell 0, 3 cell 1, 4
		/// GroupHeader B, 5 cell 2. GetListPosition(2) returns 4.
		/// </summary>
		public int GetListPosition(int absoluteDataPosition){
			var row = rowContents.Where (x => 
				x.DataSourcePosition == absoluteDataPosition && 
				x.Type == ViewTypeEnum.Cell).FirstOrDefault();
			if (row != null && row.ListPosition > 0)
				return row.ListPosition - 1;
			return 0;

		}

		#region implemented abstract members of BaseAdapter

		public override int ViewTypeCount {
			get{ 
				return ActiveViewTypes.Count ;
			}
		}



		public override int Count {
			get { return rowContents.Count; }
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		/// <summary>
		/// Results are 0 for Cell, 1 for GroupHeader, 2 for ListHeader and 3 for ListFooter. This
		/// stays below ViewTypeCount (4), as BaseAdapter requires.
		/// </summary>
		public override int GetItemViewType (int position)
		{
			var type = rowContents [position].Type;
			return ActiveViewTypes.IndexOf (type);
		}

		public override Android.Views.View GetView (int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			var row = rowContents [position];
			// For group headers DataSourcePosition holds the group index. The list header and
			// footer return their cached view and ignore convertView.
			if (row.Type == ViewTypeEnum.GroupHeader)
				return listView.GetGroupView(row.DataSourcePosition,convertView);
			if (row.Type == ViewTypeEnum.ListHeader)
				return ListHeaderView;
			if (row.Type == ViewTypeEnum.ListFooter)
				return ListFooterView;
			return listView.GetCellView (row.DataSourcePosition, convertView);
		}

		public override Java.Lang.Object GetItem (int position)
		{
			return position;
		}

		/// <summary>
		/// The default ActiveViewTypes holds header and footer types, so this returns false.
		/// Per-row enabling is then taken from IsEnabled, which allows only cells.
		/// </summary>
		public override bool AreAllItemsEnabled ()
		{
			if (ActiveViewTypes.Any (IsDisabledType))
				return false;
			return true;
		}

		bool IsDisabledType (ViewTypeEnum type)
		{
			var disabledTypes = new[] {
				ViewTypeEnum.GroupHeader,
				ViewTypeEnum.ListFooter,
				ViewTypeEnum.ListHeader};
			return disabledTypes.Contains (type);
		}

		public override bool IsEnabled (int position)
		{
			return GetRowType (position) == ViewTypeEnum.Cell;
		}
		#endregion

		/// <summary>
		/// Headers are shown for several groups, or for a single group with a non-empty name. An
		/// unnamed single group is listed as bare cells.
		/// </summary>
		bool NeedGroupHeader ()
		{
			if (dataSource.GetGroupCount () > 1)
				return true;
			if (dataSource.GetGroupCount () == 1)
				return !string.IsNullOrEmpty (dataSource.GetGroupName(0));
			return false;
		}



		/// <summary>
		/// The footer row does not advance listPosition, since nothing follows it.
		/// </summary>
		void UpdateRowContents ()
		{
			rowContents = new List<RowContent> ();
			int listPosition = 0;
			if (ListHeaderView !=null &&
				ListHeaderView.Visibility == ViewStates.Visible){
				rowContents.Add(new RowContent(ViewTypeEnum.ListHeader,listPosition,0));
				listPosition ++;
			}
			bool needGroupHeader = NeedGroupHeader ();
			int dataSourcePosition = 0;
			for (int groupIndex = 0; groupIndex < dataSource.GetGroupCount(); groupIndex++) {
				if (needGroupHeader) { 
					rowContents.Add (new RowContent (ViewTypeEnum.GroupHeader, listPosition, groupIndex));
					listPosition++;
				}
				for (int dataIndex = 0; dataIndex < dataSource.GetGroupItemCount(groupIndex); dataIndex++) {
					rowContents.Add (new RowContent (ViewTypeEnum.Cell, listPosition, dataSourcePosition));
					listPosition++;
					dataSourcePosition++;
				}

			}
			if (ListFooterView != null &&
				ListFooterView.Visibility == ViewStates.Visible) {
				rowContents.Add (new RowContent(ViewTypeEnum.ListFooter, listPosition, 0));
			}
		}

		List<ViewTypeEnum> ActiveViewTypes {
			get {
				if (activeViewTypes == null) {
					activeViewTypes = new List<ViewTypeEnum> ();
					activeViewTypes.Add (ViewTypeEnum.Cell);
					activeViewTypes.Add (ViewTypeEnum.GroupHeader);
					activeViewTypes.Add (ViewTypeEnum.ListHeader);
					activeViewTypes.Add (ViewTypeEnum.ListFooter);
				}
				return activeViewTypes;
			}
			set{ activeViewTypes = value; }
		}
	}
}
