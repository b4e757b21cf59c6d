/*
 * Reports internet availability by asking Android's ConnectivityManager on each read of
 * IsInternetAvailable. The status-update and activity-indicator methods have empty bodies, and
 * this class never raises the change event.
 */
using System;
using Android.Net;
using NorleVel.Core.DeviceAdapter;
using Android.App;

namespace NorleVel.Core.MDroid
{
	public class DroidNetwork : INetwork
	{
		#region implemented abstract members of Network
		public DroidNetwork()
		{
		}

		public event Action<Boolean> IsInternetAvailableChanged;

		public void UpdateCurrentStatus ()
		{
		}

		public void UpdateCurrentStatus (Action<Boolean> statusUpdated)
		{
		}

		public void ShowNetworkActivity (bool isActive)
		{
		}

		public bool IsInternetAvailable {
			get {
				var connectivityManager = (ConnectivityManager)Application.Context.GetSystemService (Android.Content.Context.ConnectivityService);
				// False when there is no active network or it is not connected.
				return connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.IsConnected;
			}
		}
		#endregion
	}
}
