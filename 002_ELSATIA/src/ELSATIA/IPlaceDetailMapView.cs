namespace ELSATIA
{
	/// <summary>
	/// View of the map tab of the place detail.
	/// </summary>
	public interface IPlaceDetailMapView
	{
	}
}
