/*
 * Contract for a platform alert: overloads show a message with or without a title, or with cancel
 * and other choices, and Dismissed reports the view and the AlertChoice picked.
 */
using System;

using NorleVel.Core.Data;

namespace NorleVel.Core.DeviceAdapter
{
    public interface IAlertView
    {
        void Show(string title, string message);

        void Show (string message);

        void ShowWithChoices (string message, string cancel, string accept);

        void ShowWithChoices(string title, string message, string cancel, string[] otherChoices);

        event Action<IAlertView, AlertChoice> Dismissed;
    }
}
