using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	public class RegionSummary : IMapable
	{
		protected ExtensionStore extensionStore;

		string m_title, m_summary;
		int m_id;
		int m_sortKey;
		decimal m_latitude, m_longitude;
		byte[] m_thumbnail;
		byte[] m_overlay;
		Coordinate? m_coordinate;
		double m_distanceFromUser;

		public RegionSummary ()
		{
		}

		public int Id{ get { return m_id; } private set{ m_id = value; } }
		public string Title{ get { return m_title; } private set{ m_title = value;} }
		/// <summary>
		/// Gets the summary.
		/// </summary>
		/// <value>The summary.</value>
		public string Summary{ get { return m_summary; } private set{ m_summary = value;} }
		/// <summary>
		/// Gets the sort key.
		/// </summary>
		/// <value>The sort key.</value>
		public int SortKey{ get { return m_sortKey; } private set{ m_sortKey = value;} }
		/// <summary>
		/// Gets the latitude.
		/// </summary>
		/// <value>The latitude.</value>
		public decimal Latitude{ get { return m_latitude; } private set{ m_latitude = value;} }
		/// <summary>
		/// Gets the longitude.
		/// </summary>
		/// <value>The longitude.</value>
		public decimal Longitude{ get { return m_longitude; } private set{ m_longitude = value;} }
		/// <summary>
		/// Gets the thumbnail.
		/// </summary>
		/// <value>The thumbnail.</value>
		public byte[] Thumbnail{ get { return m_thumbnail; } private set{ m_thumbnail = value;} }
		/// <summary>
		/// Gets the overlay.
		/// </summary>
		/// <value>The overlay.</value>
		public byte[] Overlay{ get { return m_overlay; } private set{ m_overlay = value;} }

		#region Data injection
		/// <summary>
		/// Injects the extension store into this RegionSummary
		/// </summary>
		/// <param name="store">The database containing the Post and Attribute information.</param>
		public void InjectExtensionStore(ExtensionStore store)
		{
			this.extensionStore = store;
		}
		#endregion

		#region Single Value Extensions
		/// <summary>
		/// Returns a list of Extensions, matching all Extensions of the key type described by the root element,
		/// for this Region
		/// </summary>
		/// <returns>The extension descriptions.</returns>
		/// <param name="key">The root of the extension children.</param>
		protected IEnumerable<IExtensionDescription> GetExtensionDescriptions(int key)
		{
			return extensionStore.GetExtensions (key, this.Id).Cast<IExtensionDescription> ();
		}

		/// <summary>
		/// Returns a list of Extensions, matching all Extensions of the key type described by the root element,
		/// for this Region
		/// </summary>
		/// <returns>The extensions.</returns>
		/// <param name="key">The root of the extension children.</param>
		protected IEnumerable<Extension> GetExtensions(int key)
		{
			return extensionStore.GetExtensions (key, this.Id);
		}

		/// <summary>
		/// Gets the extension child.
		/// </summary>
		/// <returns>The extension child.</returns>
		/// <param name="key">Key.</param>
		protected List<IExtensionDescription> GetExtensionChild(int key)
		{
			return extensionStore.GetExtensionChild (key).Cast<IExtensionDescription> ().ToList ();
		}

		/// <summary>
		/// Gets the extension value by the specified key, on this Region.
		/// </summary>
		/// <returns>The extension value.</returns>
		/// <param name="key">Key.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected T? GetExtensionValue<T>(int key) where T : struct
		{
			return extensionStore.GetValue<T>(key, this.Id );
		}
		#endregion
		#region Data as columns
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

		#region Mapping interface
		public string MapTitle
		{
			get { return Title; }
		}

		/// <summary>
		/// Gets the map summary.
		/// </summary>
		public string MapSummary
		{
			get
			{
				return this.Summary;
			}
		}

		/// <summary>
		/// Gets the map thumbnail.
		/// </summary>
		/// <value>The map thumbnail.</value>
		public byte[] MapThumbnail
		{
			get
			{
				return this.Thumbnail;
			}
		}

		public Coordinate Coordinate{ 
			get {
				if (!m_coordinate.HasValue) {
					// The coordinate is built lazily from the decimal columns and cached. A value
					// assigned through the setter takes precedence, and later changes to Latitude
					// or Longitude are not reflected.
					m_coordinate = new Coordinate((double)Latitude, (double)Longitude);
				}
				return m_coordinate.Value; 
			}
			set{ m_coordinate = value; } 
		}

		public double DistanceFromUser{
			get { return m_distanceFromUser; }
			set{ m_distanceFromUser = value; }
		}

		public double DistanceFromUserForSort 
		{
			get 
			{
				double dist;
				// A value of -1 marks an unknown distance. It is mapped to MaxValue so these
				// regions sort last rather than first.
				if (DistanceFromUser == -1) {
					dist = Double.MaxValue;
				} else {
					dist = DistanceFromUser;
				}

				return dist;
			}
		}
		#endregion

		#region IClusterable implementation
		/// <summary>
		/// Gets the map pin type identifier.
		/// </summary>
		/// <value>The map pin type identifier.</value>
		public int MapPinTypeId {
			get
			{
				// Every region uses the same pin type.
				return 0;
			}
		}
		#endregion

		private IEnumerable<Extension> InspectExtensions()
		{
			return extensionStore.GetExtensions (this.Id);
		}
	}
}
