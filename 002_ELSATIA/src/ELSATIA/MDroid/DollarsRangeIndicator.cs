/*
 * Shows a price range as one centered row: a minimum dollar indicator, a localized "to" label and
 * a maximum indicator. SetValues maps each price level to an indicator index. It hides the label
 * and the maximum when both ends match, and hides the whole row when neither price is positive.
 */
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Graphics;

using NorleVel.Core.MDroid;

using TourismCore;


namespace ELSATIA.MDroid
{
	public class DollarsRangeIndicator: LinearLayout
	{
		public DollarsRangeIndicator (Context ctx): base (ctx)
		{
			Orientation = Orientation.Horizontal;
			SetGravity (GravityFlags.Center);

			CreateCustomControls ();
		}

		private DollarsIndicator MinDollarsIndicator 
		{ 
			get { return m_minDollarsIndicator; }
		}
		private DollarsIndicator MaxDollarsIndicator 
		{ 
			get { return m_maxDollarsIndicator; }
		}

		protected void CreateCustomControls ()
		{
			m_dollarsRange = new TextView (Context);
			m_dollarsRange.SetIncludeFontPadding (false);
			m_dollarsRange.Text = Services.GetText ("PriceRangeTo");
			m_dollarsRange.Gravity = GravityFlags.Center;
			// Turning off font padding and setting a negative top padding shifts the label up by 1
			// dip.
			m_dollarsRange.SetPadding (0, - 1.Dip (), 0, 0);
			// Full parent height combined with centered gravity keeps the label vertically
			// centered between the indicators, with 3 dip on each side.
			var layoutParams = new LayoutParams (LayoutParams.WrapContent, LayoutParams.MatchParent);
			layoutParams.SetMargins (3.Dip (), 0, 3.Dip (), 0);

			m_dollarsRange.LayoutParameters = layoutParams;

			m_dollarsRange.SetTextSize (Android.Util.ComplexUnitType.Sp, 10);
			m_dollarsRange.SetTextColor (ViewStyle.CustomColor.DarkGray);
			m_dollarsRange.SetTypeface (ViewStyle.GetCustomTypeface ("fonts/ProximaNova-Regular.otf"), TypefaceStyle.Normal);

			m_minDollarsIndicator = new DollarsIndicator (Context, false, false);
			m_maxDollarsIndicator = new DollarsIndicator (Context, false, false);

			AddView (m_minDollarsIndicator);
			AddView (m_dollarsRange);
			AddView (m_maxDollarsIndicator);
		}

		public void SetValues (int priceMin, int priceMax)
		{
			// The row stays visible if either end is positive; for example, 0 and 3 still shows,
			// which sets the minimum indicator's index to -1.
			if (priceMin > 0 || priceMax > 0) {
				AdjustDollarsIndicatorLayout (priceMin, priceMax);

				Visibility = ViewStates.Visible;
			} else {
				Visibility = ViewStates.Gone;
			}
		}

		private void AdjustDollarsIndicatorLayout (int priceMin, int priceMax)
		{
			// Price levels are one-based and ActiveIndex is zero-based, so levels 2 and 4 give
			// indices 1 and 3.
			MinDollarsIndicator.ActiveIndex = priceMin - 1;
			MaxDollarsIndicator.ActiveIndex = priceMax - 1;

			// Equal ends collapse to one indicator; for example, 3 and 3 shows a single indicator
			// at index 2 with no "to" label.
			if (priceMin == priceMax) {
				m_maxDollarsIndicator.Visibility = ViewStates.Gone;
				m_dollarsRange.Visibility = ViewStates.Gone;
			} else {
				m_maxDollarsIndicator.Visibility = ViewStates.Visible;
				m_dollarsRange.Visibility = ViewStates.Visible;
			}
		}

		TextView m_dollarsRange;
		DollarsIndicator m_minDollarsIndicator;
		DollarsIndicator m_maxDollarsIndicator;
	}
}
