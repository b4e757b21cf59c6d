using System;
using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
	public static class MediaLoader 
	{
		public static byte[] LoadRandomSeasonalImage (MediaTypeEnum summerType, MediaTypeEnum winterType)
		{
			// The chosen season is tried first; if it has no images the other season is tried, and
			// null comes back when both are empty.
			var type = GetSeasonalParallaxType (summerType, winterType);
			var image = GetRandomParallaxByType (type);

			if (image == null) {
				// if we did not find a random parallax for the season
				// randomly pick up one in the other seasoon
				type = type == summerType ? winterType : summerType;
				return GetRandomParallaxByType (type);
			}
			return image;
		}

		/// <summary>
		/// Gets a random parallax image of a given type.
		/// </summary>
		/// <returns>The random parallax by type.</returns>
		/// <param name="type">Type.</param>
		static byte[] GetRandomParallaxByType (MediaTypeEnum type)
		{
			List<int> ids = Services.ModelQuery.Common.GetMediaIdsByType (type);

			// No media of this type gives null instead of an out-of-range pick.
			if (ids.Count == 0) {
				return null;
			}
			int pickIndex = m_random.Next (ids.Count);

			return Services.ModelQuery.Common.GetMediaBinary (ids [pickIndex]);
		}

		/// <summary>
		/// Gets the type of the seasonal parallax.
		/// Summer between April and October (including both months). Winter otherwise.
		/// </summary>
		/// <returns>The seasonal parallax type.</returns>
		/// <param name="summerType">Summer type.</param>
		/// <param name="winterType">Winter type.</param>
		static MediaTypeEnum GetSeasonalParallaxType (MediaTypeEnum summerType, MediaTypeEnum winterType)
		{
			// Months 4 to 10 count as summer by local device time; November to March are winter.
			if (DateTime.Now.Month >= 4 && DateTime.Now.Month <= 10) {
				return summerType;
			}
			return winterType;
		}

		/// <summary>
		/// One shared generator, so rapid calls do not get the same seed.
		/// </summary>
		private static Random m_random = new Random();
	}
}
