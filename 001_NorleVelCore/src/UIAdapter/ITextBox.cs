/*
 * Text box with text, placeholder and an editable flag, no events.
 */
namespace NorleVel.Core.UIAdapter
{
	public interface ITextBox
	{
		string Text { get; set; }
		string PlaceHolder { get; set; }
		bool AllowEdition { get; set; }
	}
}
