/*
 * Static helpers for fixed-width fields and for folding a set of accented letters to plain ASCII.
 * The fixed-format methods substitute a filler run only when the input is null or empty; non-empty
 * strings are never padded or cut. RemoveAccent maps characters one by one through the accent
 * tables, keeping the case of each input character.
 */
using System;
using System.Text;

namespace NorleVel.Core.Data
{
	public static class StringFormatter
	{
		private const string accentE = "éèêë";
		private const string accentA = "áàâä";
		private const string accentI = "íìîï";
		private const string accentO = "óòôö";
		private const string accentU = "úùûü";
		private const string accentC = "ç";

		private const char unknownChar = '?';

		/// <summary>
		/// Returns the value unchanged when it is set; only null or empty yields length question
		/// marks, e.g. length 3 gives "???".
		/// </summary>
		public static string FixeFormat(string value, int length)
		{
			if (string.IsNullOrEmpty(value))
			{
				return new string(unknownChar, length);
			}

			return value;
		}

		public static string FixeFormatInteger(string value, int length)
		{
			return FixeFormatInteger(value, length, unknownChar);
		}

		public static string FixeFormatInteger(string value, int length, char fillChar)
		{
			if (string.IsNullOrEmpty(value))
			{
				return new string(fillChar, length);
			}

			// Zero-pad format: "42" with length 5 gives "00042". A longer number such as "123456"
			// with length 3 stays "123456", and non-numeric text throws from Convert.ToInt32.
			string format = new string('0', length);
			return Convert.ToInt32(value).ToString(format);
		}

		public static string RemoveAccent(string inputString)
		{
			var builder = new StringBuilder();
			foreach (char c in inputString)
			{
				builder.Append(RemoveAccent(c));
			}

			return builder.ToString();
		}

		private static char RemoveAccent(char input)
		{
			if (IsAccent(input, accentE))
			{
				return RemoveAccent(input, 'E', 'e');
			}
			if (IsAccent(input, accentA))
			{
				return RemoveAccent(input, 'A', 'a');
			}
			if (IsAccent(input, accentI))
			{
				return RemoveAccent(input, 'I', 'i');
			}
			if (IsAccent(input, accentO))
			{
				return RemoveAccent(input, 'O', 'o');
			}
			if (IsAccent(input, accentU))
			{
				return RemoveAccent(input, 'U', 'u');
			}
			if (IsAccent(input, accentC))
			{
				return RemoveAccent(input, 'C', 'c');
			}

			// other chars
			return input;
		}

		private static bool IsAccent(char input, string accentString)
		{
			// Lower-casing first lets one table cover both cases: 'É' becomes 'é', is found, and
			// the caller returns 'E' because the input is upper case.
			return accentString.IndexOf(char.ToLower(input)) >= 0;
		}

		private static char RemoveAccent(char input, char upper, char lower)
		{
			if (char.IsUpper(input))
			{
				return upper;
			}
			
			return lower;
		}
	}
}
