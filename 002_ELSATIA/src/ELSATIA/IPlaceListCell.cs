using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    /// <summary>
    /// Row of a place list showing its price range, rating and filter labels.
    /// </summary>
    public interface IPlaceListCell
    {
        /// <summary>
        /// Get or set the minimum price of the row.
        /// </summary>
        int PriceMin { get; set; }

        /// <summary>
        /// Get or set the maximum price of the row.
        /// </summary>
        int PriceMax { get; set; }

        /// <summary>
        /// Get or set the visibility of the minimum and maximum price cell.
        /// </summary>
        bool PriceRangeVisibility { get; set; }

        /// <summary>
        /// Get or set the rating of the row. 
        /// </summary>
        int Rating { get; set; }

        /// <summary>
        /// Gets or sets the list of filter texts to be displayed in the lists.
        /// </summary>
        List<string> FilterTextList { get; set; }
    }
}
