/*
 * A place list cell that shows a dollar price range at its bottom right. PriceMin and PriceMax
 * only store values. Setting PriceRangeVisibility pushes the stored prices into the range
 * indicator and then sets its visibility, so the prices must be set first for the indicator to
 * show them.
 */
using Android.Content;
using Android.Widget;
using Android.Views;

using NorleVel.Core.MDroid;

using TourismCore;


namespace ELSATIA.MDroid
{
	public class RestaurantCell : PlaceCell
	{
		public RestaurantCell (Context ctx) : base (ctx)
		{
		}

		public static string CellIdentifier = "RestaurantCell";

		public override string GetCellIdentifier ()
		{
			return CellIdentifier;
		}

		public override void AdjustLayout ()
		{
			base.AdjustLayout ();

			RelativeLayoutExtension.MoveToBottomRight (this, dollarsRange, 5, 80);
		}

		DollarsRangeIndicator dollarsRange;

		protected override void CreateCustomControls ()
		{
			dollarsRange = new DollarsRangeIndicator (Context);
			dollarsRange.LayoutParameters = new RelativeLayout.LayoutParams (RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
		}

		private void SetDollarsVisibility ()
		{
			if (!priceVisibility) {
				dollarsRange.Visibility = ViewStates.Gone;
			} else {
				dollarsRange.Visibility = ViewStates.Visible;
			}
		}

		int m_priceMin = 0;

		public override int PriceMin
		{
			get { return m_priceMin; }
			set { m_priceMin = value; }
		}

		int m_priceMax = 0;

		public override int PriceMax
		{
			get { return m_priceMax; }
			set { m_priceMax = value; }
		}

		bool priceVisibility = false;

		public override bool PriceRangeVisibility
		{
			get { return priceVisibility; }
			set {
				priceVisibility = value;
				// SetValues may hide the indicator when both prices are zero, but
				// SetDollarsVisibility runs afterwards and decides the final state from the flag
				// alone.
				dollarsRange.SetValues (m_priceMin, m_priceMax);
				SetDollarsVisibility ();
			}
		}
	}
}
