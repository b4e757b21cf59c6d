/*
 * Filter list cell with a switch and main or indented styles.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IFilterCell : IListCell
	{
		ISwitch Switch { get; }
		void SetMainStyle (bool hasChild);
		void SetIndentedStyle (bool mustHaveGraphicalArrow);
	}
}
