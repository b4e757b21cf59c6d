/*
 * Turns one of a place's two positions, the point of interest or the camera spot, into a map pin.
 * The constructor copies the chosen coordinate, plus the angle for the camera, and resolves a
 * localized title once; the other map members return fixed values.
 */
using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA
{
	public class PictureCoordinate : IPictureMapable
	{

		public PictureCoordinate (PictureCoordinateEnum type, PlaceEx place)
		{
			// The id is the enum value, so the POI and camera pins of one place get different ids;
			// a POI pin leaves CameraAngle at 0.
			this.Id = (int)type;
			this.CoordinateType = type;
			if (type == PictureCoordinateEnum.Camera) {
				this.Coordinate = place.CameraCoordinate;
				this.CameraAngle = (float)place.CameraAngle;

				// Hard-coded for this class specifically / IPictureMapable doesn't expose title
				this.title = Services.GetText ("SlideshowCameraCallout");
			} else {
				this.Coordinate = place.Coordinate;

				// Hard-coded for this class specifically / IPictureMapable doesn't expose title
				this.title = Services.GetText ("SlideshowPoiCallout");
			}
		}

		PictureCoordinateEnum m_coordinateType;

		public PictureCoordinateEnum CoordinateType {
			get {
				return m_coordinateType;
			} 
			private set {
				m_coordinateType = value;
			}
		}

		float m_cameraAngle;

		public float CameraAngle {
			get {
				return m_cameraAngle;
			}
			private set {
				m_cameraAngle = value;
			}
		}

		int m_id;

		public int Id {
			get {
				return m_id;
			} 
			set {
				m_id = value;
			}
		}

		Coordinate m_coordinate;

		public Coordinate Coordinate {
			get {
				return m_coordinate;
			} 
			set {
				m_coordinate = value;
			}
		}

		/// <summary>
		/// Always -1, and writes are dropped, so this pin carries no distance.
		/// </summary>
		public double DistanceFromUser {
			get {
				return -1;
			}
			set {
				//nothing
			}
		}

		string title;

		public string MapTitle {
			get {
				return title;
			}
		} 

		public string MapSummary {
			get {
				return null;
			}
		}

		public byte[] MapThumbnail {
			get {
				return null;
			}
		} 

		public int MapPinTypeId {
			get {
				return 0;
			}
		}
	}
}
