/*
 * Shows a slideshow place on a map, either as pins for its point of interest and camera spot or as
 * a single given mapable. The first constructor gives the base a delegate, so the pin list is
 * built from the summary presenter's current place when the base calls it, not at construction. A
 * tapped pin's id goes to the DisplayDetailView callback, and annotation views are filled from the
 * matching mapable.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;
using System.Linq;

namespace ELSATIA
{
	public class DiaporamaMapPresenter : MapPresenter
	{
		private Action<int> displayDetailView;

		protected int[] m_attributesContext;

		public DiaporamaMapPresenter (DiaporamaSummaryPresenter source, int[] attributesContext) : base (() => GetPlaces (source))
		{
			this.MapableMath = new  MapableMath () {
				MinLatitudeSpan = 0.001,
				MinLongitudeSpan = 0.001,
				SpanMargin = 0.001,
			}; // 0.001 should be ~100 meter

			this.MaximumDistanceFromMapablesInMeters = 0;
			this.m_attributesContext = attributesContext;
		}

		public DiaporamaMapPresenter (IMapable singlePlace, int[] attributesContext) : base (singlePlace)
		{
			this.m_attributesContext = attributesContext;
		}

		public Action<int> DisplayDetailView {
			get {
				return displayDetailView;
			}
			set {
				displayDetailView = value;
			}
		}

		/// <summary>
		/// Entries keep a fixed order, POI then camera, and each is left out when its coordinate is
		/// empty, so the list holds zero, one or two items.
		/// </summary>
		private static List<IMapable> GetPlaces (DiaporamaSummaryPresenter source)
		{
			var place = source.CurrentPlace;

			var imapables = new List<IMapable> ();

			// NOTE - We need to make a copy to convert to IMapable because
			// Multiple coordinates with the same ID - Same issue as what we have with WebFacility
			if (!place.Coordinate.IsEmpty ()) {
				imapables.Add (new PictureCoordinate (PictureCoordinateEnum.POI, place));
			}
			if (!place.CameraCoordinate.IsEmpty ()) {
				imapables.Add (new PictureCoordinate (PictureCoordinateEnum.Camera, place));
			}
			return imapables;
		}

		protected override void OnMapableSelected (int id)
		{
			// With no callback assigned, a selection is ignored.
			if (this.DisplayDetailView != null) {
				this.DisplayDetailView (id);
			}
		}

		public void ApplyFilters ()
		{
			this.ReloadContent ();
		}

		public override void UpdateAnnotationView (IMapAnnotationView annotation)
		{
			IMapable mapable;

			// In multi mode the annotation is matched by id, which for these pins is the
			// PictureCoordinateEnum value cast to int.
			if (IsDisplayingSingleMapable) {
				mapable = SingleMapable;
			} else {
				mapable = this.Mapables.Where (x => x.Id == annotation.GetId ()).FirstOrDefault ();
			}

			annotation.SetTitle (mapable.MapTitle);
			annotation.SetSubtitle (mapable.MapSummary);

			if (mapable.MapThumbnail == null) {
				annotation.SetImage ("");
			} else {
				annotation.SetImage (mapable.MapThumbnail);
			}
			annotation.UpdateLayout ();
		}
	}
}
