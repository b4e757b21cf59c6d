/*
 * Data source for a grouped, searchable list. It converts between absolute item indexes and
 * group-relative positions, fills normal and search cells, reacts to the list appearing or
 * disappearing, deletes rows and binds header buttons.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface IListDataSource
	{
		int GetTotalItemCount ();
		int GetGroupCount ();
		int GetGroupItemCount (int groupIndex);
		string GetGroupName (int groupIndex);
		string[] GetGroupIndexes ();
		int SectionFor (string title, int index);
		int GetItemIndex (int groupIndex, int relativeIndex);
		int GetItemGroup (int absolutePosition);
		void UpdateCell (IListCell cell, int index);
		void OnListAppears ();
		void OnListDisappears ();
		void DeleteRow (int index);
		void PerformSearch (string searchString);
		int GetSearchItemCount ();
		void UpdateSearchCell (IListCell cell, int index);
		void BindHeaderButton (IListHeader header);
	}
}
