/*
 * Adapts the shared map presenter to places: it sets the zoom and distance limits for maps showing
 * a list of places, keeps an attribute-id context, and fills each annotation view from the mapable
 * that matches it. Selecting a pin is forwarded to the DisplayDetailView callback when one is set,
 * and ApplyFilters just asks the base class to reload its content. For a PlaceEx the title comes
 * from its specialized-title lookup with the stored context; any other mapable shows its plain
 * MapTitle.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using System;
using System.Collections.Generic;
using System.Linq;
using TourismCore;

namespace ELSATIA
{
    public class ELSATIAPlaceMapPresenter : MapPresenter
    {
        /// <summary>
        /// Methode a utiliser lorsqu'il faut afficher la vue de detail d'un element.
        /// </summary>
        public Action<int> DisplayDetailView { get; set; }
        /// <summary>
        /// Methode à utiliser lorsqu'il faut afficher l'element via le NavigationController
        /// </summary>
        public Action<object> DisplayDetail { get; set; }

        /// <summary>
        /// Attribute ids handed to PlaceEx.GetSpecializedTitle; null when the one-argument
        /// constructor is used.
        /// </summary>
        protected int[] m_attributesContext;


        public ELSATIAPlaceMapPresenter(Func<IEnumerable<IMapable>> placesMethod, int[] attributesContext)
            : base(placesMethod)
        {
            // Only the list-based constructor sets these limits; the single-place constructor
            // keeps whatever the base class uses.
            this.ZoomToShowItems = 10;
            this.MaximumDistanceFromMapablesInMeters = 5000;
            m_attributesContext = attributesContext;
        }

        public ELSATIAPlaceMapPresenter(Func<IEnumerable<IMapable>> placesMethod)
            : this(placesMethod, null)
        {
        }

        public ELSATIAPlaceMapPresenter(IMapable singlePlace, int[] attributesContext)
            : base(singlePlace)
        {
            m_attributesContext = attributesContext;
        }

        protected override void OnMapableSelected(int id)
        {
            // With no callback assigned, selecting a pin has no effect.
            if (DisplayDetailView != null)
            {
                DisplayDetailView(id);
            }
        }

        public void ApplyFilters()
        {
            ReloadContent();
        }


        /// <summary>
        /// Met à jour l'affichage de l'annotationView
        /// </summary>
        /// <param name="annotation"></param>
        public override void UpdateAnnotationView(IMapAnnotationView annotation)
        {
            IMapable mapable;

            // A single-place map ignores the annotation id and always describes SingleMapable.
            if (IsDisplayingSingleMapable)
            {
                mapable = SingleMapable;
            }
            else
            {
                // Matches on the annotation's id; if several mapables share an id, the first one
                // wins.
                mapable = Mapables.Where(x => x.Id == annotation.GetId()).FirstOrDefault();
            }

            PlaceEx placeEx = mapable as PlaceEx;

            if (placeEx != null)
            {

                annotation.SetTitle(placeEx.GetSpecializedTitle(m_attributesContext));
            }
            else
            {
                annotation.SetTitle(mapable.MapTitle);
            }

            annotation.SetSubtitle(mapable.MapSummary);

            // A missing thumbnail is sent as an empty string instead of null.
            if (mapable.MapThumbnail == null)
            {
                annotation.SetImage("");
            }
            else
            {
                annotation.SetImage(mapable.MapThumbnail);
            }

            if (DisplayDisclosure)
            {
                annotation.SetDisclosureButtonImage(Services.Settings.MapAnnotationDisclosureImage);
            }
            else
            {
                // An empty image name is passed when disclosure is turned off.
                annotation.SetDisclosureButtonImage(string.Empty);
            }

            // Layout is refreshed last so it reflects the title, subtitle and images set above.
            annotation.UpdateLayout();
        }
    }
}
