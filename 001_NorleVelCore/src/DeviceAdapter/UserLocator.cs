/*
 * Tracks the device position through an ILocationManager and forwards each new coordinate to
 * registered handlers. Updates run while at least one handler is registered, or once through
 * UpdateLocationOnce until the timer elapses. isStarted keeps StartUpdatingLocation from being
 * called twice in a row. The location stays (0, 0) until the manager reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace NorleVel.Core.DeviceAdapter
{
	public class UserLocator
	{
		private ILocationManager locationMgr;
		private List<Action<Coordinate>> locationHandlers;
		private bool isStarted = false;
		private System.Timers.Timer updateTimer;

		public UserLocator(ILocationManager locationMgr)
		{
			this.locationMgr = locationMgr;
			this.UserLocation = new Coordinate(0, 0);

			locationMgr.LocationChanged += OnLocationChanged;
			this.locationHandlers = new List<Action<Coordinate>>();
			this.MaximumUpdateTime = 10000;

			// The interval is read only here, so changing MaximumUpdateTime later does not change
			// the timer; Elapsed fires on a thread-pool thread.
			updateTimer = new System.Timers.Timer(this.MaximumUpdateTime);
			updateTimer.Elapsed += (sender, e) =>
			{
				this.StopUpdate(true);
			};
		}

		public int MaximumUpdateTime { get; set; }
		public Coordinate UserLocation { get; private set; }

		public void UpdateLocationOnce()
		{
			StartUpdate();
			updateTimer.Start();
		}

		public void ForceStopUpdate()
		{
			StopUpdate(true);
		}

		public void RegisterHandler(Action<Coordinate> handler)
		{
			if (!locationHandlers.Contains(handler))
			{
				locationHandlers.Add(handler);
				// A new handler is called at once with the current location; a duplicate is
				// ignored but still starts updates if they are stopped.
				handler(this.UserLocation);
			}
			StartUpdate();
		}

		public void UnRegisterHandler(Action<Coordinate> handler)
		{
			if (locationHandlers.Contains(handler))
			{
				locationHandlers.Remove(handler);
			}
			StopUpdate(false);
		}

		private void OnLocationChanged(Coordinate newLocation)
		{
			if (UserLocation.Latitude == newLocation.Latitude && UserLocation.Longitude == newLocation.Longitude)
			{
				return;
			}

			this.UserLocation = newLocation;
			if (locationHandlers.Count > 0)
			{
				// Every registered handler is notified.
				foreach (var handler in locationHandlers.ToList())
				{
					handler.Invoke(this.UserLocation);
				}
			}
		}

		private void StartUpdate()
		{
			if (isStarted)
			{
				return;
			}

			isStarted = true;
			locationMgr.StartUpdatingLocation();
		}

		private void StopUpdate(bool forced)
		{
			// An unforced stop happens only when no handlers remain and updates are running, and
			// it also ends a pending one-shot update.
			if (!forced && !(locationHandlers.Count == 0 && isStarted))
			{
				return;
			}

			updateTimer.Stop();
			isStarted = false;
			locationMgr.StopUpdatingLocation();
		}
	}
}
