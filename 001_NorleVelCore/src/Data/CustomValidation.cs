/*
 * One validation rule: a predicate on T, the reason reported when it fails, and extra details
 * copied into a failing result.
 */
using System;
using System.Collections.Generic;

namespace NorleVel.Core.Data
{
	public class CustomValidation<T>
	{
		private Dictionary<string, string> extraInfo = new Dictionary<string, string>();

		public CustomValidation ()
		{
		}
			
		public string FailureReason
		{
			get;
			set;
		}

		public Func<T, bool> ValidationMethod
		{
			get;
			set;
		}

		public void AddExtraInfo(string key, string value)
		{
			// Duplicate keys are ignored, so the first value added wins.
			if (!extraInfo.ContainsKey(key))
				extraInfo.Add(key, value);
		}

		public Dictionary<string, string> ExtraInfo
		{
			get { return extraInfo; }
		}
	}
}
