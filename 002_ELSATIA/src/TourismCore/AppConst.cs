namespace TourismCore
{
    /// <summary>
    /// Source values of the LanguageWord rows.
    /// </summary>
    public static class AppConst
    {
        public const string SourceTourism = "Tourism";
        public const string SourceEvent = "Event";
        public const string SourcePost = "Post";
    }
}
