namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// Position of a row in a list, counted over all groups.
	/// </summary>
	public class IndexPath
	{
		public IndexPath(int absoluteItemIndex)
		{
			AbsoluteItemIndex = absoluteItemIndex;
		}

		public int AbsoluteItemIndex { get; private set; }
	}
}
