using System;

namespace NorleVel.Core.UIAdapter
{
	/// <summary>
	/// A button of an action bar; a cancel action only closes the bar.
	/// </summary>
	public class ActionInfo
	{
		public string Text { get; set; }

		public bool IsCancel { get; set; }

		public bool IsDelete { get; set; }

		public Action Callback { get; set; }
	}
}
