/*
 * Supplies a flipper's slide images by index and handles slide-show touches.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface ICustomViewFlipperSource
	{
		void LoadSlideUrl (int index, IImage imageView);
		void OnSlideShowTouched (IButton obj);
	}
}
