using System;
using System.Collections.Generic;
using System.Linq;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// Models shown as a list of groups. Indexes are rows in the shown order, group after group;
	/// grouping can put one model in several groups, so the row count may exceed the model count.
	/// A fresh or ordered list has a single group without a name.
	/// </summary>
	public class ModelList<T>
	{
		class Group
		{
			internal int Id { get; set; }
			internal string Name { get; set; }
			internal List<T> Items { get; set; }
		}

		protected List<T> models;
		List<Group> groups;

		public ModelList(List<T> models)
		{
			UpdateSingleGroup(models);
		}

		public int Count
		{
			get { return groups.Sum(x => x.Items.Count); }
		}

		public T GetItemAt(int absoluteIndex)
		{
			int groupIndex = GetItemGroup(absoluteIndex);
			return groups[groupIndex].Items[absoluteIndex - GetItemIndex(groupIndex, 0)];
		}

		public IndexPath GetItemIndexPath(int absoluteIndex)
		{
			return new IndexPath(absoluteIndex);
		}

		public IEnumerable<T> ToEnumerable()
		{
			return groups.SelectMany(x => x.Items);
		}

		/// <summary>
		/// The row of the first appearance of the item, or -1.
		/// </summary>
		public int GetIndexOf(T item)
		{
			return ToEnumerable().ToList().IndexOf(item);
		}

		public void RemoveAt(int absoluteIndex)
		{
			int groupIndex = GetItemGroup(absoluteIndex);
			int relativeIndex = absoluteIndex - GetItemIndex(groupIndex, 0);
			models.Remove(groups[groupIndex].Items[relativeIndex]);
			groups[groupIndex].Items.RemoveAt(relativeIndex);
			groups.RemoveAll(x => x.Items.Count == 0);
		}

		/// <summary>
		/// Removes the items for which the predicate is true; groups left empty go too.
		/// </summary>
		public void Filter(Func<T, bool> predicate)
		{
			models.RemoveAll(x => predicate(x));
			groups.ForEach(x => x.Items.RemoveAll(y => predicate(y)));
			groups.RemoveAll(x => x.Items.Count == 0);
		}

		/// <summary>
		/// Keeps only the groups whose id is given.
		/// </summary>
		public void FilterGroup(int[] groupIds)
		{
			groups.RemoveAll(x => !groupIds.Contains(x.Id));
		}

		public void OrderBy<TKey>(Func<T, TKey> keySelector)
		{
			UpdateSingleGroup(models.OrderBy(keySelector));
		}

		public void OrderDescendingBy<TKey>(Func<T, TKey> keySelector)
		{
			UpdateSingleGroup(models.OrderByDescending(keySelector));
		}

		/// <summary>
		/// Builds one group per group id and name, ordered by GroupOrder then name; inside a group
		/// the items keep the given order.
		/// </summary>
		public void UpdateItems(IEnumerable<ListItem<T>> items)
		{
			groups = items
				.GroupBy(x => new { x.GroupId, x.GroupName })
				.OrderBy(x => x.First().GroupOrder)
				.ThenBy(x => x.Key.GroupName)
				.Select(x => new Group { Id = x.Key.GroupId, Name = x.Key.GroupName, Items = x.Select(y => y.Item).ToList() })
				.ToList();
		}

		public void UpdateSingleGroup(IEnumerable<T> ordered)
		{
			models = ordered.ToList();
			groups = new List<Group> { new Group { Items = models.ToList() } };
			groups.RemoveAll(x => x.Items.Count == 0);
		}

		public int GetGroupCount()
		{
			return groups.Count;
		}

		public int GetGroupItemCount(int groupIndex)
		{
			return groups[groupIndex].Items.Count;
		}

		public string GetGroupName(int groupIndex)
		{
			return groups[groupIndex].Name;
		}

		public int GetItemIndex(int groupIndex, int relativeIndex)
		{
			return groups.Take(groupIndex).Sum(x => x.Items.Count) + relativeIndex;
		}

		public int GetItemGroup(int absoluteIndex)
		{
			int groupIndex = 0;
			while (absoluteIndex >= groups[groupIndex].Items.Count)
			{
				absoluteIndex -= groups[groupIndex].Items.Count;
				groupIndex++;
			}
			return groupIndex;
		}
	}
}
