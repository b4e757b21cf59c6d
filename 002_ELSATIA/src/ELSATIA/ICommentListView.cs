/*
 * Comment list screen with list, activity indicator, header and single-row refresh by index.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface ICommentListView : IViewBase
	{
		IListView List { get; }
		IActivityView ActivityView { get; }
		ICommentListHeader HeaderView { get; }
		void RefreshRow (int rowIndex);
	}
}
