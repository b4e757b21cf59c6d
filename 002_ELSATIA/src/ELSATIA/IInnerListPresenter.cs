/*
 * Inner list that builds its menu and resizes its scroll content by cell count.
 */
namespace ELSATIA
{
	public interface IInnerListPresenter
	{
		void CreateMenu ();
		void UpdateScrollViewContentSize (int cellCount, bool cellsAreBeingAdded);
	}
}
