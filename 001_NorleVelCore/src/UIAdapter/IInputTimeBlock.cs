/*
 * User-editable time block with start, text and duration, where duration has minimum and maximum
 * limits and a step, and changes raise DurationChanged.
 */
using System;

namespace NorleVel.Core.UIAdapter
{
    public interface IInputTimeBlock
    {
        string Text { get; set; }
        TimeSpan Duration { get; set; }
        TimeSpan MinDuration { get; set; }
        TimeSpan MaxDuration { get; set; }
        DateTime StartDateTime { get; set; }
        TimeSpan DurationStep { get; set; }
        event Action<IInputTimeBlock> DurationChanged;
    }
}
