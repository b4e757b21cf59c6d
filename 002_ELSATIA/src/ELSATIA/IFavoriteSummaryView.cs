/*
 * Favorite summary adding edit-mode and import buttons and a readable, switchable list edit mode.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IFavoriteSummaryView : ISummaryView
	{
		IButton EditModeButton { get; }
		IButton ImportButton { get; }

		bool IsEditingModeEnabled { get; }
		void ChangeListEditMode(bool newMode);
	}
}
