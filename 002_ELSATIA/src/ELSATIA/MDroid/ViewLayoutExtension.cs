using Android.Widget;
using Android.Views;

namespace System
{
	/// <summary>
	/// The RelativeLayoutExtension placements called from the view being placed, with its
	/// RelativeLayout as first argument. That argument is typed View so that a call on a
	/// RelativeLayout keeps binding to RelativeLayoutExtension.
	/// </summary>
	public static class ViewLayoutExtension
	{
		public static void CenterOnLeft (this View aView, View layout, int margin)
		{
			((RelativeLayout)layout).CenterOnLeft (aView, margin);
		}

		public static void CenterOnRight (this View aView, View layout, int margin)
		{
			((RelativeLayout)layout).CenterOnRight (aView, margin);
		}

		public static void MoveToTopLeft (this View aView, View layout, int topMargin, int leftMargin)
		{
			((RelativeLayout)layout).MoveToTopLeft (aView, topMargin, leftMargin);
		}

		public static void MoveToBottomRight (this View aView, View layout, int bottomMargin, int rightMargin)
		{
			((RelativeLayout)layout).MoveToBottomRight (aView, bottomMargin, rightMargin);
		}

		public static void MoveUnder (this View aView, View layout, View otherView, int topMargin, int leftMargin)
		{
			((RelativeLayout)layout).MoveUnder (aView, otherView, topMargin, leftMargin);
		}
	}
}
