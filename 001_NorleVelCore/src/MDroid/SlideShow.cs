using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Widget;
using Java.Lang;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	/// <summary>
	/// Looping slideshow built from three side-by-side page containers (previous, visible, next).
	/// At rest the view is scrolled one width right, so the middle container shows.
	/// </summary>
	public class SlideShow : ViewGroup, ISlideShow
	{
		/// <summary>
		/// Indexes into pageContainers, which holds exactly three entries in layout order.
		/// </summary>
		const int Previous = 0;
		const int Visible = 1;
		const int Next = 2;

		Scroller scroller;
		GestureDetector gestureDetector;
		GestureListener gestureListener;
		List<LinearLayout> pageContainers;
		List<View> slides;

		ISlideProvider provider;
		int currentIndex = 0;

		public SlideShow (ISlideProvider provider, Context ctx) : base (ctx)
		{
			Init ();
			this.provider = provider;

			SlideAnimationDuration = 500;
		}

		public int SlideAnimationDuration { get; set; }

		void Init ()
		{
			gestureListener = new GestureListener (this);
			gestureDetector = new GestureDetector (this.Context, gestureListener);
			scroller = new Scroller (this.Context);
			pageContainers = new List<LinearLayout> ();
			AddPageContainers ();

			slides = new List<View> ();
		}

		void AddPageContainers ()
		{
			pageContainers = new List<LinearLayout> ();
			// Three containers, indexes 0 to 2, matching Previous, Visible and Next.
			for (int i = 0; i <= 2; i++) {
				pageContainers.Add (new LinearLayout (this.Context));
				AddView (pageContainers [i]);
			}
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);

			for (int i = 0; i < this.ChildCount; i++) {
				// Indexes pageContainers by child index, which assumes the three containers are
				// the only children.
				pageContainers [i].Measure (widthMeasureSpec, heightMeasureSpec);
			}
		}

		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			int xPosition = 0;
			for (int i = 0; i < ChildCount; i++) {
				View child = GetChildAt (i);
				if (child.Visibility != ViewStates.Gone) {
					int childWidth = child.MeasuredWidth;
					child.Layout(xPosition, 0, xPosition + childWidth, child.MeasuredHeight);
					xPosition += childWidth;
				}
			}

			// Rests on the middle container: scroll x equals one page width.
			this.ScrollTo (MeasuredWidth, 0);
		}
			
		public override bool OnTouchEvent (MotionEvent ev)
		{
			if (ev.Action == MotionEventActions.Up || ev.Action == MotionEventActions.Cancel) {
				gestureListener.ListenToScroll = true;
			}
			return gestureDetector.OnTouchEvent (ev);
		}

		public override void ComputeScroll ()
		{
			// When the fling finishes, SetCurrentPage reloads the target slide into the middle
			// container and snaps back to one width.
			if (scroller.ComputeScrollOffset ()) {
				this.ScrollTo (scroller.CurrX, scroller.CurrY);
				this.PostInvalidate ();
			}
			if (scroller.IsFinished) {
				SetCurrentPage (currentIndex);
			}
		}

		void SetCurrentPage (int pageIndex)
		{
			// The index is stored before the early return, so it always takes the new value.
			currentIndex = pageIndex;

			// With no slides there is nothing to show, so the containers are left empty.
			if (slides.Count == 0) {
				RemoveAllSlidesFromContainers ();
				return;
			}

			// Nothing to do if the visible slide hasn't changed.
			if (GetVisibleSlideIndex () == currentIndex) {
				return;
			}

			// Each container holds at most one slide; clearing them detaches the slide views so
			// they can be re-added elsewhere.
			RemoveAllSlidesFromContainers ();
			LoadSlide (Visible, currentIndex);
			this.ScrollTo (MeasuredWidth, 0);
		}

		int GetPreviousIndex (int pageIndex)
		{
			// Wraps around: with 5 slides, previous of 0 is 4 and next of 4 is 0.
			int previousIndex = pageIndex - 1;
			if (previousIndex < 0) {
				return slides.Count - 1;
			}
			return previousIndex;
		}

		int GetNextIndex (int pageIndex)
		{
			int nextIndex = pageIndex + 1;
			if (nextIndex > slides.Count - 1) {
				nextIndex = 0;
			}
			return nextIndex;
		}

		int GetVisibleSlideIndex ()
		{	
			if (pageContainers [Visible].ChildCount == 0) {
				return -1;
			}

			View slide = pageContainers [Visible].GetChildAt (0);
			return slides.IndexOf (slide);
		}

		void LoadSlide(int pagePosition, int slideIndex)
		{
			// Slides are created on first use through the provider and then cached in slides.
			if (slides [slideIndex] == null) {
				slides [slideIndex] = provider.GetSlideView (slideIndex);
			}
			pageContainers[pagePosition].AddView(slides[slideIndex]);
		}

		void RemoveAllSlidesFromContainers ()
		{
			foreach(LinearLayout container in pageContainers) {
				if (container.ChildCount > 0) {
					container.RemoveViewAt (0);
				}
			}
		}

		void UpdateNextPage()
		{
			int nextIndex = GetNextIndex (currentIndex);
			LoadSlide (Next, nextIndex);
		}

		void UpdatePreviousPage()
		{
			int prevIndex = GetPreviousIndex (currentIndex);
			LoadSlide (Previous, prevIndex);
		}
			
		bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{	
			// If there's only the visible slide then no need to scroll.
			if (slides.Count <= 1) {
				return true;
			}

			// We want to remain responsive and only allow scrolling if we're not scrolling"
			// from the previous frame. With no time left from the previous frame then we just
			// ignore this one and wait for the next.
			if (!scroller.IsFinished) {
				return true;
			}

			ProcessScroll (e1, e2);

			return true;
		}

		void ProcessScroll (MotionEvent e1, MotionEvent e2)
		{
			// Finger moving left (start x greater than current x) shows the next slide; equal x
			// does nothing except raise SlideChanged.
			if (e1.GetX () > e2.GetX()) {
				UpdateNextPage ();
				// Scrolls a full width from the middle page to the right-hand container;
				// ComputeScroll then recentres.
				scroller.StartScroll (ScrollX, 0, MeasuredWidth, 0, SlideAnimationDuration);
				currentIndex = GetNextIndex (currentIndex);
			} else if (e1.GetX () < e2.GetX ()) {
				UpdatePreviousPage ();
				scroller.StartScroll (ScrollX, 0, -MeasuredWidth, 0, SlideAnimationDuration);
				currentIndex = GetPreviousIndex (currentIndex);
			}

			if (SlideChanged != null) {
				SlideChanged (currentIndex);
			}
				
			Invalidate ();
		}

		// Event to allow the outside controller to respond to slide changes (to allow
		// the user to tap a slide to explore it full screen for example).
		public event Action<int> SlideChanged;

		// Public method. This allows the user to specify how many slides we expect
		// but doesn't upfront access to the views.
		public void LoadSlides(int count)
		{
			// Views start as null placeholders and are filled lazily by LoadSlide. A count of 0
			// leaves the containers empty.
			slides = new List<View> ();	
			for (int i = 0; i < count; i++) {
				slides.Add (null);
			}

			SetCurrentPage (0);
		}

		public int CurrentSlide 
		{
			get { return currentIndex; }

			set {
				if (value < 0 || value >= slides.Count) {
					throw new ArgumentException(string.Format("Invalid slide index ({0})", value));
				}
				SetCurrentPage (value);
			}
		}

		class GestureListener : GestureDetector.SimpleOnGestureListener
		{
			SlideShow parent;
			public GestureListener (SlideShow parent)
			{
				this.parent = parent;
				ListenToScroll = true;
			}

			/// <summary>
			/// Lets only the first OnScroll of a gesture through; OnTouchEvent re-arms it on Up or
			/// Cancel, so one drag moves at most one slide.
			/// </summary>
			public bool ListenToScroll { get; set; }

			public override bool OnDown (MotionEvent e)
			{
				// Returning true on down is required for the detector to deliver later scroll
				// events.
				return true;
			}

			public override bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
			{
				if (ListenToScroll) {
					parent.OnScroll (e1, e2, distanceX, distanceY);
					ListenToScroll = false;
				}

				return true;
			}
		}
	}
}
