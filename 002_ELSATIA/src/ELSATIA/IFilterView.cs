/*
 * Filter screen: apply button, subviews by string identifier, table and layout updates, dismissal.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IFilterView
	{
		IButton ApplyFilterButton { get; }
		void UpdateSubview (string subviewIdentifier);
		object CreateSubview (string subviewIdentifier);
		void UpdateStaticTableView();
		void UpdateLayout ();
		void Dismiss ();
	}
}
