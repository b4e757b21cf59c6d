/*
 * Map view contract that shows a region, adds and clears IMapable annotations, shows the user
 * location and reports selection.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.Mobile;


namespace NorleVel.Core.UIAdapter
{
	public interface IMapView
	{
		void SetVisibleRegion (CoordinateRegion region);
		void AddAnnotation (IMapable mapable);
		void AddAnnotations (IEnumerable<IMapable> mapables);
		void RemoveAllAnnotations ();
		/// <summary>
		/// Handlers receive an integer id rather than the view.
		/// </summary>
		event Action<int> AnnotationSelected;
		event Action<IMapAnnotationView> AnnotationViewDisplayed;
		void ShowUserLocation (bool show);
		void SetCopyrightPosition ();
		string OfflineSourceDbPath { set; get; }
	    void SetUserLocation(Coordinate coordinate);
	}
}
