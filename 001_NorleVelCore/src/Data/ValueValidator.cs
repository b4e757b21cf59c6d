/*
 * Wraps Validator<T> for value types so nullable values and text input can be validated. The null
 * flags and Ensure conditions go straight to the inner validator. ParseAndValidate adds a parse
 * step that keeps bad format apart from failed conditions.
 */
using System;

namespace NorleVel.Core.Data
{
	public class ValueValidator<T> where T : struct
	{
		private Validator<T> validator;

		public ValueValidator ()
		{
			validator = new Validator<T> ();
		}

		public bool TreatDefaultAsNull 
		{ 
			get { return validator.TreatDefaultAsNull; }
			set { validator.TreatDefaultAsNull = value; }
		}

		public bool CanBeNull 
		{ 
			get { return validator.CanBeNull; }
			set { validator.CanBeNull = value; }
		}

		/// <summary>
		/// Null or empty text is treated as null; otherwise a null parser result gives
		/// InvalidFormat. For example, "abc" gives InvalidFormat, while "0" after
		/// EnsureNotNullOrDefault gives InvalidNull.
		/// </summary>
		public ValidationResult ParseAndValidate(string textValue, Func<string, T?> tryParseMethod)
		{
			if (string.IsNullOrEmpty (textValue))
			{
				ValidationStatus status = validator.CanBeNull ? ValidationStatus.Valid : ValidationStatus.InvalidNull;
				return new ValidationResult (status);
			}

			T? parsedValue = tryParseMethod (textValue);
			if (parsedValue == null)
				return new ValidationResult (ValidationStatus.InvalidFormat);

			return Validate (parsedValue);
		}

		public ValidationResult Validate(T? nullableValue)
		{
			if (IsNullValue (nullableValue))
			{
				ValidationStatus status = validator.CanBeNull ? ValidationStatus.Valid : ValidationStatus.InvalidNull;
				return new ValidationResult (status);
			}

			return validator.Validate (nullableValue.Value);
		}

		/// <summary>
		/// Makes the default value, such as 0 for int, count as null and rejects null, so both give
		/// InvalidNull.
		/// </summary>
		public ValueValidator<T> EnsureNotNullOrDefault()
		{
			CanBeNull = false;
			TreatDefaultAsNull = true;

			return this;
		}

		public ValueValidator<T> Ensure(Func<T, bool> condition)
		{
			validator.Ensure (condition);

			return this;
		}
			
		public ValueValidator<T> Ensure(Func<T, bool> condition, string failureReason)
		{
			validator.Ensure (condition, failureReason);

			return this;
		}
			
		public ValueValidator<T> Ensure(CustomValidation<T> condition)
		{
			validator.Ensure (condition);

			return this;
		}

		public ValueValidator<T> Ensure(params CustomValidation<T>[] newConditions)
		{
			validator.Ensure (newConditions);

			return this;
		}

		/// <summary>
		/// Boxing the nullable yields null when it is empty, or a boxed T otherwise, so IsNull's
		/// default check compares against T.
		/// </summary>
		private bool IsNullValue(T? value)
		{
			return validator.IsNull (value);
		}
	}
}
