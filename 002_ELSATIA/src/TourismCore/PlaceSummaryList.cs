using System;
using NorleVel.Core.Mobile;
using System.Collections.Generic;
using System.Linq;

namespace TourismCore
{

	/// <summary>
	/// This is the meat and potatoes of a "list" in the sense of our many "List of X" features. The list 
	/// implementation can then worry about displaying these, and the model can worry about grouping its data nicely.
	/// 
	/// It is an array of PlaceSummaries to go along with the several helper functions see below for various
	/// groupings of these data. The act of grouping modifies the underlying "group" instance variable where it 
	/// sorts all the listitems of this summarylist into groups. As a consequence you can separate search filters and 
	/// ordering into their own nicely organized function that just constructs the PlaceSummaryResult
	/// </summary>
	public class PlaceSummaryList : ModelList<PlaceSummary>
	{
		public PlaceSummaryList(IEnumerable<PlaceSummary> places)
			: base(places.ToList())
		{}

		public PlaceSummary GetById(int id) {
			// Throws if two places share an id; returns null when none match.
			return models.SingleOrDefault(x => x.Id == id);
		}

		public void OrderByDistance() {
			// Ties in distance, including all places without a distance, fall back to ListTitle
			// order.
			var sortedModels = from x in models orderby x.DistanceFromUserForSort, x.ListTitle select x;
			UpdateSingleGroup(sortedModels);
		}

		public void OrderByName() {
			OrderBy<string>(x => x.ListTitle);
		}

		public void GroupByAttribute(int rootId) {
			GroupByAttribute(rootId, false);
		}

		public void GroupByAttribute(int rootId, bool sortByOrder) {
			// Rebuilds the items so each place appears once per child attribute of rootId, which
			// lets one place belong to several groups.
			var items = models.SelectMany(x => x.GetManySelfByAttributes(rootId, sortByOrder));
			UpdateItems(items);
		}

		public void GroupByAttributeDesc(int rootId) {
			var items = models.SelectMany(x => x.GetManySelfByAttributesDesc(rootId));
			UpdateItems(items);
		}

		public void OrderByExtension<TKey>(Func<PlaceSummary, TKey> keySelector) {
			OrderBy(keySelector);
		}

		public void UpdateDistanceFromUser ()
		{
			// Distances are filled in place on the same instances, so call this before
			// OrderByDistance for the sort to use current values.
			MapableMath.UpdateDistanceFromUser (ToMapable (), TourismCore.Services.UserLocator.UserLocation);
		}

		public IEnumerable<IMapable> ToMapable() {
			return models.Cast<IMapable>();
		}

	}
}
