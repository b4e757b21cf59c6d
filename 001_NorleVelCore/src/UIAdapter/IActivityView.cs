/*
 * Busy indicator contract with start, stop and a tap callback.
 */
using System;


namespace NorleVel.Core.UIAdapter
{
	public interface IActivityView
	{
		void Start (string title, string message);
        void Start(string message);
		void Stop ();
		Action OnTap {
			get;
			set;
		}
	}
}
