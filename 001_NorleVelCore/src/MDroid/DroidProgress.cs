/*
 * Wraps an Android ProgressBar as a fraction-based progress view, mapping 0 to 1 onto the bar's 0
 * to 100 scale.
 */
using System;
using NorleVel.Core.UIAdapter;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
	public class DroidProgress : IProgressView
	{
		public DroidProgress (object progress)
		{
			Control = progress as ProgressBar;
			Control.Max = 100;
		}

		public ProgressBar Control{ get;private set;}

		#region IProgressView implementation
		public double PercentValue {
			get {
				return (double)Control.Progress / 100;
			}
			set {
				// Rounds up: setting 0.123 stores 13, which reads back as 0.13.
				Control.Progress = (int)Math.Ceiling (value * 100);
			}
		}
		#endregion
	}
}
