/*
 * Shows the leaf attributes under a chosen root as rows of switches, and records selections per
 * active type filter in a dictionary of FilterValues. InitializeWithView must come before
 * UpdateContentBasedOnAttributeId, which reloads the view. Tapping a row flips its switch and
 * updates the selection through Toggle, which cascades from parent to children or from children to
 * parent. The whole dictionary, or null when it is empty, is then pushed to the root presenter
 * under "complexFilters". ActiveTypeFilter selects which dictionary entry the cells read and
 * write.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;
using System.Collections.Generic;
using System.Linq;

namespace ELSATIA
{
	public class FilterListPresenter : ListPresenterBase<Attribute>
	{
		FilterPresenter m_rootPresenter;
		IListView m_listView;
		AttributeList m_innerFiltersList;
		int m_activeTypeFilter;
		Dictionary<int, FilterValues> m_selectedFilters;
		/// <summary>
		/// Rows whose ParentId equals this id are top-level parent rows; all other rows are
		/// indented children.
		/// </summary>
		int m_attributeIdToQuery = 0;

		public FilterListPresenter(FilterPresenter rootPresenter)
		{
			m_rootPresenter = rootPresenter;
			m_selectedFilters = new Dictionary<int, FilterValues>();
		}

		public bool IsCellParent(int rowindex)
		{
			return true;
		}

		public void InitializeWithView(IListView view) 
		{
			m_listView = view;
			m_listView.RowSelected += OnRowSelected;
		}

		public void UpdateContentBasedOnAttributeId(AttributeRootEnum attributeIdToQuery)
		{
			m_attributeIdToQuery = (int)attributeIdToQuery;
			var attributes = Services.ModelQuery.Common.GetAllAttributes();
			m_innerFiltersList = new AttributeList(attributes.GetAttributeLeaves((int)attributeIdToQuery));
			// UpdateCell and Toggle both scan this ordered list by index.
			m_innerFiltersList.Order();

			ModelList = m_innerFiltersList;
			m_listView.ReloadData();
		}

		public override void UpdateCell (IListCell cell, int index)
		{
			IFilterCell statCell = cell as IFilterCell;
			bool isSelected = false, isPreviousParent = false;
			Attribute attribute = GetItemAt (index);
			int attrId = attribute.Id;

			Attribute previous = null;
			if (index > 0)
			{
				previous = GetItemAt (index-1);
			}

			// A child row directly after a parent that has children gets the flag passed to
			// SetIndentedStyle.
			if (previous != null && previous.ParentId == m_attributeIdToQuery && previous.HasChild)
			{
				isPreviousParent = true;
			}

			if (attribute.ParentId == m_attributeIdToQuery)
			{
				statCell.SetMainStyle(attribute.HasChild);
			} else
			    statCell.SetIndentedStyle(isPreviousParent);

			// A missing or null entry for the active type means the row shows as unselected.
			if (m_selectedFilters.ContainsKey(m_activeTypeFilter) && m_selectedFilters[m_activeTypeFilter] != null)
				isSelected = (m_selectedFilters[m_activeTypeFilter].Contains(attrId));

			statCell.Title.Text = attribute.Description;
			statCell.Switch.Value = isSelected; 
		}

		public override void HeaderSelected (IListHeader header)
		{
			bool newState = !header.State;
			header.StateChanged (newState);

			m_listView.ReloadData ();
		}

		protected AttributeList InnerFilters
		{
			get { return ModelList as AttributeList; }
			set { ModelList = value; }
		}

		public int ActiveTypeFilter
		{
			set { m_activeTypeFilter = value; }
		}

		public IListView View
		{
			get { return m_listView; }
		}

		public Dictionary<int, FilterValues> SelectedFilters
		{
			get{ return m_selectedFilters;}
			set
			{
				// An empty dictionary is swapped for a new one, so later additions do not land in
				// the caller's empty instance.
				if (value.Count == 0)
					value = new Dictionary<int, FilterValues> ();
				
				m_selectedFilters = value;
			}
		}

		void OnRowSelected(int index, IListCell cell)
		{
			IFilterCell filterCell = cell as IFilterCell;
			Attribute attributes = GetItemAt (index);

			bool newState = !filterCell.Switch.Value;
			filterCell.Switch.Value = newState;

			Toggle (attributes, newState, true);

			m_rootPresenter.View.UpdateStaticTableView ();

            // Toggle always creates the entry through ChangeListItemState, so this lookup finds
            // it. An emptied set is removed so that only non-empty selections are pushed.
            if (m_selectedFilters[m_activeTypeFilter].Count == 0)
            {
				m_selectedFilters.Remove(m_activeTypeFilter);
			}

			if (m_selectedFilters.Count > 0)
			{ 
				m_rootPresenter.pushInFilterHolding("complexFilters", m_selectedFilters);
			} 
			else 
			{
				m_rootPresenter.pushInFilterHolding ("complexFilters", null);
			}
		}

		/// <summary>
		/// Only the tapped row passes userAction true. Recursive calls pass false, so they change
		/// state without cascading again or reloading the view.
		/// </summary>
		void Toggle(Attribute attribute, bool newState, bool userAction)
		{
			int attrId = attribute.Id;
			ChangeListItemState(newState, attrId);

			if (userAction)
			{
				if (attribute.ParentId == m_attributeIdToQuery) //parent
				{
					//Tous les attributs enfant sont mis a la meme valeur
					for (int index = 0; index < ModelList.Count; index++)
					{
						Attribute childAttribute = GetItemAt (index);

						if (childAttribute.ParentId == attrId)
						{
							Toggle(childAttribute, newState, false);
						}
					}
				}
				else
				{
					Attribute previous = null;
					bool isSiblingsStateTheSame = true;

					//Determiner l'etat de la case Tous
					for (int index = 0; index < ModelList.Count; index++)
					{
						Attribute thisAttribute = GetItemAt (index);
						int thisAttributeId = thisAttribute.Id;

						if (thisAttributeId == attribute.ParentId)
						{
							previous = thisAttribute;
						}

						// Suppose parent P has children A and B, and A is already on. Turning B on
						// finds all siblings on, so P turns on. Turning A off then turns P off,
						// because newState is false.
						if (thisAttribute.ParentId == attribute.ParentId)
						{
							bool siblingValue = (m_selectedFilters[m_activeTypeFilter].Contains(thisAttribute.Id));
							if (newState != siblingValue)
							{
								isSiblingsStateTheSame = false;
								break;
							}
						}
					}
					// previous is the row whose id equals the child's ParentId.
					Toggle(previous, (newState && isSiblingsStateTheSame), false);
				}

				m_listView.ReloadData();
			}
		}

		void ChangeListItemState(bool newState, int attributeId)
		{
			// The set for the active type is created on first use, keyed to the queried root.
			// AddOnce keeps ids from repeating.
			if (!m_selectedFilters.ContainsKey(m_activeTypeFilter))
				m_selectedFilters.Add(m_activeTypeFilter, new FilterValues(m_attributeIdToQuery));
			
			if (newState)
				m_selectedFilters[m_activeTypeFilter].AddOnce(attributeId);
			else
				m_selectedFilters[m_activeTypeFilter].Remove(attributeId);
		}
	}
}
