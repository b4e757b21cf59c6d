/*
 * Contract for running an action on the platform's main thread.
 */
using System;

namespace NorleVel.Core.DeviceAdapter
{
    public interface IMainThread
    {
        void Invoke(Action action);
    }
}
