using System;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// A point in degrees. The default value, like (0, 0), is the empty point of a location not
	/// known yet.
	/// </summary>
	public struct Coordinate
	{
		const double EarthRadiusInMeters = 6371000;

		public Coordinate(double latitude, double longitude) : this(latitude, longitude, 0)
		{
		}

		public Coordinate(double latitude, double longitude, double accuracy) : this()
		{
			Latitude = latitude;
			Longitude = longitude;
			Accuracy = accuracy;
		}

		public double Latitude { get; private set; }

		public double Longitude { get; private set; }

		/// <summary>
		/// In meters, 0 when unknown.
		/// </summary>
		public double Accuracy { get; private set; }

		public bool IsEmpty()
		{
			return Latitude == 0 && Longitude == 0;
		}

		/// <summary>
		/// Great-circle distance in meters, or -1 when either point is empty.
		/// </summary>
		public double GetDistanceFrom(Coordinate other)
		{
			if (IsEmpty() || other.IsEmpty())
			{
				return -1;
			}

			double deltaLatitude = ToRadian(other.Latitude - Latitude);
			double deltaLongitude = ToRadian(other.Longitude - Longitude);
			double a = Math.Pow(Math.Sin(deltaLatitude / 2), 2)
				+ Math.Cos(ToRadian(Latitude)) * Math.Cos(ToRadian(other.Latitude)) * Math.Pow(Math.Sin(deltaLongitude / 2), 2);
			return EarthRadiusInMeters * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
		}

		/// <summary>
		/// Initial bearing towards the other point, in degrees clockwise from north (0 to 360).
		/// </summary>
		public double GetAngleTo(Coordinate other)
		{
			double deltaLongitude = ToRadian(other.Longitude - Longitude);
			double y = Math.Sin(deltaLongitude) * Math.Cos(ToRadian(other.Latitude));
			double x = Math.Cos(ToRadian(Latitude)) * Math.Sin(ToRadian(other.Latitude))
				- Math.Sin(ToRadian(Latitude)) * Math.Cos(ToRadian(other.Latitude)) * Math.Cos(deltaLongitude);
			return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
		}

		static double ToRadian(double degrees)
		{
			return degrees * Math.PI / 180;
		}
	}
}
