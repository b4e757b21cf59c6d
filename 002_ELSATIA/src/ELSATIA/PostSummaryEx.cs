/*
 * Lets a post summary be shown as a map pin through its anonymous places. Those places are loaded
 * by id from the model query on first use and cached, and the list summary, coordinate and
 * distance come from them. The grouping attribute and category text are also computed on first use
 * and kept.
 */
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA
{
	public class PostSummaryEx : PostSummary, IMapable
	{
		private Attribute groupingAttribute;

		public PostSummaryEx ()
		{
		}

		public override string ListSummary
		{
			get
			{
				// One anonymous place gives its title, several give the localized ManyPlaces text,
				// and none gives null.
				if (this.HasOneAnonymousPlace)
				{
					return this.AnonymousPlaces[0].Title;
				}
				else if (this.AnonymousPlaces.Count > 1)
				{
					return Services.GetText ("ManyPlaces");
				}
				return null;
			}	
		}

		public bool HasOneAnonymousPlace
		{
			get { return this.AnonymousPlaces.Count == 1; }
		}

		private List<PlaceEx> anonymousPlaces = null;

		private PlaceEx firstAnonymousPlace = null;

		/// <summary>
		/// Gets the first place of type Anonymous
		/// </summary>
		/// <value>The first anonymous place.</value>
		private PlaceEx FirstAnonymousPlace
		{
			get 
			{ 
				// An empty list leaves this cache null, so FirstOrDefault runs again on each read,
				// against the already cached list.
				if (this.firstAnonymousPlace == null) {
					this.firstAnonymousPlace = this.AnonymousPlaces.FirstOrDefault ();
				}
				return this.firstAnonymousPlace; 
			}
		}
		
		/// <summary>
		/// Gets a list of places of type Anonymous
		/// </summary>
		/// <value>The anonymous places.</value>
		public List<PlaceEx> AnonymousPlaces
		{
			get {
				if (this.anonymousPlaces == null) {
					// Built on first read and never refreshed, so later changes to Places are not
					// seen.
					this.anonymousPlaces = this.Places.ToEnumerable ()
						.Select (x => Services.ModelQuery.Place.GetPlaceById (x.Id) as PlaceEx)
						.Where (x => x.Type == PlaceTypeEnum.Anonymous)
						.ToList ();
				}
				return this.anonymousPlaces;
			}
		}

		/// <summary>
		/// Gets the grouping attribute matching the specified root
		/// </summary>
		/// <returns>The grouping attribute.</returns>
		/// <param name="root">Root.</param>
		public new Attribute GetGroupingAttribute (AttributeRootEnum root)
		{
			// Cached regardless of root: after the first call every root returns the same
			// attribute. When the root has no attribute, an empty Attribute is cached, so null is
			// never returned.
			if (this.groupingAttribute == null) {
				Attribute firstGroupingAttribute = base.GetAttributes ((int)root).FirstOrDefault ();
				if (firstGroupingAttribute != null) {
					this.groupingAttribute = firstGroupingAttribute;
				} else {
					this.groupingAttribute = new Attribute ();
				}
			}

			return this.groupingAttribute;
		}

		private string postCategories = null;

		public string PostCategories {
			get {
				if (this.postCategories == null) {
					var attributes = base.GetAttributes ((int)AttributeRootEnum.EventType).ToList ();
					// Descriptions are joined by Order; e.g. Music with Order 2 and Food with
					// Order 1 give "Food, Music".
					string[] list = attributes.OrderBy (x => x.Order).Select (x => x.Description).ToArray ();
					this.postCategories = string.Join (", ", list);
					if (string.IsNullOrEmpty(this.postCategories)) {
						this.postCategories = string.Empty;
					}
				}
				return this.postCategories;
			}
		}

		public string GetSchedule ()
		{
			var extensionDate = base.GetExtensionDescriptions((int)ExtensionKeyEnum.EventScheduleDate)
				.FirstOrDefault();

			// Only the first schedule extension is read; without one, string.Empty is returned.
			if (extensionDate != null) {
				return ((Extension)extensionDate).Text;
			}

			return string.Empty;
		}

		public Coordinate Coordinate {
			get {
				// Without an anonymous place a new default Coordinate is returned, and the setter
				// ignores assignments.
				if (this.FirstAnonymousPlace != null) {
					return this.FirstAnonymousPlace.Coordinate;
				}
				return new Coordinate ();
			}
			set { }
		}

		public double DistanceFromUser {
			get {
				if (this.FirstAnonymousPlace != null) {
					return this.FirstAnonymousPlace.DistanceFromUser;
				}
				return -1;
			}
			set {
				// Writes land on the cached PlaceEx, so the getter reads them back; with no
				// anonymous place they are dropped.
				if (this.FirstAnonymousPlace != null) {
					this.FirstAnonymousPlace.DistanceFromUser = value;
				}
			}
		}

		public string MapTitle { 
			get {
				return this.Title;
			}
		} 
		public string MapSummary
		{
			get {
				return this.ListSummary;
			}
		}
		public byte[] MapThumbnail
		{ 
			get {
				return this.Thumbnail;
			}
		} 
		public int MapPinTypeId
		{
			get {
				return 0;
			}
		}
	}
}
