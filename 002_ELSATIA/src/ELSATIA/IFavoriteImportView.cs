/*
 * Favorite import screen: email input, title and subtitle, loading indicator, cancel and import
 * buttons.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IFavoriteImportView
	{
		IButton CancelButton { get; }
		IButton ImportButton { get; }
		IInputBox MailInput { get; }
		ILabel TitleText { get; }
		ILabel SubtitleText { get; }
		IActivityView LoadingView { get; }
	}
}
