/*
 * Holds one place's row data for lists and the map. SetFromDb fills the fields, including a raw
 * comma-separated attribute id string. InjectAttributes must run afterwards to turn that string
 * into AttributeIds and an AttributeList. The extension helpers look values up in an injected
 * ExtensionStore by key and this place's Id, so the store and the Id must both be set before they
 * are called. Grouping helpers return one ListItem per matching child attribute, so a single place
 * can appear in several groups.
 */
using System;
using NorleVel.Core.Mobile;
using System.Collections.Generic;
using System.Linq;

namespace TourismCore
{
	/// <summary>
	/// This is the basic "place" abstraction. It's used in different lists of placesummaries, the main map, and so on.
	/// 
	/// It's meant to be extended by an actual "Place" object which has more information about the place.
	/// </summary>
	public class PlaceSummary : IMapable, IComparable, IFastModelSetter
	{
		/// <summary>
		/// Every lookup passes this.Id, so one store can serve many places. Only GetExtensions
		/// tolerates a missing store; the other helpers dereference it directly.
		/// </summary>
		ExtensionStore extensionStore;
		AttributeList attributes;

		public AttributeList Attributes {
			get { return attributes; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		List<int> attributeIds;

		public List<int> AttributeIds {
			get { return attributeIds; }
			private set { attributeIds = value; }
		}
			
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		int id;

		public int Id {
			get { return id; }
			private set { id = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		int innerType;

		int InnerType {
			get { return innerType; }
			set { innerType = value; }
		}

		/// <summary>
		/// The stored int is cast to PlaceTypeEnum without a check, so a value with no named member
		/// still comes back as that raw number.
		/// </summary>
		public PlaceTypeEnum Type {
			get { return (PlaceTypeEnum)InnerType; }
			private set { InnerType = (int)value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		int? regionId;

		public int? RegionId {
			get { return regionId; }
			protected set { regionId = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string title;

		public string Title {
			get { return title; }
			protected set { title = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string summary;

		public string Summary {
			get { return summary; }
			private set { summary = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		decimal latitude;

		public decimal Latitude {
			get { return latitude; }
			private set { latitude = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		decimal longitude;

		public decimal Longitude {
			get { return longitude; }
			private set { longitude = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string addressLine1;

		public string AddressLine1 {
			get { return addressLine1; }
			private set { addressLine1 = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string city;

		public string City {
			get { return city; }
			private set { city = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		protected byte[] thumbnail;

		public virtual byte[] Thumbnail {
			get { return thumbnail; }
			protected set { thumbnail = value; }
		}

		public string MapTitle {
			get { return Title; }
		}

		/// <summary>
		/// The map shows no summary text for places; only the title and thumbnail feed the pin.
		/// </summary>
		public string MapSummary {
			get { return string.Empty; }
		}

		public byte[] MapThumbnail {
			get { return Thumbnail; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		bool hasSummaryExtension;

		public bool HasSummaryExtension {
			get { return hasSummaryExtension; }
			private set { hasSummaryExtension = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string attributeCSVList;

		string AttributeCSVList {
			get { return attributeCSVList; }
			set { attributeCSVList = value; }
		}


		#region Inner Core Implementation
		public void InjectExtensionStore(ExtensionStore store) {
			this.extensionStore = store;
		}

		public void InjectAttributes(AttributeList allAttributes) {
			// AttributeCSVList exists only after SetFromDb, so this call must follow it.
			// allAttributes is the full attribute set, and ExtractOrderedAttributes picks out this
			// place's ids from it.
			AttributeIds = ModelHelper.ParseCSVList(AttributeCSVList);
			attributes = new AttributeList(allAttributes.ExtractOrderedAttributes(AttributeIds));
		}

		protected string GetExtensionText(int key) {
			return extensionStore.GetText(key, this.Id);
		}

		protected T? GetExtensionValue<T>(int key) where T : struct {
			return extensionStore.GetValue<T>(key, this.Id);
		}

		protected T GetExtensionValueOrDefault<T>(int key) where T : struct {
			// A missing value becomes default(T). For example, an absent int extension yields 0,
			// so it cannot be told apart from a stored 0.
			return extensionStore.GetValue<T>(key, this.Id) ?? default(T);
		}

		protected IEnumerable<Extension> GetExtensions(int key) {
			// Returns null rather than an empty sequence when no store was injected, so callers
			// must check for null.
			return extensionStore == null ? null : extensionStore.GetExtensions(key, this.Id);
		}

		#endregion

		#region IMapable implementation

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		Coordinate? coordinate;

		public Coordinate Coordinate { 
			// The coordinate is built on first read from the decimal Latitude and Longitude and
			// then cached. For example, 45.5m and -73.6m become doubles 45.5 and -73.6. A value
			// assigned through the setter replaces the cache.
			get { return coordinate ?? (Coordinate)(coordinate = new Coordinate((double)Latitude, (double)Longitude)); } 
			set { coordinate = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		double distanceFromUser;

		public double DistanceFromUser {
			get { return distanceFromUser; }
			set { distanceFromUser = value; }
		}

		public double DistanceFromUserForSort {
			// -1 marks an unknown distance. Mapping it to double.MaxValue makes those places sort
			// after every place with a real distance; for example, distances 3.2, -1 and 0.5 sort
			// as 0.5, 3.2, then the unknown one.
			get { return DistanceFromUser == -1d ? double.MaxValue : DistanceFromUser; }
		}

		public int MapPinTypeId {
			get { return 0; }
		}

		public virtual string ListTitle {
			get { return this.Title; }
		}

		public virtual string ListSummary {
			get { return this.Summary; }
		}
		#endregion

		#region Attribute Helpers 

		protected IEnumerable<string> GetAttributeTexts(int rootAttributeId) {
			// attributes is only set by InjectAttributes, so the attribute helpers need that call
			// first.
			return attributes.GetChildAttributeTexts(rootAttributeId);
		}

		protected IEnumerable<Attribute> GetAttributes(int rootAttributeId) {
			return attributes.GetChildAttributes(rootAttributeId);
		}

		/// <summary>
		/// Grab this place summary as a list. Used when grouping placesummaries by attribute
		/// </summary>
		/// <returns>The self by attributes.</returns>
		/// <param name="rootAttributeId">Root attribute identifier.</param>
		public IEnumerable<ListItem<PlaceSummary>> GetManySelfByAttributes(int rootAttributeId) {
			return GetManySelfByAttributes(rootAttributeId, false);
		}

		public IEnumerable<ListItem<PlaceSummary>> GetManySelfByAttributes(int rootAttributeId, bool sortByOrder) {
			if (sortByOrder) {
				// Each child attribute of the root that this place carries produces its own
				// ListItem pointing back at this instance. A place tagged with two children
				// therefore appears in two groups.
				return attributes.GetChildAttributes(rootAttributeId).Select(x =>
				new ListItem<PlaceSummary>() {
						GroupName = x.Description,
						GroupId = x.Id,
						GroupOrder = x.Order,
						Item = this
					});
			} else {
				// Without sortByOrder every GroupOrder is 0, so group order ties and whatever
				// sorts the groups next decides it.
				return attributes.GetChildAttributes(rootAttributeId).Select(x =>
					new ListItem<PlaceSummary>() { GroupName = x.Description, GroupId = x.Id, GroupOrder = 0, Item = this });
			}
		}

		/// <summary>
		/// This is known to be a bad idea. It is made for performance in a specific release. Do not ever call this randomly.
		/// </summary>
		/// <returns>The self by attributes desc.</returns>
		/// <param name="rootAttributeId">Root attribute identifier.</param>
		public IEnumerable<ListItem<PlaceSummary>> GetManySelfByAttributesDesc(int rootAttributeId) {
			// Negating Order reverses an ascending sort on GroupOrder: orders 1, 2 and 3 become
			// -1, -2 and -3, so order 3 comes first.
			return attributes.GetChildAttributes(rootAttributeId).Select(x =>
				new ListItem<PlaceSummary>() { GroupName = x.Description, GroupId = x.Id, GroupOrder = x.Order * -1, Item = this });
		}

		#endregion

		public bool HasThumbnail {
			// An empty array counts as having no thumbnail, the same as null.
			get { return Thumbnail != null && Thumbnail.Length > 0; }
		}

		IEnumerable<Extension> InspectExtensions() {
			return extensionStore.GetExtensions(this.Id);
		}

		IEnumerable<Attribute> InspectAttributes() {
			return attributes.GetAttributes(AttributeIds);
		}

		IEnumerable<int> InspectAttributeIds() {
			return AttributeIds;
		}

		#region IComparable implementation
		public int CompareTo(object obj)
		{
			// A non-null place compares greater than null, so nulls sort first.
			if (obj == null) {
				return 1;
			}

			PlaceSummary otherSummary = obj as PlaceSummary;
			if (otherSummary != null) {
				// The comparison uses string.CompareTo on Title, so this instance's Title must be
				// non-null; the other title may be null and then sorts first.
				return this.Title.CompareTo(otherSummary.Title);
			} else {
				throw new ArgumentException("Object is not a placesummary");
			}
		}
		#endregion

		#region IFastModelSetter implementation
		/// <summary>
		/// Each column name must match the query's result set. Type is read as the int InnerType
		/// and exposed through the enum cast.
		/// </summary>
		public void SetFromDb (NorleVel.Core.DataProvider.IDbRowReader dbRowReader)
		{
			Id = dbRowReader.GetInt("Id");
			RegionId = dbRowReader.GetNullableInt("RegionId");
			InnerType = dbRowReader.GetInt("InnerType");
			Title = dbRowReader.GetString("Title");
			Summary = dbRowReader.GetString("Summary");
			AddressLine1 = dbRowReader.GetString("AddressLine1");
			City = dbRowReader.GetString("City");
			Latitude = dbRowReader.GetDecimal("Latitude");
			Longitude = dbRowReader.GetDecimal("Longitude");
			Thumbnail = dbRowReader.GetBinaryData("Thumbnail");
			HasSummaryExtension = dbRowReader.GetBool("HasSummaryExtension");
			AttributeCSVList = dbRowReader.GetString("AttributeCSVList");
		}	
		#endregion


	}

}
