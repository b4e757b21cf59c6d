/*
 * List cell that adds an ExpandLabel to the base IListCell.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    public interface IExpandableCell : IListCell
	{		
		ILabel ExpandLabel { get; }
	}
}
