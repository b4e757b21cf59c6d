/*
 * Holds one position as decimal latitude and longitude; both setters are private.
 */
using NorleVel.Core.DataProvider;

namespace TourismCore
{
    public class DbCoordinate
    {
        public decimal Latitude { get; private set; }

        public decimal Longitude { get; private set; }
    }
}
