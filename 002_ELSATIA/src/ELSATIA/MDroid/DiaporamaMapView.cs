/*
 * Map screen for picture markers that gives the base online map a custom callout view, a pin
 * drawable for each mapped item, and its tab bar entry.
 */
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA.MDroid
{
		public class DiaporamaMapView : OnlineMapView , ITabBarChild
		{
				public DiaporamaMapView (Android.Content.Context context, DiaporamaMapPresenter presenter) : base (context , presenter)
				{
				}
				
				#region implemented abstract members of MapView
				
				public override MapAnnotationCalloutView CreateCalloutView (int markerHeight)
				{
						// Subtracts 7.Dip() from the reported marker height before the callout is
						// built with it.
						markerHeight = markerHeight - 7.Dip ();
						CustomMapCallout c = new CustomMapCallout (Context, markerHeight);
						return c; 
				}

				public override Android.Graphics.Drawables.Drawable GetPinDrawable (IMapable mapable)
				{
						DiaporamaPinView pin = new DiaporamaPinView (Context , mapable);
						// Can return null when the item gets no pin image, since DiaporamaPinView
						// only sets one for POI and camera pictures.
						return pin.GetDrawable ();
				}
				#endregion
				
				#region ITabBarChild implementation

				public TabBarConfig GetTabConfig ()
				{
						return new TabBarConfig{ 
								NormalImageId = Resource.Drawable.action_button_map, 
								SelectedImageId = Resource.Drawable.action_button_map,
								TabText = Services.GetText("TabMap")
						};
				}
				#endregion
		}
		
}
