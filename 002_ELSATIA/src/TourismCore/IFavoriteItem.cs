/*
 * Exposes an item's id and title, and a settable favorite flag.
 */
namespace TourismCore
{
    public interface IFavoriteItem
    {
        int Id { get; }
        string Title { get; }
        bool IsFavorite { get; set; }
    }
}
