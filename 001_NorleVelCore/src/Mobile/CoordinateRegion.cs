namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// A map area: a centre and the spans in degrees around it. A new region is unset (all 0).
	/// </summary>
	public class CoordinateRegion
	{
		public double CenterLatitude { get; set; }

		public double CenterLongitude { get; set; }

		public double LatitudeSpan { get; set; }

		public double LongitudeSpan { get; set; }

		public Coordinate CenterCoordinate
		{
			get { return new Coordinate(CenterLatitude, CenterLongitude); }
		}

		public double MinLatitude
		{
			get { return CenterLatitude - LatitudeSpan / 2; }
		}

		public double MaxLatitude
		{
			get { return CenterLatitude + LatitudeSpan / 2; }
		}

		public double MinLongitude
		{
			get { return CenterLongitude - LongitudeSpan / 2; }
		}

		public double MaxLongitude
		{
			get { return CenterLongitude + LongitudeSpan / 2; }
		}

		public bool Contains(Coordinate coordinate)
		{
			return coordinate.Latitude >= MinLatitude && coordinate.Latitude <= MaxLatitude
				&& coordinate.Longitude >= MinLongitude && coordinate.Longitude <= MaxLongitude;
		}
	}
}
