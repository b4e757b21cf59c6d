/*
 * Serves map tiles from the offline map store, but only if the tile database file existed when the
 * provider was built. A missing file, a lookup exception or a missing tile all yield null.
 */
using System;
using System.IO;

using NorleVel.Core;
using NorleVel.Core.MDroid;


using TourismCore;

namespace ELSATIA.MDroid
{
	public class OfflineOverlayTileProvider : IMapTileProvider
	{
		public OfflineOverlayTileProvider (string tileDbPath, string noTilePath)
		{
			IsOfflineMapValid = File.Exists (tileDbPath);
			noTileData = null;
		}

		public bool IsOfflineMapValid { get; private set; }

		byte[] noTileData;

		public byte[] GetTileData (int xValue, int yValue, int zoom)
		{
			if (!IsOfflineMapValid)
				return null;

			// Flips the row index to count from the other edge of the grid: at zoom 3 there are 8
			// rows, so y 2 becomes 8 - 2 - 1 = 5.
			var tyValue = (int)Math.Pow (2, zoom) - yValue - 1;
			byte[] data;
			try {
				data = Services.MapModelQuery.Map.GetTile (zoom, xValue, tyValue);
			} catch (Exception) {
				data = null;
			}
			if (data != null)
				return data;

			return null;
		}
	}
}
