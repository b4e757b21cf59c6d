/*
 * Writes app events into the device's first calendar through the Android calendar content
 * provider: each entry becomes an event row with an optional reminder row, and events can be
 * checked for or deleted by id. The calendar list is queried on first use and cached. Each write
 * first checks HasCalendar, so with no calendar nothing is written and null is returned. Provider
 * URIs are fixed in the constructor from the SDK level, and every query or write goes through the
 * content resolver of the app's running activity.
 */
using System;
using Android.Net;
using Android.Media;
using Android.OS;
using Android.Database;
using Android.Content;
using Android.App;
using NorleVel.Core.DeviceAdapter;
using Uri = Android.Net.Uri;

namespace NorleVel.Core.MDroid
{
	/// <summary>
	/// This calendar class only supports 1 calendar, wichever is set by default (main android calendar)
	/// </summary>
	public class DroidCalendar : ICalendar
	{
		/// <summary>
		/// Content URIs for the events, calendars and reminders tables, set once by
		/// SetCalendarQueryInfo.
		/// </summary>
		private Uri EventsUri;
		private Uri CalendarUri;
		private Uri RemindersUri;
		/// <summary>
		/// Cached calendar rows. While the query finds no calendar this stays null, so each read of
		/// HasCalendar queries again.
		/// </summary>
		private MyCalendar[] m_calendars;

		public DroidCalendar()
		{
			SetCalendarQueryInfo ();
		}

		void SetCalendarQueryInfo()
		{
			//Calendar URI changed in 8: http://code.google.com/p/android/issues/detail?id=7936
			string calendarPrefix = (int)Build.VERSION.SdkInt < 8 ? "content://calendar/" : "content://com.android.calendar/";
			// SDK levels below 8 use the older provider authority; both forms end in the same
			// table names.
			CalendarUri = Uri.Parse (calendarPrefix + "calendars");
			EventsUri	= Uri.Parse (calendarPrefix + "events");
			RemindersUri = Uri.Parse (calendarPrefix + "reminders");
		}

		#region ICalendar implementation
		/// <summary>
		/// Inserts the entry when it has no id or its id is not found, and otherwise updates it;
		/// returns the event id, or null when there is no calendar.
		/// </summary>
		public string AddOrUpdateEntry(CalendarEntry entry, bool forceAlarmUpdate)
		{
			if (HasCalendar) {
				return this.AddOrUpdateEntry (entry, true, forceAlarmUpdate);
			}

			return null;
		}

		/// <summary>
		/// Update only, so a missing event is never recreated.
		/// </summary>
		public string UpdateEntry(CalendarEntry entry, bool forceAlarmUpdate)
		{
			if (HasCalendar) {
				return this.AddOrUpdateEntry (entry, false, forceAlarmUpdate);
			}

			return null;
		}

		string AddOrUpdateEntry(CalendarEntry entry, bool insertIfMissing, bool forceAlarmUpdate)
		{
			if (!HasCalendar) {
				//no need to go further, will never be able to add / update without a calendar
				return null;
			}

			// Outcomes: an empty id with update-only returns null; an id not found with
			// update-only returns that id unchanged; an empty or unknown id with insertIfMissing
			// inserts a new event; an existing id is updated.
			bool insert = true;
			if (string.IsNullOrEmpty (entry.Id)) {
				if (!insertIfMissing) {
					//we want to update and event, no need to go futher, nothing to update
					return null;
				}
			} else if (!IsEntryExists (entry.Id)) {
				if (!insertIfMissing) {
					//The event is missing and we dont want to add it as a new one, no need to go futher
					return entry.Id;
				}
			} else {
				insert = false;
			}

			string entryId = null;
			if (insert) {
				entryId = AddEvent (entry);
				// The id taken from the insert URI is what links the reminder row to the new
				// event.
				AddReminder (entryId, entry.AlarmBefore);	
			} else {
				entryId = UpdateEvent (entry);
				// An updated event's reminders change only when forced: all its reminder rows are
				// deleted, then one is added from AlarmBefore, or none if AlarmBefore is zero.
				if (forceAlarmUpdate) {
					RemoveReminder (entryId);
					AddReminder (entryId, entry.AlarmBefore);	
				}
			}

			return entryId;
		}

		public bool IsEntryExists(string eventId)
		{
			string[] l_eventCols = new string[]{ "title" };

			// The application context must implement IApplication and expose a running activity;
			// each provider call in this class depends on it.
			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;
			Uri eventUri = Uri.WithAppendedPath (EventsUri, eventId);
			ICursor cursor = activity.ManagedQuery (eventUri, l_eventCols, null, null, null);

			// True as soon as the event URI returns any row.
			if (cursor.MoveToFirst ()) {
				return true;
			}

			return false;
		}

		public void RemoveEntry(string eventIdentifier)
		{
			if (eventIdentifier == null) {
				//You can't remove an event that was never created
				return;
			}
			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;
			ContentResolver resolver = activity.ContentResolver;

			Uri deleteUri = Uri.WithAppendedPath (EventsUri, eventIdentifier);
			resolver.Delete (deleteUri, null, null);
		}
		#endregion

