/*
 * Bit flags marking activated social services, combined with bitwise OR.
 */
using System;


namespace NorleVel.Core.Mobile
{
	[Flags]
	public enum StatisticFlags
	{
		None = 0,
		IsTwitterActivated= 1,
		IsFacebookActivated = 2,
	}

}
