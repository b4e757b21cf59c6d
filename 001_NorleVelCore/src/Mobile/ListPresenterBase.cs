using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// Serves ModelList, the shown list, to a list view. A presenter may prepare WorkingModelList
	/// (fill, filter, sort) and publish it with ReloadListView.
	/// </summary>
	public abstract class ListPresenterBase<T> : IListDataSource
	{
		HashSet<IButton> boundHeaderZones = new HashSet<IButton>();

		protected ListPresenterBase()
		{
		}

		public ModelList<T> ModelList { get; set; }

		public ModelList<T> WorkingModelList { get; set; }

		public bool HasCellHeader { get; set; }

		/// <summary>
		/// Makes the working list the shown one, so the next pass prepares a new one; without a
		/// working list the shown one stays.
		/// </summary>
		protected virtual void ReloadListView()
		{
			if (WorkingModelList != null)
			{
				ModelList = WorkingModelList;
				WorkingModelList = null;
			}
		}

		/// <summary>
		/// Runs the loader and hands its result to onLoaded, on the calling thread.
		/// </summary>
		protected void LoadData(Func<object> loader, Action<object> onLoaded)
		{
			onLoaded(loader());
		}

		public T GetItemAt(int index)
		{
			return ModelList.GetItemAt(index);
		}

		public virtual void HeaderSelected(IListHeader header)
		{
		}

		#region IListDataSource

		public virtual int GetTotalItemCount()
		{
			return ModelList == null ? 0 : ModelList.Count;
		}

		public int GetGroupCount()
		{
			return ModelList == null ? 0 : ModelList.GetGroupCount();
		}

		public int GetGroupItemCount(int groupIndex)
		{
			return ModelList.GetGroupItemCount(groupIndex);
		}

		public virtual string GetGroupName(int groupIndex)
		{
			return ModelList.GetGroupName(groupIndex);
		}

		/// <summary>
		/// One index title per group, so SectionFor gives back the title's position.
		/// </summary>
		public string[] GetGroupIndexes()
		{
			return Enumerable.Range(0, GetGroupCount()).Select(x => GetGroupName(x)).ToArray();
		}

		public int SectionFor(string title, int index)
		{
			return index;
		}

		public int GetItemIndex(int groupIndex, int relativeIndex)
		{
			return ModelList.GetItemIndex(groupIndex, relativeIndex);
		}

		public int GetItemGroup(int absolutePosition)
		{
			return ModelList.GetItemGroup(absolutePosition);
		}

		public virtual void UpdateCell(IListCell cell, int index)
		{
		}

		public virtual void OnListAppears()
		{
		}

		public virtual void OnListDisappears()
		{
		}

		public virtual void DeleteRow(int index)
		{
		}

		/// <summary>
		/// These lists have no search of their own: a search finds nothing.
		/// </summary>
		public virtual void PerformSearch(string searchString)
		{
		}

		public virtual int GetSearchItemCount()
		{
			return 0;
		}

		public virtual void UpdateSearchCell(IListCell cell, int index)
		{
		}

		/// <summary>
		/// Headers are reused, so each selectable zone is wired once; a tap calls HeaderSelected.
		/// </summary>
		public void BindHeaderButton(IListHeader header)
		{
			var zone = header.GetSelectableZone();
			if (zone != null && boundHeaderZones.Add(zone))
			{
				zone.Pressed += x => HeaderSelected(header);
			}
		}

		#endregion
	}
}
