/*
 * Summary view that switches its content to the option picked in ViewToggler.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface ICommentSummaryView : IViewBase
	{
		void ChangeView(UIOption selected);

		IOptionSelector ViewToggler { get; }
	}
}
