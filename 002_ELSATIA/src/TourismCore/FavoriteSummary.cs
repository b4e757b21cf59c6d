/*
 * Wraps either a place summary or a post summary in a favorite entry for a list. Id, Title and
 * DistanceFromUser pass through to whichever content is present. ListTitle can be set directly or
 * taken lazily from the content. Entries compare by ListTitle.
 */
using NorleVel.Core.Mobile;
using System;

namespace TourismCore
{
    public class FavoriteSummary : IFavoriteItem, IComparable
    {
        public FavoriteSummary()
        {
            this.IsFavorite = false;
        }
        
        public int MenuContextId { get; set; }
        
        public object content { get; set; }
        
        public double DistanceFromUser 
        {
            get
            {
                // Content that cannot be mapped reports double.MaxValue, which places it after
                // every located item in a distance sort.
                if (content is IMapable)
                    return ((IMapable)content).DistanceFromUser;
                return Double.MaxValue;
            }
        }
        
        public int Id
        {
            get
            {
                if (content is PlaceSummary)
                    return ((PlaceSummary)content).Id;
                if (content is PostSummary)
                    return ((PostSummary)content).Id;
                // Returns 0 when the content is null or is neither a PlaceSummary nor a
                // PostSummary.
                return 0;
            }
        }
        
        public string Title
        {
            get
            {
                if (content is PlaceSummary)
                    return ((PlaceSummary)content).Title;
                if (content is PostSummary)
                    return ((PostSummary)content).Title;
                return string.Empty;
            }
        }
        
        public bool IsFavorite { get; set; }

        public string ListGroupName { get; set; }
        
        string listTitle;
        public string ListTitle  
        {
            get
            {
                // The title is cached once it is non-empty; an empty result is looked up again on
                // every read, and the setter overrides the content's title.
                if (string.IsNullOrEmpty(listTitle))
                {
                    if (content is PlaceSummary)
                        listTitle = ((PlaceSummary)content).ListTitle;
                    else if (content is PostSummary)
                        listTitle = ((PostSummary)content).ListTitle;
                    else
                        listTitle = string.Empty;
                }
                return listTitle;
            }
            set { listTitle = value; }
        }
        
        public int CompareTo(object obj) 
        {
            // A null argument compares as smaller than this entry, so CompareTo returns 1.
            if (obj == null) {
                return 1;
            }
            
            FavoriteSummary other = obj as FavoriteSummary;
            if (other != null)
                return this.ListTitle.CompareTo(other.ListTitle);
            else
                throw new ArgumentException("Object is not a FavoriteSummary");
        }
    }
}
