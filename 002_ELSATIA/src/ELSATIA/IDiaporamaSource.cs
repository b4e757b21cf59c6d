/*
 * Slide-show data: credit, description, availability flags, slide count and start index, per-index
 * slide loading, and the current place.
 */
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
	public interface IDiaporamaSource
	{
		string Credit { get; }
		string Description { get; }
		bool HasMap { get; }
		bool HasCoordinate { get; }
		bool HasSlide { get; }
		int StartAtIndex { get; }
		int SlidesCount { get; }
		void LoadSlideAt (int index, IImage image);
		void LoadSlideTextAt (int index);
		PlaceEx CurrentPlace { get; }
	}
}
