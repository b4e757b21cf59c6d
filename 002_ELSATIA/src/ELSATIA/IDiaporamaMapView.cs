/*
 * Slide-show view whose only operation toggles its map.
 */
namespace ELSATIA
{
	public interface IDiaporamaMapView
	{
		void ToggleMap ();
	}
}
