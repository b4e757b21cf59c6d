/*
 * Mutable data holder for one calendar event: identifier, title, place, start and end times, and
 * alarm setting.
 */
using System;

namespace NorleVel.Core.DeviceAdapter
{
	public class CalendarEntry
	{
		public CalendarEntry()
		{
		}

		public string Id { get; set; }

		public string Title { get; set; }

		public string Place { get; set; }
		
		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		public int AlarmBefore { get; set; }
	}
}
