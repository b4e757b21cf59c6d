/*
 * Contract for connectivity: an availability flag, a change event, a status refresh with or
 * without a callback, and a toggle for the activity indicator.
 */
using System;
using System.Net.Sockets;

namespace NorleVel.Core.DeviceAdapter
{
    public interface INetwork
    {
        bool IsInternetAvailable { get; }

        event Action<bool> IsInternetAvailableChanged;

        void UpdateCurrentStatus();

        void UpdateCurrentStatus(Action<bool> statusUpdated);

        void ShowNetworkActivity(bool isActive);
    }
}
