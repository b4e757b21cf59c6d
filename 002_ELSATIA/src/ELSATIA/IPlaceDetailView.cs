namespace ELSATIA
{
	/// <summary>
	/// View of the place detail screen.
	/// </summary>
	public interface IPlaceDetailView
	{
	}
}
