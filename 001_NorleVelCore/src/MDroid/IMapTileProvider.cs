/*
 * Contract returning raw tile bytes for a tile's x, y and zoom level.
 */
using NorleVel.Core.DeviceAdapter;

namespace NorleVel.Core.MDroid
{
    public interface IMapTileProvider
	{
		byte[] GetTileData (int xValue, int yValue, int zoom);
	}
}
