namespace ELSATIA
{
	/// <summary>
	/// View of the event detail screen.
	/// </summary>
	public interface IPostDetailView
	{
	}
}
