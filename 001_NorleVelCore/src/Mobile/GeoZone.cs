using System.Collections.Generic;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// A polygon zone; its points are the vertices in order.
	/// </summary>
	public class GeoZone
	{
		List<Coordinate> points;

		public GeoZone(int id, List<Coordinate> points)
		{
			Id = id;
			this.points = points;
		}

		public int Id { get; private set; }

		/// <summary>
		/// Even-odd rule: a ray from the point crosses the border an odd number of times when the
		/// point is inside.
		/// </summary>
		public bool Contains(Coordinate coordinate)
		{
			bool inside = false;
			for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
			{
				if ((points[i].Latitude > coordinate.Latitude) != (points[j].Latitude > coordinate.Latitude)
					&& coordinate.Longitude < (points[j].Longitude - points[i].Longitude) * (coordinate.Latitude - points[i].Latitude)
						/ (points[j].Latitude - points[i].Latitude) + points[i].Longitude)
				{
					inside = !inside;
				}
			}
			return inside;
		}
	}
}
