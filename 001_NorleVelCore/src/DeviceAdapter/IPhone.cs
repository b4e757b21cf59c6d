/*
 * Contract for placing a phone call, with a flag telling whether calling is available.
 */
using System.Xml.XPath;

using NorleVel.Core.Mobile;

namespace NorleVel.Core.DeviceAdapter
{
    public interface IPhone
    {
        bool IsAvailable { get; }

        void Call(string phoneNumber);
    }
}
