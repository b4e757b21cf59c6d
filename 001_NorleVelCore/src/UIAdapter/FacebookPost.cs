namespace NorleVel.Core.UIAdapter
{
	/// <summary>
	/// What IFacebook.Publish posts.
	/// </summary>
	public class FacebookPost
	{
	}
}
