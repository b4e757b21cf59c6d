/*
 * Detects a shake from accelerometer events. A smoothed change in acceleration magnitude must
 * first spike upward and then drop sharply within one second. DeviceShaked is raised no more than
 * once per second of quiet between triggers. Start and Stop register and unregister the listener
 * with the sensor manager.
 */
using System;
using Android.Content;
using Android.Hardware;
using Android.Runtime;

namespace NorleVel.Core.MDroid
{
	public class ShakeGestureDetector : Java.Lang.Object, ISensorEventListener
	{

		SensorManager mSensorManager;
		float mAccel = 0.00f; // acceleration apart from gravity
		float mAccelCurrent = SensorManager.GravityEarth; // current acceleration including gravity
		float mAccelLast = SensorManager.GravityEarth; // last acceleration including gravity
		long mLastShakeEventTick = 0;
		long mFirstEventTimestamp = 0;

		public ShakeGestureDetector ()
		{
			mSensorManager = Android.App.Application.Context.GetSystemService (Context.SensorService) as SensorManager;
		}

		public event Action<ShakeGestureDetector> DeviceShaked;

		public void Start ()
		{
			mSensorManager.RegisterListener (this, mSensorManager.GetDefaultSensor (SensorType.Accelerometer), SensorDelay.Normal);
		}

		public void Stop ()
		{
			mSensorManager.UnregisterListener (this);
		}

		public void OnAccuracyChanged (Sensor sensor, int accuracy)
		{
		}

		public void OnSensorChanged (SensorEvent e)
		{   
			float x = e.Values [0];
			float y = e.Values [1];
			float z = e.Values [2];

			mAccelLast = mAccelCurrent;
			// This is the magnitude of the acceleration vector. At rest it is about gravity, so
			// delta is near 0.
			mAccelCurrent = (float)Math.Sqrt (x * x + y * y + z * z);
			float delta = mAccelCurrent - mAccelLast;
			// Each event keeps 90% of the previous value and adds the new change, so a single jolt
			// fades out over later events.
			mAccel = mAccel * 0.9f + delta; // perform low-cut filter
			// A rise above 4 opens a one-second window. A drop below -1.5 inside that window
			// counts as a shake, and after one second the window closes. While no window is open
			// the timestamp is 0, so the elapsed time is huge and the drop branch cannot fire.
			if (mAccel > 4 && mFirstEventTimestamp == 0) {
				mFirstEventTimestamp = e.Timestamp;
			} else if (mAccel < -1.5 && EventDiffMillisec (e) < 1000) {
				TriggerDeviceShaked ();
			} else if (EventDiffMillisec (e) > 1000) {
				mFirstEventTimestamp = 0;
			} 
		}

		int EventDiffMillisec (SensorEvent e)
		{
			// Sensor timestamps are in nanoseconds, so dividing by 1,000,000 gives milliseconds.
			// The result is capped to fit an int.
			return	(int)Math.Min ((e.Timestamp - mFirstEventTimestamp) / 1000000, int.MaxValue);	
		}

		void TriggerDeviceShaked ()
		{
			if (DeviceShaked == null)
				return;
		
			if (mLastShakeEventTick == 0) {
				DeviceShaked (this);
			} else {
				// DateTime ticks are 100 ns units. The last tick is updated even when a trigger is
				// suppressed. Example: triggers at 0, 0.6 and 1.2 s raise the event only at 0,
				// because each later one comes 0.6 s after the previous trigger.
				if (new TimeSpan (DateTime.Now.Ticks - mLastShakeEventTick).TotalMilliseconds > 1000) {
					DeviceShaked (this);
				}
			}
		
			mLastShakeEventTick = DateTime.Now.Ticks;
		}

		#region ISensorEventListener implementation
		public void OnAccuracyChanged (Sensor sensor, [GeneratedEnum]SensorStatus accuracy)
		{
			
		}
		#endregion
	}
}