		/// <summary>
		/// Reads the date's fields as if they were UTC, drops fractions of a second, then subtracts
		/// the America/Montreal offset to get epoch milliseconds for that local time. Example:
		/// 12:00 with an offset of -18000000 ms (five hours) yields the epoch value for 17:00 UTC.
		/// </summary>
		long DateTimeToUnixEpoch(DateTime dt) {
			DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			DateTime dt1 = new DateTime (dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, DateTimeKind.Utc);
			long x = Convert.ToInt64 ((dt1 - unixEpoch).TotalMilliseconds);
			int offset = Java.Util.TimeZone.GetTimeZone("America/Montreal").GetOffset(x);
			return x - offset;
		}

		string AddEvent (CalendarEntry entry)
		{
			var values = GetEventBaseContent (entry);
			values.Put ("calendar_id", GetDefaultCalendar ().id);

			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;
			Android.Net.Uri return_uri = activity.ContentResolver.Insert(EventsUri, values);
			// The provider returns the new row's URI, and its last segment is the event id.
			return return_uri.LastPathSegment;
		}

		string UpdateEvent (CalendarEntry entry)
		{
			var values = GetEventBaseContent (entry);

			Uri updateUri = Uri.WithAppendedPath (EventsUri, entry.Id);

			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;

			activity.ContentResolver.Update (updateUri, values, null, null);

			return entry.Id;
		}

		ContentValues GetEventBaseContent(CalendarEntry entry)
		{
			ContentValues values = new ContentValues();
			values.Put("title", entry.Title);
			values.Put("eventLocation", entry.Place);

			values.Put("dtstart", DateTimeToUnixEpoch(entry.StartDate));
			values.Put("dtend", DateTimeToUnixEpoch(entry.EndDate));
			// This stored timezone is the same zone DateTimeToUnixEpoch uses to compute dtstart
			// and dtend.
			values.Put("eventTimezone", "America/Montreal");
			values.Put("allDay", 0);
			// The alarm flag is set whenever AlarmBefore is nonzero, positive or negative.
			values.Put ("hasAlarm", entry.AlarmBefore == 0 ? false : true);
			return values;
		}

		void AddReminder(string eventId, long delayInSeconds)
		{
			if (delayInSeconds == 0) {
				//No need to add a reminder
				return;
			}

			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;
			ContentResolver resolver = activity.ContentResolver;

			ContentValues values = new ContentValues();
			// Uses the absolute value and integer division: 900 or -900 seconds both give 15
			// minutes, and 59 seconds gives 0.
			values.Put ("minutes", Math.Abs (delayInSeconds) / 60);
			values.Put ("event_id", eventId);
			values.Put ("method", 0);

			resolver.Insert (RemindersUri, values);
		}

		void RemoveReminder (string eventId)
		{
			if (eventId == null) {
				return;
			}

			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;

			ContentResolver resolver = activity.ContentResolver;
			string where = "event_id=?";
			// Deletes every reminder row of the event, not just one.
			resolver.Delete (RemindersUri, where, new string[] { eventId });
		}

		MyCalendar GetDefaultCalendar()
		{
			if (HasCalendar) {
				// The default calendar is the first row returned by the calendars query.
				return Calendars [0];
			}

			return null;
		}

		MyCalendar[] Calendars
		{
			get
			{
				if (m_calendars == null) {
					GetCalendars ();
				}
				return m_calendars;
			}
		}

		public bool HasCalendar
		{
			get
			{
				return Calendars != null && Calendars.Length > 0;
			}
		}


		void GetCalendars()
		{
			string[] l_calenderCols = new string[]{ "_id", "name" };

			var activity = ((IApplication)Android.App.Application.Context).RunningActivity;

			ICursor cursor = activity.ManagedQuery (CalendarUri, l_calenderCols, null, null, null);
			// With no rows m_calendars stays null; otherwise one MyCalendar is filled per row, in
			// cursor order.
			if (cursor .MoveToFirst ()) {
				m_calendars = new MyCalendar[cursor.Count];
				string name;
				string calId;
				int nameCol = cursor.GetColumnIndex (l_calenderCols [1]);
				int idCol = cursor.GetColumnIndex (l_calenderCols [0]);
				int i = 0;
				do {
					name = cursor.GetString (nameCol);
					calId = cursor.GetString (idCol);
					m_calendars [i] = new MyCalendar (name, calId);
					i++;
				} while (cursor.MoveToNext ());
			}
		}


		/// <summary>
		/// Pairs one calendar's name with its provider id; ToString shows the name.
		/// </summary>
		class MyCalendar
		{
			public string name;
			public string id;

			public MyCalendar(string _name, string _id) {
				name = _name;
				id = _id;
			}

			public override string ToString() {
				return name;
			}
		}
	}
}
