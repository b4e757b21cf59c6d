namespace ELSATIA
{
	/// <summary>
	/// View of the comment tab of the place detail.
	/// </summary>
	public interface IPlaceDetailCommentView
	{
	}
}
