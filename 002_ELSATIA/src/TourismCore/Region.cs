namespace TourismCore
{
	public class Region : RegionSummary
	{
		string m_detail;
		byte[] m_image;
		string m_phone;
		string m_url;

		public Region ()
		{
		}

		/// <summary>
		/// Gets the detail.
		/// </summary>
		/// <value>The detail.</value>
		public string Detail{ get { return m_detail; } set{ m_detail = value;} }
		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <value>The image.</value>
		public byte[] Image{ get { return m_image; } set{ m_image = value;} }
		/// <summary>
		/// Gets the phone.
		/// </summary>
		/// <value>The phone.</value>
		public string Phone{ get { return m_phone; } set{ m_phone = value;} }
		/// <summary>
		/// Gets the URL.
		/// </summary>
		/// <value>The URL.</value>
		public string URL{ get { return m_url; } set{ m_url = value;} }

		/// <summary>
		/// Gets a value indicating whether this instance got an image.
		/// </summary>
		/// <value><c>true</c> if this instance got image; otherwise, <c>false</c>.</value>
		public bool GotImage
		{
			get {
				// Treats a zero-length array the same as null, so an empty blob counts as no
				// image.
				return Image != null && Image.Length > 0;
			}
		}
	}
}
