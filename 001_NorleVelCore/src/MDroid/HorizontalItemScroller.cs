/*
 * Scrolls a horizontal row of reusable child views across a longer item list, recycling views that
 * leave the visible area onto items further along. Gestures from the base class reach StartFling
 * or ComputeManualScroll, which either start the shared Scroller or add to the target in
 * nextScrollX. Each UpdateScroll call from the base class then runs UpdateCurrentScroll, which
 * takes the Scroller's position, applies ScrollTo and rebinds views that passed one edge. The
 * scroll limit is cached and cleared by LayoutChildViews, so that must run after measurement and
 * after items change.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
    public class HorizontalItemScroller <T> : ItemScroller<T> {
        /// <summary>
        /// Cached maximum ScrollX; null means GetScrollXLimit recomputes it.
        /// </summary>
        int? scrollXLimit;
        /// <summary>
        /// Target ScrollX for UpdateCurrentScroll: drags add to it, snaps and item requests
        /// overwrite it, and a running Scroller replaces it with CurrX.
        /// </summary>
        int nextScrollX;
        /// <summary>
        /// Item index waiting for a nonzero child width; UpdateCurrentScroll consumes it once.
        /// </summary>
        int? currentItemRequested;

        public HorizontalItemScroller (View parentView, IItemScrollerDelegate<T> aDelegate) : base(parentView, aDelegate) {}

        /// <summary>
        /// The first child's width stands for every item's width when indexes become offsets; it is
        /// 0 before measurement and needs at least one child view.
        /// </summary>
        int ChildWidth 
        {
            get { return childViews [0].MeasuredWidth; }
        }

        /// <summary>
        /// Places children side by side from x = 0 at their measured sizes, e.g. widths of 100 land
        /// at 0, 100, 200. It also resets the target and drops the cached limit, which depend on
        /// those widths.
        /// </summary>
        public void LayoutChildViews (int xOffset) {
            int x = 0;

            for (int i = 0; i < childViews.Count; i++) {
                var child = childViews [i];
                int childWidth = child.MeasuredWidth;
                child.Layout (x, 0, x + childWidth, child.MeasuredHeight);
                x += childWidth;
            }

            nextScrollX = 0;
            scrollXLimit = null;
        }

        protected override void StartFling (double velocityX, double velocityY) {
            // If velocity is too high, leave it mathematically intact and the list keeps spinning 
            // BUT WE WANT TO USE IT AS A STRAIGHT UP SCROLLER NOT A FLYWHEEL (vertical can be flywheel)
            if (velocityX < 0)
                velocityX = Math.Max (-1200.Dip(), velocityX);
            else
                velocityX = Math.Min (1200.Dip(), velocityX);

            // Velocity is negated because a rightward swipe must lower ScrollX; X is bounded to
            // 0..limit and Y stays 0.
            scroller.Fling (mainView.ScrollX, 0, -(int)velocityX, 0, 0, GetScrollXLimit (), 0, 0);
        }

        protected override void ComputeManualScroll (double distanceX, double distanceY) {
            
            // Check restraints on x position
            int amountToScroll = (int) (distanceX + .5);
            int scrollXPosition = mainView.ScrollX + amountToScroll;
            int limit = GetScrollXLimit ();
            
            // Trims the step so the projected position stays in 0..limit: at ScrollX 20, a step of
            // -50 projects to -30 and becomes -20, landing on 0.
            if (scrollXPosition < 0)
                amountToScroll -= scrollXPosition;
            else if (scrollXPosition > limit)
                amountToScroll -= scrollXPosition - limit;
            
            // Only accumulates; the view moves on the next UpdateCurrentScroll.
            nextScrollX += amountToScroll;
        }

        protected override void UpdateCurrentScroll () {
            // When scrolling to an item automatically..
            if (currentItemRequested != null) 
            {
                // A deferred ScrollToItem becomes an absolute target, e.g. index 3 at width 120
                // gives 360.
                nextScrollX = currentItemRequested.Value * ChildWidth;
                currentItemRequested = null;
            }

            // Layout Scroller to new X value
            if (scroller.ComputeScrollOffset ()) {
                // A running animation overrides any drag target, and the posted redraw keeps the
                // updates coming.
                nextScrollX = scroller.CurrX;
                mainView.PostInvalidate ();
            }
            if (mainView.ScrollX != nextScrollX) {
                int lastScrollX = mainView.ScrollX;
                mainView.ScrollTo (nextScrollX, 0);
                // The previous ScrollX tells the recycling step which way the row moved.
                LayoutViewsXPosition (lastScrollX);
            }
        }

        protected override void ComputeSnap (int limit) {
            int lastX = mainView.ScrollX;
            // Rounds ScrollX to the nearest multiple of limit, e.g. limit 100 and ScrollX 260 give
            // 300; Math.Round sends halves to even, so 250 gives 200.
            int limitFactor = (int)Math.Round( (double)lastX / limit );
            nextScrollX = limitFactor * limit;

            if (nextScrollX == lastX)
                return;

            scroller.StartScroll (lastX, 0, nextScrollX - lastX, 0, SnappingDuration);
            mainView.Invalidate ();
        }

        protected override void ComputeAutomaticScroll (int itemIndex, int duration) {
            // If child width is 0, delay repositioning until layout is complete
            if (ChildWidth == 0)
                currentItemRequested = itemIndex;
            else {
                var newX = itemIndex * ChildWidth;
                scroller.StartScroll (mainView.ScrollX, 0, newX - mainView.ScrollX, 0, duration);
            }
        }

        protected override void ScrollByViewSize (int scrollFactor, int duration) {
            // Take new scroll number and add it to the measured width of the parent/mainview
            // Check restraints again. We are basically simulating the manual swipe
            int amountToScroll = scrollFactor * mainView.MeasuredWidth;
            var scrollXPosition = mainView.ScrollX + amountToScroll;
            
            int limit = GetScrollXLimit ();
            if (scrollXPosition > limit)
                amountToScroll -= scrollXPosition - limit;
            else if (scrollXPosition < 0)
                amountToScroll += -scrollXPosition;
            
            scroller.StartScroll (mainView.ScrollX, 0, amountToScroll, 0, duration);
        }
        
        protected override void OnItemsChanged () {
            LayoutChildViews(0);
        }

        int GetScrollXLimit () {
            if (scrollXLimit == null) 
                scrollXLimit = (items.Count * ChildWidth ) - mainView.MeasuredWidth;

            return scrollXLimit.Value;
        }

        void LayoutViewsXPosition (int lastScrollX) {

            // Moving to the right, Last views move to the first position
            var movingToRight = nextScrollX > lastScrollX;

            if (movingToRight)
                MoveViewsToRight ();
            else
                MoveViewsToLeft ();
        }

        /// <summary>
        /// From the rightmost child edge, moves each bound view whose right edge is left of ScrollX
        /// to the end of the row, rebinding it childViews.Count items later; views with no item
        /// that far on stay put.
        /// </summary>
        void MoveViewsToRight () {
            var rightPosition = childViews.Max (x => x.Right);

            foreach (var virtualItem in items) {
                var child = virtualItem.BoundView;
                if (child == null)
                    continue;

                if (child.Right < mainView.ScrollX && BindToVirtualItem (child, true)) {
                    child.Layout (rightPosition, 0, rightPosition + child.MeasuredWidth, child.MeasuredHeight);
                    // Advances so the next moved view lands after this one.
                    rightPosition = child.Right;
                }
            }
        }

        /// <summary>
        /// Mirror of MoveViewsToRight: walking items from the end, views left of nothing but past
        /// the visible right edge go before the leftmost child, bound childViews.Count items
        /// earlier.
        /// </summary>
        void MoveViewsToLeft () {
            var leftPosition = childViews.Min (x => x.Left);

            // iterating backwards through last (right) view
            for (var i = items.Count - 1; i >= 0; i--) {
                var child = items[i].BoundView;
                if (child == null)
                    continue;

                if (child.Left > (mainView.ScrollX + mainView.MeasuredWidth) && BindToVirtualItem (child, false)) {
                    child.Layout (leftPosition - child.MeasuredWidth, 0, leftPosition, child.MeasuredHeight);
                    leftPosition = child.Left;
                }
            }
        }
    }
}
