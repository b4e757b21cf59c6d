namespace TourismCore
{
	/// <summary>
	/// This is the basic Post abstraction, which is a multi-photo placeholder for any given concept. A major feature
	/// of News Items and many other things in Tourism software.
	/// </summary>
	public class Post : PostSummary
	{
		#region properties
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string externalId;

		/// <summary>
		/// Left as an opaque identifier string; nothing in this class interprets it.
		/// </summary>
		public string ExternalId {
			get { return externalId; }
			set { externalId = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string detail;

		public string Detail {
			get { return detail; }
			set { detail = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		byte[] image;

		/// <summary>
		/// Image holds the bytes and ImageUrl the remote location; the class sets no rule linking
		/// the two, so either may be empty.
		/// </summary>
		public byte[] Image {
			get { return image; }
			set { image = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string imageUrl;

		public string ImageUrl {
			get { return imageUrl; }
			set { imageUrl = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string phone;

		/// <summary>
		/// Local phone provider
		/// </summary>
		/// <value>The phone.</value>
		public string Phone {
			get { return phone; }
			set { phone = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string tollFreePhone;

		/// <summary>
		/// Toll-free phone provider
		/// </summary>
		/// <value>The toll-free phone.</value>
		public string TollFreePhone {
			get { return tollFreePhone; }
			set { tollFreePhone = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string url;

		public string URL {
			get { return url; }
			set { url = value; }
		}

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		string note;

		public string Note {
			get { return note; }
			set { note = value; }
		}

		/// <summary>
		/// Both null and empty URL count as having no link.
		/// </summary>
		public bool HasUrl {
			get { return !string.IsNullOrEmpty (URL); }
		}

		#endregion
	}
}
