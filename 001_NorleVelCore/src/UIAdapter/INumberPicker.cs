/*
 * Integer picker with minimum, maximum and Increment, reporting new values.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
	public interface INumberPicker
	{
		event Action<int> ValueChanged;
		int CurrentValue { set; get; }
		int MinValue { set; get; }
		int MaxValue { set; get; }
		int Increment { set; get; }
	}
}
