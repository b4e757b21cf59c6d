/*
 * Computes map regions that enclose a set of coordinates. The GetEnclosingRegion overloads collect
 * coordinates, ComputeRegion finds their bounding box, and CreateRegion centres a region on it,
 * widens each span by SpanMargin and raises it to a minimum. The overloads differ only in how they
 * treat null or empty input. Static helpers build an unpadded region, set each item's distance
 * from the user, and convert radians to degrees.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorleVel.Core.Mobile
{
    public class MapableMath
    {
        /// <summary>
        /// These defaults keep a single point from giving a zero-size region: a span of 0 plus the
        /// 0.005 margin equals the 0.005 minimum.
        /// </summary>
        public MapableMath()
        {
            MinLatitudeSpan = 0.005;
            MinLongitudeSpan = 0.005;
            SpanMargin = 0.005;
        }

        public double MinLatitudeSpan { get; set; }
        public double MinLongitudeSpan { get; set; }
        public double SpanMargin { get; set; }

        public CoordinateRegion GetEnclosingRegion(IEnumerable<IMapable> mapables, CoordinateRegion defaultRegion)
        {
            // Null or empty input returns the caller's fallback region instead of computing one.
            if (mapables == null || mapables.Count() == 0)
                return defaultRegion;

            IEnumerable<Coordinate> coordinates = mapables.Select(x => x.Coordinate);
            return ComputeRegion(coordinates);
        }

        public CoordinateRegion GetEnclosingRegion(IEnumerable<IMapable> mapables)
        {
            if (mapables == null || mapables.Count() == 0)
                throw new ArgumentException("Mapables cannot be null or empty.");

            IEnumerable<Coordinate> coordinates = mapables.Select(x => x.Coordinate);
            return ComputeRegion(coordinates);
        }

        public CoordinateRegion GetEnclosingRegion(IEnumerable<IMapable> mapables, Coordinate userLocation)
        {
            // Null becomes an empty list so the user location alone can define the region; with no
            // mapables and an empty location, a default CoordinateRegion is returned.
            if (mapables == null) mapables = new List<IMapable>();

            IEnumerable<Coordinate> coordinates = mapables.Select(x => x.Coordinate);
            if (!userLocation.IsEmpty())
                coordinates = coordinates.Concat(new[] { userLocation });

            if (coordinates.Count() > 0)
                return ComputeRegion(coordinates);
            return new CoordinateRegion();
        }     

        public static void UpdateDistanceFromUser(IEnumerable<IMapable> mapables, Coordinate userLocation)
        {
            foreach (var mapable in mapables)
            {
                mapable.DistanceFromUser = mapable.Coordinate.GetDistanceFrom(userLocation);
            }
        }

        CoordinateRegion ComputeRegion(IEnumerable<Coordinate> coordinates)
        {
            // Every caller checks for at least one coordinate first, so First cannot throw; it
            // seeds the min and max values so no sentinel values are needed.
            var firstCoordinate = coordinates.First();

            double minLat = firstCoordinate.Latitude;
            double maxLat = firstCoordinate.Latitude;
            double minLong = firstCoordinate.Longitude;
            double maxLong = firstCoordinate.Longitude;

            foreach (var location in coordinates)
            {
                minLat = Math.Min(minLat, location.Latitude);
                maxLat = Math.Max(maxLat, location.Latitude);
                minLong = Math.Min(minLong, location.Longitude);
                maxLong = Math.Max(maxLong, location.Longitude);
            }

            return CreateRegion(minLat, maxLat, minLong, maxLong);
        }

        CoordinateRegion CreateRegion(double minLat, double maxLat, double minLong, double maxLong)
        {
            var latSpan = Math.Abs(maxLat - minLat);
            var longSpan = Math.Abs(maxLong - minLong);

            var region = new CoordinateRegion();
            // Example: latitudes 10.000 and 10.002 give a span of 0.002, a centre of 10.001 and a
            // padded span of 0.007, which is above the 0.005 minimum and is kept.
            region.CenterLatitude = minLat + (latSpan / 2.0);
            region.CenterLongitude = minLong + (longSpan / 2.0);
            region.LatitudeSpan = latSpan + SpanMargin;

            if (region.LatitudeSpan < MinLatitudeSpan)
                region.LatitudeSpan = MinLatitudeSpan;

            region.LongitudeSpan = longSpan + SpanMargin;

            if (region.LongitudeSpan < MinLongitudeSpan)
                region.LongitudeSpan = MinLongitudeSpan;

            return region;
        }

        /// <summary>
        /// Unlike CreateRegion, this applies no margin or minimum span, so equal bounds give a
        /// zero-span region.
        /// </summary>
        public static CoordinateRegion CreateRegionFrom(double minLat, double maxLat, double minLong, double maxLong)
        {
            var latSpan = Math.Abs(maxLat - minLat);
            var longSpan = Math.Abs(maxLong - minLong);

            var region = new CoordinateRegion();
            region.CenterLatitude = minLat + (latSpan / 2.0);
            region.CenterLongitude = minLong + (longSpan / 2.0);
            region.LatitudeSpan = latSpan;
            region.LongitudeSpan = longSpan;

            return region;
        }

        public static float GetAngleDegreesFromRadian(float radians)
        {
            // Scales by 360 over 2π; for example, π radians gives 180 degrees.
            return radians * 360f / (float)(2 * Math.PI);
        }
    }
}
