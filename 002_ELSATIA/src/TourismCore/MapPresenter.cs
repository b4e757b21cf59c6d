/*
 * Drives a map view from either a list of mapable items or one fixed item. InitializeWithView
 * stores the view, subscribes to its selection event, clears its pins and runs UpdateMapables.
 * UpdateMapables rebuilds Mapables from the supplied delegate, adds the annotations and then picks
 * a visible region in CenterRegion. Which constructor is used sets the mode: a non-null
 * SingleMapable makes every later step work on that one item. ZoomToShowItems and
 * MaximumDistanceFromMapablesInMeters shape the region choice, so they take effect only if set
 * before InitializeWithView or ReloadContent.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TourismCore
{
	public class MapPresenter
	{
		protected IMapView mapView = null;

		protected List<IMapable> Mapables {
			get;
			set;
		}

		public bool DisplayDisclosure {
			get;
			set;
		}
		protected MapableMath MapableMath { get;  set; }
		public string CurrentLocationText
  	{
    		get {
				return Services.GetText("CurrentLocation");
			}
  	}

		protected IMapable SingleMapable {
			get;
			set;
	 	}

		//METHOD - SetUserLocation
		public void SetUserLocation(Coordinate coordinate)
		{
			// Unlike SetRegion, this does not check mapView, so InitializeWithView must have run
			// first.
			mapView.SetUserLocation(coordinate);
		}
		//METHOD - SetRegion
		public void SetRegion(double latitude, double longitude, double latitudeDelta, double longitudeDelta)
		{
			if(mapView != null)
  		{
    			var region = new CoordinateRegion() {
						CenterLatitude = latitude,
						CenterLongitude = longitude,
						LatitudeSpan = latitudeDelta,
						LongitudeSpan = longitudeDelta
      	};
				mapView.SetVisibleRegion(region);
  		}
		}
		//METHOD - UpdateAnnotationView
		public virtual void UpdateAnnotationView(IMapAnnotationView annotation)
		{
			IMapable mapable;

			// In single mode the annotation's id is ignored; otherwise the item is looked up in
			// Mapables, which UpdateMapables fills.
			if(IsDisplayingSingleMapable) {
				mapable = SingleMapable;
			} else {
				mapable = GetMapableById(annotation.GetId());
			}
			annotation.SetTitle(mapable.MapTitle);
			annotation.SetSubtitle(mapable.MapSummary);
			// A null thumbnail is passed on as an empty image path.
			if(mapable.MapThumbnail == null) {
				annotation.SetImage("");
			} else {
				annotation.SetImage(mapable.MapThumbnail);
			}
			if(DisplayDisclosure) {
				annotation.SetDisclosureButtonImage(Services.Settings.MapAnnotationDisclosureImage);
			} else {
				annotation.SetDisclosureButtonImage(string.Empty);
			}
			annotation.UpdateLayout();
		}
		//METHOD - GetImagePlaceHolderFile
		protected virtual string GetImagePlaceHolderFile(IMapable mapable) {
			return "Resource/UI2014/cell_disclosure.png";
		}
		//METHOD - GetMapableById
		public IMapable GetMapableById(int id)
		{
			// Returns the first item with a matching id, or null when none matches.
			return Mapables.Where(x => x.Id == id).FirstOrDefault();
		}
		//METHOD - FlushAllPins
		void FlushAllPins()
		{
			if(mapView != null) {
				mapView.RemoveAllAnnotations();
			}
		}
		//METHOD - ReloadContent
		protected void ReloadContent()
		{
			if(mapView != null) {
 				mapView.RemoveAllAnnotations();
				UpdateMapables();
			}
		}
		//METHOD - UpdateMapables
		void UpdateMapables()
		{
			// GetMapables also sets Mapables and AnimatePins as side effects. Its result is then
			// copied into Mapables, or replaced by an empty list when there is none, so Mapables
			// is non-null once this method returns.
			if(GetMapables() == null) {
				Mapables = new List<IMapable>();
			} else {
				Mapables = GetMapables().ToList();
			}
			// Annotations are added before the region is chosen, and CenterRegion reads the
			// freshly set Mapables.
			AddAnnotations();
			CenterRegion();
		}
		//METHOD - CenterRegion
		void CenterRegion()
		{
			CoordinateRegion region = Services.Settings.DefaultRegion;
			Coordinate userLocation = Services.UserLocator.UserLocation;
			mapView.SetUserLocation(userLocation);
			mapView.ShowUserLocation(true);

			List<IMapable> mapablesToFocusOn = null;
			if(Mapables != null) {
				// -1 focuses on every item; any other value keeps that many items nearest the
				// user, so 3 keeps the three with the smallest DistanceFromUser.
				if(m_zoomToShowItems == -1) {
					mapablesToFocusOn = Mapables;
				} else {
					mapablesToFocusOn = Mapables.OrderBy(x => x.DistanceFromUser).Take(m_zoomToShowItems).ToList();
				}
			}

			// With nothing to focus on, the default region is shown only while firstLoad is true
			// and the default has a non-empty center.
			if(mapablesToFocusOn == null || mapablesToFocusOn.Count == 0) {
				if(firstLoad && !region.CenterCoordinate.IsEmpty()) {
					mapView.SetVisibleRegion(region);
				}
			} else {
				bool distanceRuleViolated = false;
				// The user's location joins the enclosing region only when it is known and the
				// distance setting is not 0. With -1, the user must lie inside the default region;
				// otherwise the nearest item must be within that many meters, so a limit of 500
				// and a nearest item 320 away includes the user.
				if(!userLocation.IsEmpty() && m_distanceUserFromMapables != 0) {
					if(m_distanceUserFromMapables != -1) {
						var shortestDistanceFromMapables = mapablesToFocusOn.Select(x => x.DistanceFromUser).Min();
						distanceRuleViolated = shortestDistanceFromMapables <= m_distanceUserFromMapables;
					} else {
						distanceRuleViolated = region.Contains(userLocation);
					}
				} else {
					distanceRuleViolated = false;
				}

				if(distanceRuleViolated) {
					mapView.SetVisibleRegion(MapableMath.GetEnclosingRegion(mapablesToFocusOn, userLocation));
				} else {
					mapView.SetVisibleRegion(MapableMath.GetEnclosingRegion(mapablesToFocusOn, region));
				}
			}
		}
		//METHOD - AddAnnotations

		void AddAnnotations()
		{
			if(IsDisplayingSingleMapable) {
				mapView.AddAnnotation(SingleMapable);
			} else {
				mapView.AddAnnotations(Mapables);
			}
		}
		//METHOD - GetMapables
		IEnumerable<IMapable> GetMapables()
		{
			IEnumerable<IMapable> mapablesMethod;
			if(IsDisplayingSingleMapable) {
				// A single pin is always animated; a list is animated only with 15 items or fewer,
				// and not when the delegate yields null.
				AnimatePins = true;
				mapablesMethod = new List<IMapable> { SingleMapable };
			} else {
				var mapables = GetMapablesMethod();
				if(mapables != null) {
					Mapables = mapables.ToList();
						AnimatePins = mapables.Count () <= 15;
				} else {
					Mapables = null;
					AnimatePins = false;
				}
				mapablesMethod = mapables;
			}

			return mapablesMethod;
		}

		public bool AnimatePins {
    	get;
			set;
  	}

		/// <summary>
		/// Defaults to -1 (no limit). The property has no getter, so the value is only read in
		/// CenterRegion.
		/// </summary>
		private int m_zoomToShowItems = -1;
		public int ZoomToShowItems
  	{
    		set {
					m_zoomToShowItems = value;
				}
  	}

		/// <summary>
		/// Defaults to -1, which compares against the default region; 0 turns the user-location
		/// rule off.
		/// </summary>
		private int m_distanceUserFromMapables = -1;
		public int MaximumDistanceFromMapablesInMeters
  	{
    		set {
					m_distanceUserFromMapables = value;
				}
  	}

		#region OVERRIDABLE METHODS

		/// <summary>
		/// Called with the annotation id when the view raises AnnotationSelected; subclasses
		/// override it to react.
		/// </summary>
		protected virtual void OnMapableSelected(int id) {}

		#endregion
		bool firstLoad = true;

		public Func<IEnumerable<IMapable>> MapablesMethod;

		public MapPresenter(Func<IEnumerable<IMapable>> method)
		{
			MapableMath = new MapableMath ();
			MapablesMethod = method;
			DisplayDisclosure = true;
		}

		/// <summary>
		/// Single-item mode keeps no delegate and hides the disclosure button by default.
		/// </summary>
		public MapPresenter(IMapable single)
		{
			MapableMath = new MapableMath ();
			SingleMapable = single;
			DisplayDisclosure = false;
		}

		/// <summary>
		/// Returns null when no delegate was given, which GetMapables treats as no items.
		/// </summary>
		IEnumerable<IMapable> GetMapablesMethod()
  	{
  		if(MapablesMethod != null) {
    		return MapablesMethod();
  		}
  		return null;
  	}

		public virtual void InitializeWithView(IMapView view) {
			if(IsDisplayingSingleMapable) {

			}
			mapView = view;
			mapView.AnnotationSelected += OnAnnotationSelected;

			FlushAllPins();
			UpdateMapables();
		}

		public void UnloadView() {

			// Only unsubscribes; the view reference and its annotations stay in place.
			mapView.AnnotationSelected -= OnAnnotationSelected;
		}

		public bool IsDisplayingSingleMapable {
			get { return SingleMapable != null; }
		}

		void OnAnnotationSelected( int id) {
			OnMapableSelected (id);
		}
	}
}
