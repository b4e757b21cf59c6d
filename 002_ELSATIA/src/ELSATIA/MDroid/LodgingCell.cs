/*
 * A place list cell that puts star and sun rating indicators at the same bottom-right spot and
 * shows only one of them. UseSunIndicator picks which one is visible and which one the Rating
 * setter updates. AdjustLayout repositions both and writes the stored rating to each, so both stay
 * in step whichever is shown.
 */
using Android.Content;
using Android.Widget;
using Android.Views;

using NorleVel.Core.MDroid;

using TourismCore;


namespace ELSATIA.MDroid
{
	public class LodgingCell : PlaceCell, ILodgingListCell, IPlaceListCell
	{
		public LodgingCell (Context ctx) : base (ctx)
		{
		}

		public static string CellIdentifier = "LodgingCell";

		public override string GetCellIdentifier ()
		{
			return CellIdentifier;
		}

		ImageIndicator m_starIndicator;
		ImageIndicator m_sunIndicator;

		protected override void CreateCustomControls ()
		{
			m_starIndicator = NewImageIndicator (Resource.Drawable.img_star_sel, Resource.Drawable.img_star_unsel);
			m_sunIndicator = NewImageIndicator (Resource.Drawable.img_sun_sel, Resource.Drawable.img_sun_unsel);
		}

		ImageIndicator NewImageIndicator(int imageOn, int imageOff)
		{
			// Each indicator uses 10 by 10 images, with separate drawables for the selected and
			// unselected states, and is added to the cell as soon as it is built.
			var indicator = new ImageIndicator (Context){ SelectedImage = imageOn, UnselectedImage = imageOff, ImageWidth = 10, ImageHeight = 10 };
			indicator.BuildLayout (5);
			AddView (indicator);
			return indicator;
		}

		public override void AdjustLayout ()
		{
			base.AdjustLayout ();
			RelativeLayoutExtension.MoveToBottomRight (this, m_starIndicator, 5, 80);
			// Rating is one-based and ActiveIndex is zero-based, so a rating of 3 gives index 2.
			m_starIndicator.ActiveIndex = m_rating - 1;

			RelativeLayoutExtension.MoveToBottomRight (this, m_sunIndicator, 5, 80);
			m_sunIndicator.ActiveIndex = m_rating - 1;
		}

		ImageIndicator currentIndicator;
		int m_rating = 0;

		public void UseSunIndicator (bool useSun)
		{
			if (useSun) {
				currentIndicator = m_sunIndicator;
				m_starIndicator.Visibility = ViewStates.Gone;
				m_sunIndicator.Visibility = ViewStates.Visible;
			} else {
				currentIndicator = m_starIndicator;
				m_starIndicator.Visibility = ViewStates.Visible;
				m_sunIndicator.Visibility = ViewStates.Gone;
			}
		}

		public override int Rating
		{
			get { return m_rating; }
			set {
				// Before UseSunIndicator runs, currentIndicator is null, so the value is only
				// stored until the next AdjustLayout applies it.
				if (currentIndicator != null) {
					currentIndicator.ActiveIndex = value - 1;
				}
				m_rating = value;
			}
		}
	}
}
