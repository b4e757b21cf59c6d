/*
 * Data source that fills a message list's footer cell.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IMessageListDataSource 
	{															
		void UpdateMessageFooterCell (IListCell cell);

	}
}
