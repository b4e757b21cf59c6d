/*
 * Reshapes a list of PostSummary models for display: each grouping method expands posts into
 * ListItem entries via the post's own attribute or schedule lookups and hands them to UpdateItems,
 * while ordering uses the base OrderBy. Attribute grouping needs InjectAttributes called on every
 * post first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	public class PostSummaryList : ModelList<PostSummary>
	{
		public PostSummaryList(IEnumerable<PostSummary> posts)
			: base(posts.ToList ())
		{
		}

		#region Getters
		public PostSummary GetById(int id)
		{
			// Returns null when no post has the id, and throws if several do.
			return models.SingleOrDefault (x => x.Id == id);
		}
		#endregion

		#region Orders
		public void OrderByName()
		{
			this.OrderBy (x => x.Title);
		}
		#endregion

		#region Groups
		public void GroupByAttributes(int rootId)
		{
			// A post yields one item per matching attribute, so it may appear several times or not
			// at all.
			var itemList = models.SelectMany (x => x.GetManySelfByAttributes (rootId));
			UpdateItems (itemList);
		}

		/// <summary>
		/// Groups the elements by an attribute, having one item per attribute match.
		/// </summary>
		/// <param name="rootId">Root ID.</param>
		public void GroupByAttribute(int rootId)
		{
			// Posts with no matching attribute give null and are dropped here.
			var itemList = models.Select (x => x.GetFirstMatchByAttributes (rootId)).Where (x => x != null);
			UpdateItems (itemList);
		}


		/// <summary>
		/// Groups by time.
		/// </summary>
		public void GroupByTime()
		{
			// One item per schedule entry, keyed by hour*100+minute, so 9:05 becomes 905.
			var itemList = models.SelectMany (x => x.GetManySelfByTime ());
			UpdateItems (itemList);
		}
		#endregion

		#region Generic Extensions
		public void OrderByExtension<TKey>(Func<PostSummary, TKey> keySelector)
		{
			OrderBy (keySelector);
		}
		#endregion
	}
}
