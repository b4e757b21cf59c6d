/*
 * On/off switch contract with value, animated state setter and change event.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
    public interface ISwitch
    {
        bool Enabled { set; }
        bool Value { get; set; }
        void SetStateAnimated (bool newState);
        event Action<ISwitch> ValueChanged;
    }
}
