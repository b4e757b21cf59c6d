/*
 * Comment entry form: name, city, title, email, body text and rating picker, plus cancel and send
 * buttons and instructions.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface ICommentInputView
	{
		IButton ButtonCancel { get; }
		IButton ButtonSend { get; }
		ILabel Instructions { get; }
		IInputBox InputName { get; }
		IInputBox InputCity { get; }
		IInputBox InputTitle { get; }
		IInputBox InputEmail { get; }
		ITextBox InputText { get; }
		IImageIndicatorPicker RatingPicker { get; }
	}
}
