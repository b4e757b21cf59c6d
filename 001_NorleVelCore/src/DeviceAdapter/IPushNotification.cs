/*
 * Contract for getting a push-notification token, handed back through a callback.
 */
using System;
using NorleVel.Core.Mobile;

namespace NorleVel.Core.DeviceAdapter
{
    public interface IPushNotification
    {
        void GetToken(Action<string> callback);
    }
}
