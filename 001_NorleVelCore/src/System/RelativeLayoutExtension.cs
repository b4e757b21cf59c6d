/*
 * Extension methods that place a view inside a RelativeLayout. Each builds
 * RelativeLayout.LayoutParams from one or two layout rules, sets margins run through Dip, and adds
 * the view to the layout if it has no parent. A rule either refers to another view, which then
 * needs an id, or to the parent layout. A shared counter gives ids to views that lack one, so
 * callers can anchor views to each other without assigning ids themselves.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;

namespace System
{
	public static class RelativeLayoutExtension
	{
		/// <summary>
		/// Next id to hand out. It rises by one for each view given an id and is shared by every
		/// layout that uses these methods, so ids stay distinct across calls.
		/// </summary>
		private static int automaticId = 1000000;
		/// <summary>
		/// Rules that anchor to the parent rather than to a sibling, so CreateParams adds them
		/// without a view id. CenterHorizontal and CenterVertical are among them, so CenterUnder
		/// centres across the whole layout, not across otherView.
		/// </summary>
		private static List<LayoutRules> parentRules = new List<LayoutRules> { LayoutRules.AlignParentBottom,
			LayoutRules.AlignParentLeft,
			LayoutRules.AlignParentRight,
			LayoutRules.AlignParentTop,
			LayoutRules.CenterHorizontal,
			LayoutRules.CenterInParent,
			LayoutRules.CenterVertical };

		public static void AlignRight (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			RelativeLayout.LayoutParams p = CreateParams (aView, otherView, LayoutRules.RightOf, LayoutRules.AlignTop);
			p.LeftMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void AlignRight (this RelativeLayout layout, View aView, View otherView, int topMargin, int leftMargin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.RightOf, LayoutRules.AlignTop);
			p.TopMargin = topMargin;
			p.LeftMargin = leftMargin;
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void AlignRightBottom (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.RightOf, LayoutRules.AlignBottom);
			p.LeftMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void AlignRightBottom (this RelativeLayout layout, View aView, View otherView, int rightMargin, int bottomMargin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.RightOf, LayoutRules.Below);
			p.LeftMargin = rightMargin.Dip ();
			p.TopMargin = bottomMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void MoveOverFromTopRight (this RelativeLayout layout, View aView, View otherView, int topMargin, int rightMargin)
		{
			// AlignTop and AlignRight both anchor to otherView, so aView overlaps it from its
			// top-right corner, pushed inward by the margins.
			var p = CreateParams (aView, otherView, LayoutRules.AlignTop, LayoutRules.AlignRight);
			p.TopMargin = topMargin.Dip ();
			p.RightMargin = rightMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void AlignLeft (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.LeftOf, LayoutRules.AlignTop);
			p.RightMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void AlignUnder (this RelativeLayout layout, View aView, View otherView, int margin = 0)
		{
			// Below plus AlignLeft puts aView under otherView, starting at otherView's left edge.
			// The margin defaults to 0.
			var p = CreateParams (aView, otherView, LayoutRules.Below, LayoutRules.AlignLeft);
			p.TopMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void AlignOver (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			// Above plus AlignLeft puts aView over otherView, starting at otherView's left edge.
			var p = CreateParams (aView, otherView, LayoutRules.Above, LayoutRules.AlignLeft);
			p.BottomMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void AlignRightUnder (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			// Below plus AlignRight puts aView under otherView, lined up with its right edge.
			var p = CreateParams (aView, otherView, LayoutRules.Below, LayoutRules.AlignRight);
			p.TopMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterUnder (this RelativeLayout layout, View aView, View otherView, int margin = 0)
		{
			// CenterHorizontal is a parent rule, so aView sits below otherView but is centred
			// horizontally in the layout.
			var p = CreateParams (aView, otherView, LayoutRules.Below, LayoutRules.CenterHorizontal);
			p.TopMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterOver (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.Above, LayoutRules.CenterHorizontal);
			p.BottomMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterOnTop (this RelativeLayout layout, View aView, int margin = 0)
		{
			// Both rules are parent rules, so this goes through the public CreateParams and needs
			// no anchor view.
			var p = CreateParams (aView, LayoutRules.AlignParentTop, LayoutRules.CenterHorizontal);
			p.TopMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterOnBottom (this RelativeLayout layout, View aView, int margin = 0)
		{
			var p = CreateParams (aView, LayoutRules.AlignParentBottom, LayoutRules.CenterHorizontal);
			p.BottomMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterOnLeft (this RelativeLayout layout, View aView, int margin = 0)
		{
			var p = CreateParams (aView, LayoutRules.AlignParentLeft, LayoutRules.CenterVertical);
			p.LeftMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterOnRight (this RelativeLayout layout, View aView, int margin)
		{
			var p = CreateParams (aView, LayoutRules.AlignParentRight, LayoutRules.CenterVertical);
			p.RightMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterRightOf (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.RightOf, LayoutRules.CenterVertical);
			p.LeftMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterLeftOf (this RelativeLayout layout, View aView, View otherView, int margin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.LeftOf, LayoutRules.CenterVertical);
			p.RightMargin = margin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void CenterOnYAxis (this RelativeLayout layout, View aView)
		{
			// Only CenterVertical is set, so horizontally the view stays at the layout's default
			// position, the left edge.
			aView.LayoutParameters = CreateParams (aView, LayoutRules.CenterVertical);
			AddIfNoParent (layout, aView);
		}

		public static void Center (this RelativeLayout layout, View aView)
		{
			aView.LayoutParameters = CreateParams (aView, LayoutRules.CenterHorizontal, LayoutRules.CenterVertical);
			AddIfNoParent (layout, aView);
		}

		public static void MoveToTopLeft (this RelativeLayout layout, View aView, int topMargin = 0, int leftMargin = 0)
		{
			// With both margins left at their defaults, the view is pinned at the layout's
			// top-left corner. SliderPicker uses this to stack its two views.
			var p = CreateParams (aView, LayoutRules.AlignParentTop, LayoutRules.AlignParentLeft);
			p.LeftMargin = leftMargin.Dip ();
			p.TopMargin = topMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void MoveToTopRight (this RelativeLayout layout, View aView, int topMargin, int rightMargin)
		{
			var p = CreateParams (aView, LayoutRules.AlignParentTop, LayoutRules.AlignParentRight);
			p.RightMargin = rightMargin.Dip ();
			p.TopMargin = topMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void MoveToBottomLeft (this RelativeLayout layout, View aView, int bottomMargin, int leftMargin)
		{
			var p = CreateParams (aView, LayoutRules.AlignParentBottom, LayoutRules.AlignParentLeft);
			p.LeftMargin = leftMargin.Dip ();
			p.BottomMargin = bottomMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void MoveToBottomRight (this RelativeLayout layout, View aView, int bottomMargin, int rightMargin)
		{
			var p = CreateParams (aView, LayoutRules.AlignParentBottom, LayoutRules.AlignParentRight);
			p.RightMargin = rightMargin.Dip ();
			p.BottomMargin = bottomMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void MoveUnder (this RelativeLayout layout, View aView, View otherView, int topMargin = 0, int leftMargin = 0)
		{
			// Only a Below rule is set, so aView sits under otherView but horizontally at the
			// layout's left edge plus leftMargin.
			var p = CreateParams (aView, otherView, LayoutRules.Below);
			p.LeftMargin = leftMargin.Dip ();
			p.TopMargin = topMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void MoveLeftOf (this RelativeLayout layout, View aView, View otherView, int topMargin, int rightMargin)
		{
			var p = CreateParams (aView, otherView, LayoutRules.LeftOf);
			p.RightMargin = rightMargin.Dip ();
			p.TopMargin = topMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		public static void MoveRightUnder (this RelativeLayout layout, View aView, View otherView, int topMargin, int rightMargin)
		{
			// AlignParentRight is in parentRules, so it pins aView to the layout's right edge,
			// while Below still refers to otherView.
			var p = CreateParams (aView, otherView, LayoutRules.Below, LayoutRules.AlignParentRight);
			p.RightMargin = rightMargin.Dip ();
			p.TopMargin = topMargin.Dip ();
			aView.LayoutParameters = p;
			AddIfNoParent (layout, aView);
		}

		/// <summary>
		/// Public variant for rules that need no anchor view. It starts from the view's current
		/// layout parameters, so a width or height set earlier, such as MatchParent, is kept.
		/// Without them it falls back to WrapContent in both directions. A null rules array adds no
		/// rules.
		/// </summary>
		public static RelativeLayout.LayoutParams CreateParams (View aView, params LayoutRules[] rules)
		{
			RelativeLayout.LayoutParams p;

			if (aView.LayoutParameters != null) {
				p = new RelativeLayout.LayoutParams (aView.LayoutParameters);
			} else {
				p = new RelativeLayout.LayoutParams (RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
			}

			if (rules != null) {
				foreach (var rule in rules) {
					p.AddRule (rule);
				}
			}

			return p;
		}

		static RelativeLayout.LayoutParams CreateParams (View aView, View otherView, params LayoutRules[] rules)
		{
			RelativeLayout.LayoutParams p;

			if (aView.LayoutParameters != null) {
				p = new RelativeLayout.LayoutParams (aView.LayoutParameters);
			} else {
				p = new RelativeLayout.LayoutParams (RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
			}

			// An id of zero or below counts as unset, so otherView gets the next automatic id. The
			// rules below store that id, so it must stay unchanged for them to keep resolving.
			if (otherView.Id <= 0) {
				otherView.Id = automaticId;
				automaticId++;
			}
			foreach (var rule in rules) {
				// Parent rules take no anchor, and every other rule is tied to otherView's id. For
				// example, RightOf becomes right of view 1000000 when otherView received the first
				// automatic id.
				if (parentRules.Contains (rule)) {
					p.AddRule (rule);
				} else {
					p.AddRule (rule, otherView.Id);
				}
			}

			return p;
		}
			
		/// <summary>
		/// Also gives aView an id if it has none, so later calls can use it as an anchor. A view
		/// already in this layout is not added again, so calling again repositions it with the new
		/// parameters. A view in another layout throws ArgumentException.
		/// </summary>
		static void AddIfNoParent (RelativeLayout layout, View aView)
		{
			if (aView.Id <= 0) {
				aView.Id = automaticId;
				automaticId++;
			}
			if (aView.Parent == null) {
				layout.AddView (aView);
			} else if (aView.Parent != layout) {
				throw new ArgumentException ("The view is already associated to another layout.");
			}
		}
	}
}
