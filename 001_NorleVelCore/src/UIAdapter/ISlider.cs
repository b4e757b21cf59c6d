/*
 * Continuous slider whose value lies in a range set by SetRange.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
    public interface ISlider
    {
        void SetRange (double min, double max);
        double Value { get; set; }
        event Action<ISlider> ValueChanged;
    }
}
