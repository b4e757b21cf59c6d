/*
 * A button that draws one day of a month grid. Its owner sets Date and the IsActive, IsToday,
 * IsSelected and IsMarked flags, then calls RedrawLayout. RedrawLayout picks the text color,
 * background and marker from the drawables of the parent CalendarMonthView. UnSelect clears the
 * selection flag and redraws at once.
 */
using System;
using System.Linq;
using NorleVel.Core.UIAdapter;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace NorleVel.Core.MDroid
{
	public class CalendarDayCell : Button
	{
		/// <summary>
		/// Source of every background and marker drawable this cell shows.
		/// </summary>
		private CalendarMonthView monthView;

		public DateTime Date {get;set;}
		public bool IsActive {get;set;}
		public bool IsToday {get;set;}
		public bool IsSelected {get;set;}
		public bool IsMarked {get;set;}

		public Paint MarkerPaint {get;set;}

		public CalendarDayCell (Context ctx, CalendarMonthView parentMonthView, Paint markerPaint) : base (ctx)
		{
			monthView = parentMonthView;
			MarkerPaint = markerPaint;

			// Ensure the padding leaves room for the date text
			// Android calendar looks like:
			// 5px left of the text
			// 15px bottom, 15px right
			// 5px top
			this.SetPadding (System.Math.Min(this.PaddingLeft, 5), 5, System.Math.Min(15, this.PaddingRight), System.Math.Min(this.PaddingBottom, 15));
		}


		public void UnSelect() {
			IsSelected = false;
			RedrawLayout ();
		}


		/// <summary>
		/// Background and text color follow a fixed priority. An inactive cell, outside the shown
		/// month, wins over today, and today wins over a plain selection. A selected inactive cell
		/// therefore keeps the inactive text color.
		/// </summary>
		public void RedrawLayout()
		{
			Drawable background;

			Color textColor;
			var portrait = Width > Height;

			if (!IsActive) {
				textColor = new Color (147, 155, 165);
				if (IsSelected) {
					background = monthView.ImageInactiveSelectedCell;
				} else {
					background = monthView.ImageNormalCell;
				}
			} else if (IsToday) {
				textColor = Color.White;
				if (IsSelected) {
					background = monthView.ImageTodaySelectedCell;  
				} else {
					background = monthView.ImageTodayCell;
				}
			} else if (IsSelected) {
				textColor = Color.White;
				background = monthView.ImageNormalSelectedCell;
			} else {
				textColor = new Color (70, 87, 105);
				background = monthView.ImageNormalCell;
			}

			// The marker ignores IsToday and depends only on IsActive and IsSelected. Unmarked
			// cells get ImageMarkerNone rather than no drawable.
			Drawable marker = monthView.ImageMarkerNone;
			if (this.IsMarked) {
				if(this.IsActive) {
					if (this.IsSelected) {
						marker = monthView.ImageNormalSelectedMarker;
					} else {
						marker = monthView.ImageNormalMarker;
					}
				} else {
					if (this.IsSelected) {
						marker = monthView.ImageInactiveSelectedMarker;
					} else {
						marker = monthView.ImageInactiveMarker;
					}
				}

			}
			// When the cell is wider than it is tall, the marker sits to the right of the number;
			// otherwise it sits below it.
			if (portrait)
				this.SetCompoundDrawablesWithIntrinsicBounds (null, null, marker, null);
			else
				this.SetCompoundDrawablesWithIntrinsicBounds (null, null, null, marker);

			this.SetBackgroundDrawable (background);

			this.SetTextColor (textColor);
			this.Text = Date.Day.ToString ();
			// Text size is a third of the cell height in pixels, for example 40 px for a 120 px
			// cell, so it scales with the row height chosen by the month view.
			if (portrait)
				this.SetTextSize (ComplexUnitType.Px, Height / 3);
			else
				this.SetTextSize (ComplexUnitType.Px, Height / 3);
		}
	}
}
