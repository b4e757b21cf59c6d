/*
 * Place detail screen with banner, title, address and region labels, a favorite button and
 * per-ActionButtonsEnum action buttons.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface ILRQPlaceDetailInfoView
	{
		IButton GetActionButton(ActionButtonsEnum aBtnEnum);
		IButton FavoriteButton { get; }
		IImage Banner { get; }
		ILabel TitleLabel { get; }
		ILabel AddressLabel { get; }
		ILabel RegionLabel { get; }
		void UpdateLayout ();
	}
}
