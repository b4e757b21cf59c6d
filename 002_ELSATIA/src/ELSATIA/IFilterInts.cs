/*
 * Int-array value with a ValueChanged event that hands over the sender.
 */
using System;

namespace ELSATIA
{
	public interface IFilterInts
	{
		event Action<IFilterInts> ValueChanged;

		int[] Value { get; set; }
	}
}
