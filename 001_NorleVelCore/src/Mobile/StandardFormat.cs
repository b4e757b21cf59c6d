using System;
using System.Globalization;
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// Texts for distances, dates and local HTML in the user's units and language.
	/// </summary>
	public static class StandardFormat
	{
		/// <summary>
		/// A distance in meters as text in kilometers or miles; an unknown distance (-1) gives an
		/// empty text.
		/// </summary>
		public static string ConvertDistance(double distanceInMeters, bool useKilometers, Func<string, string> getText)
		{
			if (distanceInMeters < 0)
			{
				return string.Empty;
			}
			return FormatDistance(distanceInMeters, !useKilometers, true, getText);
		}

		/// <summary>
		/// The value is in miles when useMiles is set, else in meters; valueInMeters says it is in
		/// meters either way. Metric texts under 1000 meters are in meters, else in kilometers.
		/// </summary>
		public static string FormatDistance(double value, bool useMiles, bool valueInMeters, Func<string, string> getText)
		{
			if (useMiles)
			{
				double miles = valueInMeters ? value / 1609.344 : value;
				return string.Format("{0:0.##} {1}", miles, getText(miles > 1 ? TextKey.SysMiles : TextKey.SysMile));
			}
			if (value < 1000)
			{
				return string.Format("{0:0} m", value);
			}
			return string.Format("{0:0.#} km", value / 1000);
		}

		public static string FormatDateTime(DateTime date, string format, LanguageEnum language)
		{
			return date.ToString(format, GetCulture(language));
		}

		/// <summary>
		/// Wraps an HTML fragment in a page as wide as the screen, with the given font size and
		/// colours.
		/// </summary>
		public static string FormatLocalHtml(OSFamilyEnum osFamily, float width, float fontSize, string textColor, string html, string linkColor)
		{
			string fontFamily = osFamily == OSFamilyEnum.iOS ? "Helvetica" : "sans-serif";
			return string.Format(CultureInfo.InvariantCulture,
				"<html><head><meta name=\"viewport\" content=\"width={0}\"/><style>body {{ font-family: {1}; font-size: {2}px; color: {3}; }} a {{ color: {4}; }}</style></head><body>{5}</body></html>",
				width, fontFamily, fontSize, textColor, linkColor, html);
		}

		static CultureInfo GetCulture(LanguageEnum language)
		{
			if (language == LanguageEnum.French)
			{
				return new CultureInfo("fr-FR");
			}
			if (language == LanguageEnum.English)
			{
				return new CultureInfo("en-US");
			}
			return CultureInfo.CurrentCulture;
		}
	}
}
