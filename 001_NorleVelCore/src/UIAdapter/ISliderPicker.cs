/*
 * Generic picker over a list of T, reporting the selected item or showing a message for an empty
 * list.
 */
using System;
using System.Collections.Generic;

namespace NorleVel.Core.UIAdapter
{
    public interface ISliderPicker<T>
    {
        void SetItems(List<T> list);
        event Action<T> SelectionChanged;
        void ShowEmptyListMessage(string message);
    }
}
