/*
 * Lists two comment providers; the second takes the value 1 implicitly.
 */
namespace TourismCore
{
    public enum CommentProviderEnum
    {
        ELSATIA = 0,
        TripAdvisor
    }
}
