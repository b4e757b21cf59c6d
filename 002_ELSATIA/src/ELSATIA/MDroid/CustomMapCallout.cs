/*
 * Builds the map callout bubble from an inflated layout resource. It wires that layout's title,
 * subtitle, thumbnail, disclosure button and background image into the base callout's properties
 * and styles them.
 */
using Android.Content;
using Android.Widget;
using Android.Views;

using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
	public class CustomMapCallout : MapAnnotationCalloutView
	{
		public CustomMapCallout (Context ctx, int bottomOffset) : base (ctx, bottomOffset)
		{
		}

		protected override void InitializeLayout (Context context)
		{
			// Passing true attaches the inflated views to this callout, so the lookups below
			// search that inflated tree.
			var view = LayoutInflater.FromContext (context).Inflate (Resource.Layout.CustomAppMapCrallout, this, true);
			BackgroundLayout = new RelativeLayout (Context);
			BaseLayout = new RelativeLayout (Context);
			BackgroundLayout.AddView (BaseLayout);

			//  Customize the callout image.
			BackgroundImage = view.FindViewById<ImageView> (Resource.Id.imgBackground);

			TitleView = view.FindViewById<TextView> (Resource.Id.viewTitle);
			SubtitleView = view.FindViewById<TextView> (Resource.Id.viewSubtitle);
			Thumbnail = view.FindViewById<ImageView> (Resource.Id.viewThumbnail);
			Disclosure = view.FindViewById<ImageButton> (Resource.Id.btnDisclosure);

			ViewStyle.OrangeButton (Disclosure);
			Disclosure.SetPadding (3.Dip (), 3.Dip (), 3.Dip (), 3.Dip ());
			ViewStyle.SetMapCalloutTitle (TitleView, SubtitleView);
		}

		public override void SetOffset (int x, int y)
		{
			// Top padding takes x, and bottom padding takes y less 8 dip; for example, a y of 40
			// dip leaves 32 dip of bottom padding.
			SetPadding (0, x, 0, y - 8.Dip ());
		}

		public override void UpdateLayout ()
		{
		}
	}
}
