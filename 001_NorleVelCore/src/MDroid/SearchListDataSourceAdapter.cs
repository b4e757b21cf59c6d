using Android.Content;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Utility;

namespace NorleVel.Core.MDroid
{
	/// <summary>
	/// The adapter is designed to solve the problem with a search bar.
	/// Why would it be a pain to add a search bar ? Because the index of the source doesnt match the one displayed on screen.
	/// So if a user clicks it will open the wrong index. I designed this to adapt accordingly.
	/// </summary>
	public class SearchListDataSourceAdapter : IListDataSource
	{
		/// <summary>
		/// Every list call is mapped onto the adaptee's search results as a single flat group.
		/// </summary>
		IListDataSource adaptee;

		public SearchListDataSourceAdapter (IListDataSource adaptee)
		{
			this.adaptee = adaptee;
		}

		public int GetTotalItemCount ()
		{
			return GetSearchItemCount ();
		}

		public int GetGroupCount ()
		{
			return 1;
		}

		public int GetGroupItemCount (int groupIndex)
		{
			return GetSearchItemCount ();
		}

		public string GetGroupName (int groupIndex)
		{
			return string.Empty;
		}

		public string[] GetGroupIndexes ()
		{
			return new string[0];
		}

		public int SectionFor(string title, int index)
		{
			return 1;
		}

		public int GetItemIndex (int groupIndex, int relativeIndex)
		{
			// With one group, the position on screen is already the index into the search results.
			return relativeIndex;
		}

		public int GetItemGroup (int absoluteIndex)
		{
			return 0;
		}

		public void UpdateCell (IListCell cell, int index)
		{
			UpdateSearchCell (cell, index);
		}

		public void OnListAppears ()
		{
			adaptee.OnListAppears ();
		}

		public void OnListDisappears ()
		{
			adaptee.OnListDisappears ();
		}

		/// <summary>
		/// Deleting is not supported while searching.
		/// </summary>
		public void DeleteRow (int index)
		{
		}

		public void PerformSearch (string searchString)
		{
			adaptee.PerformSearch (searchString);
		}

		public int GetSearchItemCount ()
		{
			return adaptee.GetSearchItemCount ();
		}

		public void UpdateSearchCell (IListCell cell, int index)
		{
			adaptee.UpdateSearchCell (cell, index);
		}

		public void BindHeaderButton (IListHeader header)
		{
		}
	}
}
