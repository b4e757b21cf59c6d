using System;
using System.Linq;
using System.Collections.Generic;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	/// <summary>
	/// A single Post, a part of the other Post types given to devices. Contains above all else an ID, which is used to save/query
	/// against the database. Also contains the <see cref="PostTypeEnum">type</see>.
	/// 
	/// The most complex part of the PostSummary is the extension model it implements, allowing you to have multiple extensions on
	/// one Post, and have multiple values for one Post/Extension model.
	/// </summary>
	public class PostSummary : IComparable
	{
		#region Injected databases

		/// <summary>
		/// The extension manager. Contains a database of the relations between individual Posts and Attributes
		/// </summary>
		ExtensionStore extensionStore;

		/// <summary>
		/// The attributes, containing the information about possible <see cref="Attribute">Attributes</see>
		/// and their relationships to <see cref="Extension">Extensions</see>.
		/// </summary>
		AttributeList attributes;

		/// <summary>
		/// The post's schedule, specifying the hours the post is available, and therefore
		/// which time the post is available to the user
		/// </summary>
		List<PostScheduleEntry> scheduleEntries = new List<PostScheduleEntry>();

		/// <summary>
		/// The places this post has assigned.
		/// </summary>
		PlaceSummaryList places;

		/// <summary>
		///  The attribute ids this post has assigned.
		/// </summary>
		List<int> attributeIds = new List<int>();
		#endregion

		#region Data
		/// <summary>
		/// Gets the attributes this post has assigned.
		/// </summary>
		/// <value>The attribute ids.</value>
		public List<int> AttributeIds {
			// Returns the live list rather than a copy, so callers that change it change this
			// post's attribute set. It is replaced wholesale by InjectAttributes.
			get { return this.attributeIds; }
		}

		public PlaceSummaryList Places {
			get { return this.places; }
			set { this.places = value; }
		}
		#endregion

		#region Data as columns
		/// <summary>
		/// Gets the Post's ID.
		/// </summary>
		/// <value>The post contains the identifier.</value>
		public int Id { get; private set; }

		/// <summary>
		/// The type which is stored in the database.
		/// This is a loss of reference type safety, but the only way AFAIK
		/// since I can't change the datatype from the model I get.
		/// </summary>
		int InnerType { get; set; }

		/// <summary>
		/// Gets or sets the type. The value is stored within the database and cannot be changed.
		/// </summary>
		/// <value>The type.</value>
		public PostTypeEnum Type{ get{ return (PostTypeEnum)InnerType;} private set { InnerType = (int)value;} }

		/// <summary>
		/// Gets the title of this Post.
		/// </summary>
		/// <value>The title.</value>
		public string Title { get; private set; }
		/// <summary>
		/// Gets the summary of this Post.
		/// </summary>
		/// <value>The summary.</value>
		public string Summary { get; private set; }
		/// <summary>
		/// Gets the thumbnail bytes of this Post.
		/// </summary>
		/// <value>The thumbnail.</value>
		public byte[] Thumbnail { get; private set; }

		public bool IsCanceled { get; set; }

		public int Order { get; private set; }

		/// <summary>
		/// Comma-separated attribute ids as stored in the database. InjectAttributes parses it into
		/// AttributeIds.
		/// </summary>
		string AttributeCSVList { get; set; }

		/// <summary>
		/// Gets the default start date.
		/// </summary>
		/// <returns>The default start date.</returns>
		public DateTime GetDefaultStartDate()
		{
			// Throws InvalidOperationException when no schedule has been injected or the schedule
			// is empty, because Min on an empty sequence of DateTime has no result.
			return scheduleEntries.Min (x => x.StartDateTime);
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Creates an empty post whose private setters are filled when it is read from the
		/// database. Each Inject method must be called before the members that depend on it are
		/// used.
		/// </summary>
		public PostSummary ()
		{
		}
		#endregion

		#region Data injection
		/// <summary>
		/// Injects the extension store into this PostSummary
		/// </summary>
		/// <param name="store">The database containing the Post and Attribute information.</param>
		public void InjectExtensionStore(ExtensionStore store)
		{
			extensionStore = store;
		}

		/// <summary>
		/// Injects the attributes.
		/// </summary>
		/// <param name="allAttributes">All the attributes.</param>
		public void InjectAttributes(AttributeList allAttributes)
		{
			// Must run after AttributeCSVList has been loaded. Only the ids listed on this post
			// are kept, in the order ExtractOrderedAttributes gives them.
			attributeIds = this.AttributeCSVList.ParseCSVList ();
			attributes = new AttributeList (allAttributes.ExtractOrderedAttributes (this.AttributeIds));
		}

		public void InjectSchedule(IEnumerable<PostScheduleEntry> entries)
		{
			// Copies the entries into a new list, so later changes to the source sequence do not
			// reach this post.
			scheduleEntries = entries.ToList ();
		}

		public void InjectPlace(PlaceSummaryList entries)
		{
			Places = entries;
		}
		#endregion

		#region Data retrieval
		/// <summary>
		/// Gets the extension children.
		/// </summary>
		/// <returns>The extension child.</returns>
		/// <param name="key">Key.</param>
		protected IEnumerable<IExtensionDescription> GetExtensionChild(int key)
		{
			// Needs InjectExtensionStore first; until then extensionStore is null and this throws.
			return extensionStore.GetExtensionChild (key).Cast<IExtensionDescription> ();
		}

		/// <summary>
		/// Gets the extension descriptions.
		/// </summary>
		/// <returns>The extension descriptions.</returns>
		/// <param name="key">Key.</param>
		protected IEnumerable<IExtensionDescription> GetExtensionDescriptions(int key)
		{
			return extensionStore.GetExtensions (key, this.Id).Cast<IExtensionDescription> ();
		}

		/// <summary>
		/// Gets the extension value by the specified key, on this Post.
		/// </summary>
		/// <returns>The extension value.</returns>
		/// <param name="key">The extension key.</param>
		/// <typeparam name="T">The value type expected.</typeparam>
		protected T? GetExtensionValue<T>(int key) where T : struct
		{
			return extensionStore.GetValue<T>(key, this.Id);
		}

		/// <summary>
		/// Gets the attributes recursive by a root ID. This queries the attribute name from the
		/// attributes manager, so results may be null for some items.
		/// </summary>
		/// <returns>The attribute texts.</returns>
		/// <param name="rootAttributeId">Root attribute identifier.</param>
		protected IEnumerable<string> GetAttributeTexts(int rootAttributeId)
		{
			return attributes.GetChildAttributeTexts (rootAttributeId);
		}

		/// <summary>
		/// Gets one ListItem of this Post for each attribute value which falls within the specified attribute hierarchy root.
		/// </summary>
		/// <returns>The many self by attributes.</returns>
		/// <param name="rootAttributeId">Root attribute identifier.</param>
		public IEnumerable<ListItem<PostSummary>> GetManySelfByAttributes(int rootAttributeId)
		{
			// Yields one item per matching attribute, so a post with three attributes under the
			// root appears in three groups. With no match it yields nothing.
			return attributes.GetChildAttributes (rootAttributeId).Select (x => new ListItem<PostSummary> {
				GroupName = x.Description,
				GroupId = x.Id,
				GroupOrder = x.Order,
				Item = this
			});
		}

		/// <summary>
		/// Gets a single ListItem of this Post for each attribute value which falls within the specified attribute hierarchy root.
		/// This method is to be called within group by's, where you wish to produce a single ListItem if at all there's a match against the attribute.
		/// </summary>
		/// <returns>The first ListItem which has an attribute equal to that hierarchy root.</returns>
		/// <param name="rootAttributeId">Root attribute identifier.</param>
		public ListItem<PostSummary> GetFirstMatchByAttributes(int rootAttributeId)
		{
			// Takes only the first child attribute, so a post with several matches is placed in a
			// single group. It returns null when none match, and callers must filter these out.
			var att = attributes.GetChildAttributes (rootAttributeId).FirstOrDefault ();

			return att != null ? new ListItem<PostSummary> {
				GroupName = att.Description,
				GroupId = att.Id,
				GroupOrder = att.Order,
				Item = this
			} : null;
		}

		/// <summary>
		/// Gets one ListItem of this Post for each schedule item used within this Post. The start time is used as key and name.
		/// </summary>
		/// <returns>The many self by time.</returns>
		public IEnumerable<ListItem<PostSummary>> GetManySelfByTime()
		{
			// With one entry per schedule slot, a post running at 9:00 and 14:30 lands in both
			// time groups.
			return this.scheduleEntries.Select(x => new ListItem<PostSummary> {
				GroupName = x.StartDateTime.ToShortTimeString(),
				GroupId = TimeToInt(x.StartDateTime),
				GroupOrder = TimeToInt(x.StartDateTime),
				Item = this
			});
		}

		/// <summary>
		/// Encodes the time of day as HHMM, so 14:30 becomes 1430. This keeps ids unique within a
		/// day and sorts them chronologically; the date is ignored.
		/// </summary>
		private int TimeToInt(DateTime date) { return date.Hour * 100 + date.Minute; }

		/// <summary>
		/// Gets the attributes assigned with the specified hierarchy root.
		/// </summary>
		/// <returns>The attributes.</returns>
		/// <param name="rootAttributeId">Root attribute identifier.</param>
		public IEnumerable<Attribute> GetAttributes(int rootAttributeId)
		{
			return attributes.GetChildAttributes(rootAttributeId);
		}

		/// <summary>
		/// Gets a value indicating whether this instance has thumbnail.
		/// </summary>
		/// <value><c>true</c> if this instance has thumbnail; otherwise, <c>false</c>.</value>
		public bool HasThumbnail
		{
			get {
				return Thumbnail != null && Thumbnail.Length > 0;
			}
		}

		public virtual string ListTitle
		{
			get { return Title; }
		}

		public virtual string ListSummary
		{
			get { return Summary; }
		}
		#endregion

		public int CompareTo(object obj)
		{
			if (obj == null){
				// Non-null posts sort after null.
				return 1;
			}
				

			var post = obj as PostSummary;
			if (post != null){
				// Order is compared first and Title breaks ties. A null Title on this instance
				// throws.
				var ordercheck = this.Order.CompareTo(post.Order);
				if (ordercheck != 0){
					return ordercheck;
				}
				return Title.CompareTo(post.Title);
			}
			else
				throw new ArgumentException("Object is not a postsummary");
		}


		private IEnumerable<Extension> InspectExtensions()
		{
			return extensionStore.GetExtensions (Id);
		}

		private IEnumerable<Attribute> InspectAttributes()
		{
			return attributes.GetAttributes (this.attributeIds);
		}

		private IEnumerable<PostScheduleEntry> InspectSchedule()
		{
			return this.scheduleEntries;
		}
	}
}
