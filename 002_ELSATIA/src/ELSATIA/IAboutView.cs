namespace ELSATIA
{
	/// <summary>
	/// View of the about screen.
	/// </summary>
	public interface IAboutView
	{
	}
}
