/*
 * Marshals actions onto the Android UI thread through a single, lazily created Activity instance.
 * Its RunOnUiThread posts the action, or runs it at once when already on that thread.
 */
using System;
using NorleVel.Core.DeviceAdapter;
using Android.App;
using Android.OS;
using Java.Lang;

namespace NorleVel.Core.MDroid
{
	public class DroidMainThread : Activity,IMainThread
	{
		public DroidMainThread ()
		{
		}

		private static DroidMainThread sharedInstance;
		public static void LoadSharedInstance(){
			if (sharedInstance == null) {
				sharedInstance = new DroidMainThread ();
			}
		}
		public static DroidMainThread SharedInstance {
			get {
				LoadSharedInstance ();
				return sharedInstance;
			}
		}

		#region IMainThread implementation
		public void Invoke (Action action)
		{
			RunOnUiThread (new Runnable (action));
		}
		#endregion
	}
}
