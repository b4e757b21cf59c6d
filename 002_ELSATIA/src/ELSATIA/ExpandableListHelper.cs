/*
 * Tracks, per item id, whether a list cell is expanded and the heights recorded for its collapsed
 * and expanded forms. Entries are created on first use with both heights at -1 until set, so
 * callers treat -1 as not measured yet.
 */
using System.Collections.Generic;
using TourismCore;
using NorleVel.Core.Mobile;

namespace ELSATIA
{
	/// <summary>
	/// Utility class
	/// </summary>
	public class ExpandableListHelper 
	{
		protected Dictionary<int, ExpandableCellState> cellStates = new Dictionary<int, ExpandableCellState>();

		public ExpandableListHelper()
		{

		}

		public bool IsItemExpanded(int itemId)
		{
			if (cellStates.ContainsKey(itemId))
				return cellStates[itemId].IsExpanded;
			else
			{
				return false;
			}
		}

        public bool Contains(int id)
        {
            return cellStates.ContainsKey(id);
        }

		/// <summary>
		/// An unknown id first gets a collapsed entry, so a fresh id returns -1.
		/// </summary>
		public float GetHeightForItem(int id)
		{
			// Initialize the dictionary
			if(!Contains(id)){
				SetCellState(id, false);
			}

			if (cellStates[id].IsExpanded) {
				return cellStates[id].ExpandedHeight;
			} else {
				return cellStates[id].CollapsedHeight;
			}
		}

		/// <summary>
		/// A new id is created with IsExpanded equal to expanded, so recording an expanded height
		/// for it also marks the item expanded.
		/// </summary>
		public void SetHeightForItem(int id, bool expanded, float height)
		{
			//Initialize the element in dictionnary
			if(!Contains(id)){
				SetCellState(id, expanded);
			}

			if (expanded) {
				cellStates[id].ExpandedHeight = height;
			} else {
				cellStates[id].CollapsedHeight = height;
			}

		}

		protected void SetCellState(int id, bool expandedState)
		{
			if (cellStates.ContainsKey(id))
			{
				cellStates[id].IsExpanded = expandedState;
			}
			else {
				ExpandableCellState state = new ExpandableCellState(){IsExpanded = expandedState};
			cellStates.Add (id, state);
			}
		}

		public void ToggleCellState(int id)
		{
			SetCellState(id, !IsItemExpanded(id));
		}
		
		/// <summary>
		/// Once a collapsed height is known, the item can expand only if its two heights differ;
		/// otherwise the answer falls back to whether Summary and Description differ.
		/// </summary>
		public bool CanExpand(Comment comment)
		{
			if (cellStates.ContainsKey(comment.Id))
			{
				if (cellStates[comment.Id].CollapsedHeight != -1)
					return cellStates[comment.Id].CollapsedHeight != cellStates[comment.Id].ExpandedHeight;
			}
			return comment.Summary != comment.Description;
			
		}
		
		protected class ExpandableCellState
		{
			public bool IsExpanded = false;
			public float ExpandedHeight = -1;
			public float CollapsedHeight = -1;
		}
	}
}
