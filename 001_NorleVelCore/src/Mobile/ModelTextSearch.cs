/*
 * Collects SearchItem objects and ranks them against a query. FindMatches splits the query into
 * words and has every item recompute its MatchScore. It then returns only the items that scored
 * above zero, highest first.
 */
using System.Collections.Generic;
using NorleVel.Core.Data;
using System.Linq;

namespace NorleVel.Core.Mobile
{
    public class ModelTextSearch
    {
        List<SearchItem> searchItems = new List<SearchItem>();


		public ModelTextSearch ()
		{
			
		}


        public void AddSearchItems(IEnumerable<SearchItem> newItems)
        {
            searchItems.AddRange(newItems);
        }


        public IEnumerable<SearchItem> FindMatches(string searchText)
        {
            var words = SearchItem.PrepareTextForSearch(searchText);

            foreach (var searchItem in searchItems)
            {
                searchItem.UpdateScore(words);
            }

			// The score loop above runs at once, but this filter is lazy and reads the stored
			// scores when enumerated, so a later FindMatches call changes what an earlier result
			// yields.
			return searchItems.Where (item => item.MatchScore > 0).OrderByDescending (item => item.MatchScore);
        }
    }
}
