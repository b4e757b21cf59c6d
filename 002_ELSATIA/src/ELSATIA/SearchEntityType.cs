namespace ELSATIA
{
    /// <summary>
    /// Different entity type available in the Search Result
    /// </summary>
    public enum SearchEntityType
    {
        /// <summary>
        /// Values start at 1.
        /// </summary>
        Place = 1,
        Post = 2,
        Region = 3,
        LRQPlace = 4,
        PlaceAlternateCategory =5,
    }
}
