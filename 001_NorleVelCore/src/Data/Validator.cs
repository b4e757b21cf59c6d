/*
 * Validates a value of T in two stages: first a null check shaped by CanBeNull and
 * TreatDefaultAsNull, then the Ensure conditions in the order they were added. The Ensure
 * overloads append conditions and return the validator for chaining.
 */
using System;
using System.Collections.Generic;

namespace NorleVel.Core.Data
{
	public class Validator<T>
	{
		protected List<CustomValidation<T>> conditions = new List<CustomValidation<T>>();

		public Validator()
		{
			this.CanBeNull = false;
		}
			
		public bool CanBeNull 
		{ 
			get; 
			set;
		}

		public bool TreatDefaultAsNull 
		{ 
			get; 
			set;
		}

		public Validator<T> Ensure(Func<T, bool> condition)
		{
			return Ensure (condition, string.Empty);
		}

		public Validator<T> Ensure(Func<T, bool> condition, string failureReason)
		{
			return Ensure (new CustomValidation<T> { ValidationMethod = condition, FailureReason = failureReason });
		}

		public Validator<T> Ensure(CustomValidation<T> condition)
		{
			conditions.Add (condition);

			return this;
		}

		public Validator<T> Ensure(params CustomValidation<T>[] newConditions)
		{
			foreach (CustomValidation<T> condition in newConditions)
			{
				conditions.Add (condition);
			}

			return this;
		}
			
		/// <summary>
		/// Null-like values skip the conditions entirely: the result is Valid if CanBeNull is set,
		/// otherwise InvalidNull. Any value that passes gets a fresh Valid result.
		/// </summary>
		public ValidationResult Validate(T value)
		{
			if (IsNull (value))
			{
				ValidationStatus status = CanBeNull ? ValidationStatus.Valid : ValidationStatus.InvalidNull;
				return new ValidationResult (status);
			}		

			ValidationResult result = ProcessCustomValidations (value);
			if (!result.IsValid)
				return result;
			
			return new ValidationResult (ValidationStatus.Valid);
		}
			
		protected ValidationResult ProcessCustomValidations(T value)
		{
			// Stops at the first failing condition and returns InvalidValue with that condition's
			// reason and extra info; later conditions don't run.
			foreach (var item in conditions)
			{
				if (!item.ValidationMethod (value))
				{
					var result = new ValidationResult (ValidationStatus.InvalidValue, item.FailureReason);
					result.AddExtraInfo (item.ExtraInfo);
					return result;
				}
			}

			return new ValidationResult (ValidationStatus.Valid);
		}
			
		/// <summary>
		/// Null, an empty string, or (with TreatDefaultAsNull) the default of T all count as null.
		/// For example, for int, 0 counts as null only when TreatDefaultAsNull is set.
		/// </summary>
		public bool IsNull(object value)
		{
			if (value == null)
				return true;

			if (TreatDefaultAsNull)
			{
				if (value.Equals (default(T)))
					return true;
			}

			if (value is string)
			{
				var textValue = value as string;
				return textValue == string.Empty;
			}

			return false;
		}
	}
}
