namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// A model placed in a group of a ModelList; groups are ordered by GroupOrder.
	/// </summary>
	public class ListItem<T>
	{
		public ListItem()
		{
		}

		public ListItem(T item, string groupName)
		{
			Item = item;
			GroupName = groupName;
		}

		public string GroupName { get; set; }

		public int GroupId { get; set; }

		public int GroupOrder { get; set; }

		public T Item { get; set; }
	}
}
