namespace NorleVel.Core.UIAdapter
{
	/// <summary>
	/// A choice shown by an option selector. KeyId is the attribute a grouping option groups by.
	/// </summary>
	public class UIOption
	{
		public int Id { get; set; }

		public string Text { get; set; }

		public int KeyId { get; set; }

		public bool IsDefault { get; set; }
	}
}
