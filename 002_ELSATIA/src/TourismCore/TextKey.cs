/*
 * Holds a separate, smaller set of text keys whose values equal their identifiers; it shares the
 * simple name TextKey with ELSATIA.TextKey, so files using both namespaces must qualify it.
 */
namespace TourismCore
{
    public static class TextKey
    {
        public const string TabTrailTitle = "TabTrailTitle";
        public const string TabTrailStationsTitle = "TabTrailStationsTitle";
        public const string TabMapTitle = "TabMapTitle";
        public const string TabListTitle = "TabListTitle";
        public const string Loading = "Loading";

        public const string SortAlpha = "SortAlpha";
        public const string SortDistance = "SortDistance";
        public const string SortRating = "SortRating";
        public const string ProcessingMessage = "ProcessingMessage";
        public const string CurrentLocation = "CurrentLocation";
    }
}
