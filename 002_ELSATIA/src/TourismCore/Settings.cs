using NorleVel.Core.Mobile;
using NorleVel.Core.DeviceAdapter;

namespace TourismCore
{
	/// <summary>
	/// This class is a wrapper between the Database settingsStore and the App.
	/// It should be instantiated once, whenever the Database is. It contains
	/// ways of reading all settings as well as a few specialized functions.
	/// </summary>
	public class Settings
	{
		string m_mapAnnotationDisclosureImage;
		CoordinateRegion m_defaultRegion;
		#region Constructors
		public Settings (SettingStore store)
		{
			this.store = store;
			// The default image path is set here; callers may override it through the property.
			this.MapAnnotationDisclosureImage = "Resource/UI2014/map_disclosure.png";
		}
		#endregion

		#region Data
		/// <summary>
		/// Gets or sets the map annotation disclosure image.
		/// </summary>
		/// <value>The map annotation disclosure image.</value>
		public string MapAnnotationDisclosureImage {
			get { return m_mapAnnotationDisclosureImage; }
			set { m_mapAnnotationDisclosureImage = value; }
		}

		public string DefaultThumbnailImage(int languageId)
		{
			// The languageId argument is ignored. The choice follows only the app's preferred
			// language, and any language other than French gets the English image.
			return Services.PreferedLanguage == LanguageEnum.French ? "Resource/defaultThumbnailFr.png" : "Resource/defaultThumbnailEn.png";
		}

		public CoordinateRegion DefaultRegion{ 
			get {
				// Reads the store on first access only. Later changes to the stored values are not
				// seen by this instance.
				if (this.m_defaultRegion == null) {
					this.m_defaultRegion = new CoordinateRegion {
						CenterLatitude = store.GetDouble("DefaultRegionLat"),
						CenterLongitude = store.GetDouble("DefaultRegionLong"),
						LatitudeSpan = store.GetDouble("DefaultRegionLatSpan"),
						LongitudeSpan = store.GetDouble("DefaultRegionLongSpan")
					};
				}


				return m_defaultRegion;
			}
		}

		SettingStore store;

		public SettingStore Store {
			get {
				return this.store;
			}
		}
		#endregion
	}
}
