/*
 * Carries the outcome of one validation: status, failure reason, kind and extra key-value details,
 * plus optional fields naming the instance and property it refers to. Only Status decides IsValid;
 * the other fields are informational, and some of them appear in ToString.
 */
using System.Collections.Generic;

namespace NorleVel.Core.Data
{
	public class ValidationResult
	{
		private Dictionary<string, string> extraInfo = new Dictionary<string, string>();

		/// <summary>
		/// Produces an Error-typed result with an empty failure reason.
		/// </summary>
		public ValidationResult(ValidationStatus status)
			: this(status, string.Empty, ValidationType.Error)
		{
			Status = status;
			ValidationType = ValidationType.Error;
		}

		public ValidationResult(ValidationStatus status, string failureReason)
			: this(status, failureReason, ValidationType.Error)
		{}

		public ValidationResult(ValidationStatus status, string failureReason, ValidationType type)
		{
			Status = status;
			FailureReason = failureReason;
			ValidationType = type;
		}

		public bool IsValid
		{
			get { return Status == ValidationStatus.Valid; }
		}

		/// <summary>
		/// Compares only Status and FailureReason; ValidationType, ExtraInfo and the instance
		/// fields are ignored.
		/// </summary>
		public bool IsStatusEquals(ValidationResult compare)
		{
			return Status == compare.Status && FailureReason == compare.FailureReason;
		}

		/// <summary>
		/// The first value for a key wins; later adds with the same key are dropped.
		/// </summary>
		public void AddExtraInfo(string key, string value)
		{
			if (!extraInfo.ContainsKey(key))
				extraInfo.Add(key, value);
		}

		/// <summary>
		/// Merges each entry through the single-key overload, so existing keys keep their values.
		/// </summary>
		public void AddExtraInfo(Dictionary<string, string> info)
		{
			foreach (var kvp in info)
			{
				AddExtraInfo (kvp.Key, kvp.Value);
			}
		}

		public ValidationStatus Status 
		{ 
			get; 
			set; 
		}

		public string FailureReason
		{
			get;
			set;
		}

		public ValidationType ValidationType
		{
			get;
			set;
		}

		public Dictionary<string, string> ExtraInfo
		{
			get { return extraInfo; }
		}

		public object Instance 
		{ 
			get; 
			set;
		}

		public string InstanceId
		{
			get;
			set;
		}

		public string InstanceTypeName
		{
			get;
			set;
		}

		public string PropertyName
		{
			get;
			set;
		}

		public string HumanReadableText
		{
			get;
			set;
		}
			
		public override string ToString()
		{
			return string.Format ("InstanceTypeName = {0}, InstanceId = {1}, PropertyName = {2}, Status = {3}, FailureReason = {4}", 
				InstanceTypeName, InstanceId, PropertyName, Status, FailureReason);
		}
	}
}
