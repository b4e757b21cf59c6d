/*
 * Builds the display text for the price, rating and distance filter sliders, and converts distance
 * slider positions to and from meters. The price and rating label lists are read lazily from
 * attribute leaves ordered by Order and kept in static fields. The lists are cleared when the web
 * package raises AllPackagedSaved, so the next call reads them again. Distance positions follow a
 * piecewise scale: 250 per step up to position 3, 1000 per step up to 28, 25000 per step after
 * that, and 999999 at the maximum position.
 */
using System;
using System.Collections.Generic;
using TourismCore;
using System.Linq;
using NorleVel.Core.Mobile;

namespace ELSATIA
{
	public static class FilterFormat
	{
		static List<string> m_priceSliceList;
		static List<string> m_sliceList; //lodging, yourhostel, camping

		/// <summary>
		/// Runs once per type, so the cache-flush handler is subscribed a single time.
		/// </summary>
		static FilterFormat()
		{
			//Flush cache
			Services.WebPackage.AllPackagedSaved += OnDataChanged;
		}

		static void OnDataChanged()
		{
			m_priceSliceList = null;
			m_sliceList = null;
		}

		public static string GetPriceTextIndicator(int minSelection, int maxSelection)
		{
			if (m_priceSliceList == null)
			{
				m_priceSliceList = Services.ModelQuery.Common.GetAllAttributes().GetAttributeLeaves((int)AttributeRootEnum.RestaurantPriceRange).OrderBy(x => x.Order).Select(x => x.Description).ToList();
			}

			// The slider spans positions 1 to 4, where 1 and 4 are the open ends. The upper bound
			// reads slice max-1, while the lower bound reads the top of the slice below, min-2.
			// For example, min 2 and max 3 give "between" the max of slice 0 and the max of slice
			// 1.
			if (minSelection == 1 && maxSelection == 4)
			{
				return Services.GetText("PriceFilterAll");
			}
			else if (minSelection == 1)
			{
				return Services.GetText("PriceFilterLessThan") + GetPriceRangeMax(m_priceSliceList[maxSelection - 1]);
			}
			else if (maxSelection == 4)
			{
				return Services.GetText("PriceFilterMoreThan") + GetPriceRangeMax(m_priceSliceList[minSelection -2]);
			}
			else
			{
				return String.Format(Services.GetText("PriceFilterBetweenPattern"), GetPriceRangeMax(m_priceSliceList[minSelection - 2]), GetPriceRangeMax(m_priceSliceList[maxSelection - 1]));
			}
		}

		/// <summary>
		/// Returns the text after the first ';', so "10;20" gives "20". With no ';' the whole
		/// string is returned, and with a trailing ';' it returns an empty string.
		/// </summary>
		public static string GetPriceRangeMax(string priceRange)
		{
			int index = priceRange.IndexOf(";");
			if (index < 0)
				return priceRange;

			string fin = string.Empty;
			if (index < priceRange.Length - 1)
			{
				fin = priceRange.Substring(index + 1);
			}

			return fin;
		}

		public static string GetRatingTextIndicator(int minSelection, int maxSelection)
		{
			if (m_sliceList == null)
			{
				m_sliceList = Services.ModelQuery.Common.GetAllAttributes().GetAttributeLeaves((int)AttributeRootEnum.LodgingClassification).OrderBy(x => x.Order).Select(x => x.Description).ToList();
			}

			// Positions are 1-based into the classification labels. Equal ends show one label;
			// otherwise the two labels are joined by the FilterTo text.
			if (maxSelection == minSelection)
				return m_sliceList[minSelection-1];
			else
				return string.Format("{0} {1} {2}", m_sliceList[minSelection-1], TourismCore.Services.GetText("FilterTo"), m_sliceList[maxSelection-1]);
		}

		public static string GetDistanceText(int rangeValue, int maxValue)
		{
			// At the maximum position it shows a fixed text, not a number.
			if (rangeValue == maxValue)
			{
				return Services.GetText("FilterDistanceMaxSelected");
			}
			else
			{
				float convertedValue = GetUnitValue(rangeValue, maxValue);
				return StandardFormat.FormatDistance(convertedValue, UseMiles, false, Services.GetText);
			}
		}

		/// <summary>
		/// Inverse of GetUnitValue. In miles mode, meters divided by 1.609344 give thousandths of a
		/// mile, which matches the /1000 in GetUnitValue. For example, 500 m gives 2, 5000 m gives
		/// 8, and 50000 m gives 30. Values between grid points yield fractional positions.
		/// </summary>
		public static float GetDistanceValueFromMeter(int meterValue, int maxValue)
		{
			float value = (float)meterValue;

			if (UseMiles)
				value = (float)Math.Round(value / 1.609344);

			if (value < 1000)
			{
				return value/250;
			}
			else if (value < 25000)
			{
				return (value/1000 + 3);
			}
			else if (value >= 999999)
			{
				return maxValue;
			}
			else
				return (value/25000 + 28);
		}

		public static int ConvertDistanceValueToMeter(int distanceValue, int maxValue)
		{
			if (UseMiles)
			{
				// In miles mode GetUnitValue yields miles. Position 8 gives 5000/1000 = 5 miles,
				// which becomes 8047 m.
				float meter = GetUnitValue(distanceValue, maxValue) * 1609.344f;
				return (int)Math.Round(meter);
			}
			else
				return (int)GetUnitValue(distanceValue, maxValue);
		}

		/// <summary>
		/// Positions 0 to 3 map to 0 to 750, and 4 to 28 map to 1000 to 25000. Any position at or
		/// above maxValue maps to 999999, and the rest map to (v-28)*25000, so 30 gives 50000.
		/// </summary>
		static float GetUnitValue(int inputValue, int maxValue)
		{
			if (inputValue < 4)
			{
				inputValue = inputValue * 250;
			}
			else if (inputValue < 29)
			{
				inputValue = (inputValue-3) * 1000;
			}
			else if (inputValue >= maxValue)
			{
				inputValue = 999999;
			}
			else
				inputValue = (inputValue-28) * 25000;

			if (UseMiles)
				return inputValue / 1000.0f;
			else
				return inputValue;
		}

		/// <summary>
		/// Read on every call, so a unit change applies to the next conversion.
		/// </summary>
		static bool UseMiles
		{
			get { return Services.MetricUnit == NorleVel.Core.DeviceAdapter.MetricUnitEnum.Miles; }
		}
	}
}
