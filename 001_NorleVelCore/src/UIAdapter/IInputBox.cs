/*
 * Editable text input with placeholder whose change and edit-done events pass the input itself.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
    public interface IInputBox
    {
        string Text { get; set; }
        string PlaceHolder { get; set; }
        bool AllowEdition { get; set; }
        event Action<IInputBox> ValueEditDone;
        event Action<IInputBox> ValueChanged;
    }
}
