namespace NorleVel.Core.UIAdapter
{
	/// <summary>
	/// A value of a value picker with the text shown for it.
	/// </summary>
	public class ValuePickerItem
	{
		public ValuePickerItem(object value, string text)
		{
			Value = value;
			Text = text;
		}

		public object Value { get; private set; }

		public string Text { get; private set; }
	}
}
