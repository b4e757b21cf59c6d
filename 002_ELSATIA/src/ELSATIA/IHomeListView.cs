/*
 * Home list adding animated toggling and hiding of rows from a start index and count, accessory
 * rotation, and scrolling to top.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IHomeListView : IListView
	{
		void AnimateToggleRowsAtIndex (int startingIndex, int elementCount);
		void AnimateHideRowsAtIndex (int startingIndex, int elementCount);
		void AnimateAccessoryView(int cellIndex, bool bringBackToOriginalRotation);
		void ScrollToTopList();
	}
}
