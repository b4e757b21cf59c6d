/*
 * Single-day calendar contract that draws titled time blocks, unavailable zones and colored zones
 * by start time and duration, and manages user input blocks.
 */
using System;
using NorleVel.Core.Mobile;

namespace NorleVel.Core.UIAdapter
{
    public interface IDayCalendar
    {
        /// <summary>
        /// Start and duration are TimeSpans, e.g. 9:00 plus 1:30 ends at 10:30.
        /// </summary>
        void AddTimeBlock(TimeSpan startTime, TimeSpan duration, string title, string colorHex);
        void AddUnavailableTimeZone(TimeSpan startTime, TimeSpan duration);
        void AddTimeZone(TimeSpan startTime, TimeSpan duration, string colorHex);
        void RemoveAll();
        void ScrollToFirstAvailableZone();
        event Action<IInputTimeBlock> InputBlockAdded;
        void ShowInputBlocksForDate(DateTime date);
        System.Collections.Generic.IEnumerable<IInputTimeBlock> InputBlocks { get; set; }
        bool AllowMultipleInputBlocks { get; set; }
    }
}
