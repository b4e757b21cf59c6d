using System;
using System.Globalization;

namespace NorleVel.Core.Utility
{
	public static class ValueParser
	{
		#region INT methods

		public static int GetInt(this string textData)
		{
			return GetInt((object)textData);
		}

		public static int? GetNullableInt(string textData)
		{
			if(string.IsNullOrEmpty(textData))
			{
				return null;
			}

			return GetInt((object)textData);
		}

		/// <summary>
		/// Null or unparsable input yields 0, so a real "0" and bad input cannot be told apart.
		/// </summary>
		public static int GetInt(object data)
		{
			if (data == null)
			{
				return 0;
			}

			int result;
			// The return value is ignored on purpose; TryParse leaves result at 0 when parsing
			// fails.
			int.TryParse(data.ToString(), out result);

			return result;
		}

		#endregion

		#region Decimal related methods

		/// <summary>
		/// Goes through decimal, so values beyond the decimal range parse as 0.
		/// </summary>
		public static double GetDouble(object data)
		{
			return (double)GetDecimal(data);
		}

		public static decimal GetDecimal(this object data)
		{
			if (data == null)
			{
				return 0m;
			}

			var result = TryParseDecimal(data.ToString());
			if (result == null)
			{
				return 0m;
			}

			return result.Value;
		}

		/// <summary>
		/// The current UI culture is tried first, so in a culture with a comma decimal separator
		/// "1,5" gives 1.5, while "1.5" can still succeed through the invariant fallback.
		/// </summary>
		public static decimal? TryParseDecimal(string text)
		{
			decimal result;
			if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentUICulture, out result))
			{
				return result;
			}

			if(decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
			{
				return result;
			}


			return null;
		}

		#endregion

		#region DateTime related methods

		public static DateTime GetDateTime(this object data)
		{
			if(data == null)
			{
				return new DateTime();
			}

			DateTime result;
			// A failed parse leaves result at DateTime.MinValue, the same value returned for null
			// input; parsed times are converted to UTC.
			DateTime.TryParse(data.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out result);

			return result;
		}

		#endregion

		#region String related methods

		public static string GetString(object data)
		{
			if(data == null)
			{
				return string.Empty;
			}

			return data.ToString();
		}

		#endregion

		#region Bool related methods

		/// <summary>
		/// Null, empty or anything other than "true" or "false" in any letter case gives false.
		/// </summary>
		public static bool GetBool(string text)
		{
			bool result;
			if(!bool.TryParse(text, out result))
			{
				return false;
			}

			return result;
		}

		#endregion

		#region Enum related methods

		/// <summary>
		/// Parses the enum from numeric string using the given default value if not found.
		/// </summary>
		/// <returns>The enum from numeric converted enum value or the defaultValue if not found or not convertable.</returns>
		/// <param name="numericString">Numeric string.</param>
		/// <param name="defaultValue">Default value.</param>
		/// <typeparam name="TEnum">The enum type.</typeparam>
		public static TEnum ParseEnumFromNumeric<TEnum>(string numericString, TEnum defaultValue)
		{
			if(!typeof(TEnum).IsEnum) {
				throw new ArgumentException("Type TEnum must be an Enum");
			}

			try
			{
				// Enum.Parse also accepts member names, and a numeric string that is not a defined
				// member parses without error, so IsDefined is what sends such values to the
				// default.
				var val = (TEnum) Enum.Parse(typeof(TEnum), numericString, true);
				if(!Enum.IsDefined(typeof(TEnum), val)) {
					return defaultValue;
				}

				return val;
			}
			catch (ArgumentException)
			{
				//No problem, just return default
				return defaultValue;
			}
		}

		/// <summary>
		/// Parses the enum from numeric string assuming the Default enum value should be used if not found.
		/// </summary>
		/// <returns>The enum from numeric converted enum value or the defaultValue if not found or not convertable.</returns>
		/// <param name="numericString">Numeric string.</param>
		/// <typeparam name="TEnum">The enum type.</typeparam>
		public static TEnum ParseEnumFromNumeric<TEnum>(string numericString)
		{
			// default(TEnum) is the enum member with value 0, whether or not one is defined.
			return ParseEnumFromNumeric<TEnum>(numericString, default(TEnum));
		}

		#endregion
	}
}
