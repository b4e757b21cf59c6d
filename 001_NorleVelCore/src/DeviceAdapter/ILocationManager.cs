/*
 * Contract for location tracking: updates start and stop by call and arrive as Coordinate values
 * through LocationChanged.
 */
using System;

using NorleVel.Core.Mobile;

namespace NorleVel.Core.DeviceAdapter
{
    public interface ILocationManager
    {
        void StartUpdatingLocation();

        void StopUpdatingLocation();

        event Action<Coordinate> LocationChanged;
    }
}
