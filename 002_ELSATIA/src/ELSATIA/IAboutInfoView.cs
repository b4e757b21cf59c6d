namespace ELSATIA
{
	/// <summary>
	/// View of the info tab of the about screen.
	/// </summary>
	public interface IAboutInfoView
	{
	}
}
