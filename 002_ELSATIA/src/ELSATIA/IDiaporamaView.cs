/*
 * Slide-show screen with close and map or slide-show flip buttons, count, current-slide,
 * description and credit labels, and a layout update.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IDiaporamaView
	{
		IButton CloseButton { get; }
		IButton FlipToMapButton { get; }
		IButton FlipToSlideshowButton { get; }
		ILabel SlideCountLabel { get; }
		ILabel CurrentSlideLabel { get; }
		ILabel DescriptionLabel { get; }
		ILabel CreditLabel { get; }
  
		void UpdateLayout ();
	}
}
