using System;
using System.Linq;
using Android.Views;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Vertical ItemScroller. Item i sits at y = i * ChildHeight, and mainView.ScrollY is the
    /// scroll offset.
    /// </summary>
    public class VerticalItemScroller <T> : ItemScroller<T> {
        int? scrollYLimit;
        int nextScrollY;
        int? currentItemRequested;

        public VerticalItemScroller (View parentView, IItemScrollerDelegate<T> aDelegate) : base(parentView, aDelegate) {}

        /// <summary>
        /// Assumes all children share the first child's height. With no child views this would
        /// throw.
        /// </summary>
        int ChildHeight 
        {
            get { return childViews [0].MeasuredHeight; }
        }

        /// <summary>
        /// The yOffset argument sets where the stack starts, but the scroll state is reset to the
        /// top regardless.
        /// </summary>
        public void LayoutChildViews (int yOffset) {
            int y = yOffset;

            for (int i = 0; i < childViews.Count; i++) {
                var child = childViews [i];
                int childHeight = child.MeasuredHeight;
                child.Layout (0, y, child.MeasuredWidth, y + child.MeasuredHeight);
                y += childHeight;
            }

            nextScrollY = 0;
            // Clearing the cached limit makes it be recomputed from the current item count and
            // sizes.
            scrollYLimit = null;
        }

        protected override void StartFling (double velocityX, double velocityY) {
            // NOTE: You can experiment with a couple more options in the Fling method, if you need. For example:
            // after setting (startX, startY, velocityX, velocityY) you can pass minX, maxX, minY and maxY values to stop the scroll after a certain point.
            // As well as a 'overX' or 'overY' value, to set a threshold of how far a user can scroll beyond the min/max value until it snaps back.
            scroller.Fling (0, mainView.ScrollY, 0, -(int) velocityY, 0, 0, 0, GetScrollYLimit ());
        }

        protected override void ComputeManualScroll (double distanceX, double distanceY) {
            // Check restraints on y position
            int amountToScroll = (int) (distanceY + .5);
            int scrollYPosition = mainView.ScrollY + amountToScroll;
            int limit = GetScrollYLimit ();

            if (scrollYPosition < 0)
                amountToScroll -= scrollYPosition;
            else if (scrollYPosition > limit)
                amountToScroll -= scrollYPosition - limit;

            nextScrollY += amountToScroll;
        }

        protected override void UpdateCurrentScroll () {
            // When scrolling to an item automatically..
            if (currentItemRequested != null) {
                // A scroll requested before layout is applied once the height is known, with no
                // animation.
                nextScrollY = currentItemRequested.Value * ChildHeight;
                currentItemRequested = null;
            }

            // Layout Scroller to new Y value
            if (scroller.ComputeScrollOffset ()) {
                nextScrollY = scroller.CurrY;
                mainView.PostInvalidate ();
            }
            // The views are recycled only when the offset actually changed, and in the direction
            // of travel.
            if (mainView.ScrollY != nextScrollY) {
                int lastScrollY = mainView.ScrollY;
                mainView.ScrollTo (0, nextScrollY);
                LayoutViewsYPosition (lastScrollY);
            }
        }

        protected override void ComputeSnap (int limit) {
            int lastY = mainView.ScrollY;
            // Rounds to the nearest multiple of the item height. With limit 50 and ScrollY 130,
            // the target is 150 and the snap moves 20.
            int limitFactor = (int)Math.Round( (double)lastY / limit );
            nextScrollY = limitFactor * limit;

            if (nextScrollY == lastY)
                return;

            scroller.StartScroll (mainView.ScrollX, lastY, 0, nextScrollY - lastY, SnappingDuration);
            mainView.Invalidate ();
        }

        protected override void ComputeAutomaticScroll (int itemIndex, int duration) {
            // If child height is 0, delay repositioning until layout is complete
            if (ChildHeight == 0)
                currentItemRequested = itemIndex;
            else {
                var newY = itemIndex * ChildHeight;
                scroller.StartScroll (0, mainView.ScrollY, 0, newY - mainView.ScrollY, duration);
            }
        }

        protected override void ScrollByViewSize (int scrollFactor, int duration) {
            //not available on this implementation
        }

        protected override void OnItemsChanged () {
            LayoutChildViews (0);
        }

        /// <summary>
        /// The limit is cached and can be negative when the items are shorter than the view. It is
        /// cached even while ChildHeight is still 0.
        /// </summary>
        int GetScrollYLimit () {
            if (scrollYLimit == null) 
                scrollYLimit = (items.Count * ChildHeight) - mainView.MeasuredHeight;

            return scrollYLimit.Value;
        }

        void LayoutViewsYPosition (int lastScrollY) {

            // Moving to the Bottom, Last views move to the first position
            var movingToBottom = nextScrollY > lastScrollY;

            if (movingToBottom)
                MoveViewsToBottom ();
            else
                MoveViewsToTop ();
        }

        /// <summary>
        /// Views that have moved fully above the visible top are moved below the lowest view and
        /// given the item one view set further on.
        /// </summary>
        void MoveViewsToBottom () {
            var bottomPosition = childViews.Max (x => x.Bottom);

            foreach (var virtualItem in items) {
                var child = virtualItem.BoundView;
                if (child == null)
                    continue;

                if (child.Bottom < mainView.ScrollY && BindToVirtualItem (child, true)) {
                    child.Layout (0, bottomPosition, child.MeasuredWidth, bottomPosition + child.MeasuredHeight);
                    bottomPosition = child.Bottom;
                }
            }
        }

        void MoveViewsToTop () {
            var topPosition = childViews.Min (x => x.Top);

            // iterating backwards through last (bottom) view
            for (var i = items.Count - 1; i >= 0; i--) {
                var child = items[i].BoundView;
                if (child == null)
                    continue;

                // Only views fully below the visible area are moved above the topmost view.
                if (child.Top > (mainView.ScrollY + mainView.MeasuredHeight) && BindToVirtualItem (child, false)) {
                    child.Layout (0, topPosition - child.MeasuredHeight, child.MeasuredWidth, topPosition);
                    topPosition = child.Top;
                }
            }
        }
    }
}
