/*
 * Drives touch handling and animation for scrollers that show a long item list through a small
 * fixed set of reusable views, with axis subclasses supplying the geometry. OnTouch feeds a
 * GestureDetector whose listener calls back into OnFling and OnScroll; those start the Scroller or
 * hand drag distances to the subclass. The host's UpdateScroll calls let the subclass apply the
 * position, then clear action flags as animations finish and notify the delegate. Each item is
 * wrapped in a VirtualItem holding its index and the view bound to it, and the delegate fills a
 * view whenever a binding changes. UpdateScroll does nothing until SetItems has supplied items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using NorleVel.Core.Mobile;


namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Host callbacks: OnScrollEnded after a fling, automatic scroll, drag or interrupted animation
    /// ends; UpdateView whenever a view is bound to an item.
    /// </summary>
    public interface IItemScrollerDelegate<T> {
        void OnScrollEnded ();
        void UpdateView (View view, T item);
    }

    public abstract class ItemScroller <T> : Java.Lang.Object, View.IOnTouchListener {
        protected View mainView;
        protected Scroller scroller;
        GestureDetector gestureDetector;

        IItemScrollerDelegate<T> _delegate;

        // Flags for each action
        bool isFlinging;
        bool isSnapping;
        /// <summary>
        /// True from the first drag event until the finger lifts or the gesture is cancelled;
        /// OnTouch then ends the drag.
        /// </summary>
        bool isManualScrolling;
        /// <summary>
        /// Set by ScrollToItem and cleared by UpdateScroll once the Scroller finishes, which also
        /// reports OnScrollEnded.
        /// </summary>
        bool isAutomaticScrolling;

        // To track manual scroll movement
        float? lastRawX;
        /// <summary>
        /// Raw coordinates of the previous drag event; null at the start of a drag, so the first
        /// OnScroll only records a position.
        /// </summary>
        float? lastRawY;

        // Store first affected view on touch down.  If gesture is
        // a fling, tap, long press, etc, then it can be set to clickable
        // (This is so it doesn't get clicked when touch down movement 
        // is clearly a scroll event)
        View downTouchView;

        public ItemScroller (View parentView, IItemScrollerDelegate<T> aDelegate)
        {
            _delegate = aDelegate;
            mainView = parentView;
            scroller = new Scroller (parentView.Context);
            gestureDetector = new GestureDetector (parentView.Context, new GestureListener (this));
            // Snap animations default to 250 ms.
            SnappingDuration = 250;
        }

        public int SnappingDuration { get; set; }
        /// <summary>
        /// Each VirtualItem's Index equals its position here; BindToVirtualItem relies on that to
        /// reach other items.
        /// </summary>
        protected List<VirtualItem> items = new List<VirtualItem>();
        /// <summary>
        /// The host's reusable views; their count is the distance a recycled view jumps in the item
        /// list.
        /// </summary>
        protected List<View> childViews = new List<View>();

        /// <summary>
        /// Wraps every item and binds the first childViews.Count items to views in order, filling
        /// each through the delegate. E.g. 10 items and 8 views leave items 8 and 9 unbound until
        /// scrolling recycles a view onto them.
        /// </summary>
        public void SetItems (List<T> newItems, List<View> childViews) {
            this.childViews = childViews;

            items = new List<VirtualItem>();

            for (int i = 0; i < newItems.Count; i++) {
                var newVirtualItem = new VirtualItem(newItems[i], i);
                items.Add(newVirtualItem);
                
                // If there are more items than will fit in childViews, stop here
                if(i >= childViews.Count)
                    continue;
                    
                newVirtualItem.BoundView = childViews[i];
                _delegate.UpdateView(newVirtualItem.BoundView, newVirtualItem.WrappedItem);
            }
            
            OnItemsChanged();
        }

        public void UpdateItems ()
        {
            foreach (var item in items)
            {
                // Unbound items are filled later, when a view is recycled onto them.
                if (item.BoundView != null)
                    _delegate.UpdateView (item.BoundView, item.WrappedItem);
            }
        }

        public T GetItemByView(View view)
        {
            // Matches by view reference; an unbound view yields default(T), e.g. null for
            // reference types.
            var itemOnView = items.FirstOrDefault (x => x.BoundView == view);

            if (itemOnView == null)
                return default(T);

            return itemOnView.WrappedItem;
        }

        public void UpdateScroll ()
        {
            if (items.Count == 0)
                return;

            // Runs the subclass position update first, then clears at most one finished flag per
            // call, checked in the order snapping, flinging, automatic.
            UpdateCurrentScroll ();

            // Taking the effective value of the scroller boolean and branching off onto different methods.
            // Possible values: Scroller.ComputeScrollOffset, Scroller.IsFinished
            if (scroller.IsFinished && isSnapping) {
                isSnapping = false;
                return;
            } 
            else if (scroller.IsFinished && isFlinging) {
                isFlinging = false;
                _delegate.OnScrollEnded ();
                return;
            } 
            else if (scroller.IsFinished && isAutomaticScrolling) {
                isAutomaticScrolling = false;
                _delegate.OnScrollEnded ();
                return;
            }
        }

        protected abstract void StartFling (double velocityX, double velocityY);
        protected abstract void ComputeManualScroll (double distanceX, double distanceY);
        protected abstract void ComputeSnap (int limit);
        protected abstract void UpdateCurrentScroll ();
        protected abstract void ComputeAutomaticScroll (int itemIndex, int duration);
        protected abstract void ScrollByViewSize (int scrollFactor, int duration);
        protected abstract void OnItemsChanged ();

        public void SnapOnLimit (int limit) {
            // Skips a zero step, e.g. before children are measured, so ComputeSnap never divides
            // by it.
            if (limit == 0)
                return;

            ComputeSnap (limit);
        }

        public void ScrollToItem (int itemIndex, bool animated) {
            // Clamps into 0..Count-1, e.g. 12 with 10 items becomes 9; an empty list gives -1.
            if (itemIndex >= items.Count)
                itemIndex = items.Count -1;
            else if(itemIndex < 0) 
                itemIndex = 0;

            isAutomaticScrolling = true;

            // Animated scrolls take 500 ms; otherwise the duration is 0.
            var duration = animated ? 500 : 0;
            ComputeAutomaticScroll (itemIndex, duration);
        }

        public void ScrollByPage (int pageOffset)
        {
            ScrollByViewSize (pageOffset, 250);
            // Redraw request after starting the page scroll.
            mainView.Invalidate ();
        }

        /// <summary>
        /// Moves a view from its item to the one childViews.Count ahead or behind, e.g. with 8
        /// views a view on item 3 moving forward rebinds to item 11. Returns false, binding
        /// unchanged, when that index is outside the list.
        /// </summary>
        protected bool BindToVirtualItem (View aView, bool bindForward) {
            var itemOnView = items.FirstOrDefault (x => x.BoundView == aView);
            var offset = bindForward ? childViews.Count : -childViews.Count;

            var newIndex = itemOnView.Index + offset;

            if (newIndex < 0 || newIndex >= items.Count)
                return false;
            
            var newItem = items [newIndex];
            // Unbinding the old item first leaves one item per view for lookups by view.
            itemOnView.BoundView = null;
            newItem.BoundView = aView;
            _delegate.UpdateView (newItem.BoundView, newItem.WrappedItem);

            return true;
        }

        // These actions are also triggered by our GestureListener class
        bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) {
            // Stopping any running animation makes the fling start from the current position.
            scroller.AbortAnimation ();
            StartFling (velocityX, velocityY);
            isFlinging = true;
            mainView.Invalidate ();
            return true;
        }

        bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) {
            // Drags during an animation are consumed but move nothing.
            if (!scroller.IsFinished)
                return true;

            if (lastRawX != null)
                ComputeManualScroll (lastRawX.Value - e2.RawX, lastRawY.Value - e2.RawY);

            lastRawX = e2.RawX;
            lastRawY = e2.RawY;

            isManualScrolling = true;
            mainView.Invalidate ();
            return true;
        }
        
        /// <summary>
        /// Each touch-down makes the touched view non-clickable so a drag starting on it is no
        /// click; OnSingleTapUp restores it for real taps. Up or Cancel ends a drag here, as the
        /// detector's listener gets no end-of-drag call.
        /// </summary>
        public bool OnTouch (View view, MotionEvent e) {
            if (e.Action == MotionEventActions.Down) {
                downTouchView = view;
                downTouchView.Clickable = false;
            }

            if (isManualScrolling){
                if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
                    FinishManualScrolling ();
            }

            return gestureDetector.OnTouchEvent (e);
        }

        void FinishManualScrolling ()
        {
            // Cleared so the next drag starts with no previous position.
            lastRawX = null;
            lastRawY = null;
            isManualScrolling = false;

            _delegate.OnScrollEnded ();
        }

        void ResetAllActionFlags ()
        {
            // Used when a press halts a running animation.
            isFlinging = false;
            isSnapping = false;
            isManualScrolling = false;
            isAutomaticScrolling = false;
        } 

        class GestureListener : GestureDetector.SimpleOnGestureListener {
            ItemScroller<T> parent;
            bool ignoreSingleTapUp;

            public GestureListener (ItemScroller<T> parent) {
                this.parent = parent;
            }

            /// <summary>
            /// A touch that lands during an animation only stops it, so its tap is ignored;
            /// returning true keeps the detector delivering the rest of the gesture.
            /// </summary>
            public override bool OnDown (MotionEvent e) {
                if (!parent.scroller.IsFinished) 
                    ignoreSingleTapUp = true;    // prevent OnSingleTapUp to be triggered 
                else
                    ignoreSingleTapUp = false;
                return true;
            }

            public override void OnShowPress (MotionEvent e) 
            {
                // A press held while animating halts the motion, reports the end and clears all
                // flags.
                if (!parent.scroller.IsFinished) {
                    parent._delegate.OnScrollEnded ();
                    parent.scroller.AbortAnimation ();
                    parent.ResetAllActionFlags ();
                }
            }

            public override bool OnSingleTapUp(MotionEvent e) {
                // Turns a tap into a click on the view captured at touch-down with pressed
                // feedback, then schedules ResetPressedState through DelayedTask with delay 50.
                if (parent.downTouchView != null && !ignoreSingleTapUp) {
                    parent.downTouchView.Clickable = true;
                    parent.downTouchView.Pressed = true;
                    parent.downTouchView.Invalidate ();

                    // This properly highlights the press feedback for buttons
                    parent.downTouchView.PerformClick ();

                    new DelayedTask (DroidMainThread.SharedInstance, ResetPressedState).Invoke (null, 50);
                }
                return true;
            }

            void ResetPressedState (object state) 
            {
                if (parent.downTouchView != null) {
                    parent.downTouchView.Pressed = false;
                    parent.downTouchView.Invalidate ();
                }
            }

            public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) {
                return parent.OnFling (e1, e2, velocityX, velocityY);
            }

            public override bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) {
                return parent.OnScroll (e1, e2, distanceX, distanceY);
            }
        }

        /// <summary>
        /// Pairs an item with its fixed position and the reusable view showing it, or null.
        /// </summary>
        protected class VirtualItem 
        {
            internal VirtualItem (T wrappedItem, int index)
            {
                WrappedItem = wrappedItem;
                Index = index;
            }

            internal T WrappedItem { get; private set; }
            internal int Index { get; private set; }
            internal View BoundView { get; set; }
        }
    }
}
