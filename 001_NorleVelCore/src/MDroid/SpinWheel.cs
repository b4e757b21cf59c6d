/*
 * Presents a vertical picker of text entries whose selection is the entry at the center row. The
 * wheel holds eight reusable TextViews and pads the caller's list with two blank entries at each
 * end before handing it to a VerticalItemScroller. That scroller gets the wheel's touches, moves
 * ScrollY whenever ComputeScroll runs, and calls back UpdateView to fill views and OnScrollEnded
 * to settle. Settling snaps to a row boundary, turns ScrollY into an index, replaces a disabled
 * entry with the nearest enabled one and raises ItemSelected on change. Drawing adds a center
 * highlight and top and bottom gradient shadows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Entries start Enabled; a Disabled entry at the center is replaced when the wheel settles,
    /// and UpdateView colors entries by state.
    /// </summary>
    public class SpinWheelItem 
    {
        public SpinWheelItem () 
        {
            State = StateEnum.Enabled;
        }

        public string Text { get; set; }
        public object DataValue { get; set; }
        public StateEnum State { get; set; }

        public enum StateEnum {
            Enabled = 1,
            Disabled = 2,
            Highlighted = 3
        }
    }

    public class SpinWheel : ViewGroup, IItemScrollerDelegate<SpinWheelItem> {
        public const int DefaultHeight = 175;
        /// <summary>
        /// Number of reusable TextViews, which is also the scroller's recycling stride.
        /// </summary>
        const int MaxViewCount = 8;
        
        VerticalItemScroller<SpinWheelItem> itemScroller;
        Drawable centerDrawable;
        Drawable topShadow;
        Drawable bottomShadow;
        List<View> childViews = new List<View>();
        List<SpinWheelItem> items = new List<SpinWheelItem>();

        /// <summary>
        /// One blank entry instance pads both ends.
        /// </summary>
        SpinWheelItem emptyItem = new SpinWheelItem() { Text = string.Empty };

        public SpinWheel (Android.Content.Context ctx, int backgroundId, int selectorId) : base (ctx) 
        {
            SetBackgroundResource (backgroundId);
            centerDrawable = Context.Resources.GetDrawable (selectorId);
            // Views exist before the scroller, which is given this wheel as both host and delegate
            // and becomes its touch listener.
            childViews = CreateReusableViews ();
            itemScroller = new VerticalItemScroller<SpinWheelItem> (this, this);
            SetOnTouchListener (itemScroller);
            CreateShadowComponents ();
            LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, DefaultHeight.Dip ());
        }

        // params: (currentItemIndex, currentItem)
        public event Action<int, SpinWheelItem> ItemSelected;

        public List<SpinWheelItem> Items {
            get { return items; }
        }

        public void SetItems (List<SpinWheelItem> newItems)
        {
            // The caller's list serves selection lookups, while the scroller gets a copy with two
            // blanks at each end so the first and last entries can reach the center row, e.g. 5
            // items render as 9 rows.
            items = newItems;

            var renderedItems = items.ToList ();
            renderedItems.InsertRange (0, new List<SpinWheelItem>{ emptyItem , emptyItem });
            renderedItems.InsertRange (renderedItems.Count, new List<SpinWheelItem>{ emptyItem , emptyItem });
            itemScroller.SetItems (renderedItems, childViews);
        }

        public void UpdateItems ()
        {
            itemScroller.UpdateItems ();

            // A current entry that became Disabled triggers a settle, which moves to the nearest
            // enabled entry.
            if (CurrentItem != null && CurrentItem.State == SpinWheelItem.StateEnum.Disabled)
                UpdateCurrentItem ();
        }

        // FEATURE: Highlighted item is always the item behind the center rectangle
        public int CurrentItemIndex { get; private set; }
        public SpinWheelItem CurrentItem { 
            get {
                // Null when the index is past the end, e.g. after SetItems with a shorter or empty
                // list.
                if (CurrentItemIndex >= items.Count)
                    return null;

                return items [CurrentItemIndex];
            }
        }

        public void RightAlign ()
        {
            // The cast holds since CreateReusableViews makes only TextViews.
            foreach (TextView view in childViews) {
                view.Gravity = GravityFlags.Right;
                view.SetPadding (0,0,10.Dip (), 0);
            }
        }

        public void ChangeCurrentItemIndex (int index ) {
            // The two leading blanks make scroller index n put items[n] at the center;
            // ItemSelected follows when the scroll ends and UpdateCurrentItem runs.
            itemScroller.ScrollToItem (index, false);
        }

        List<View> CreateReusableViews () {
            var views = new List<View> ();
            for (int i = 0; i < MaxViewCount; i++) {
                var textView = new TextView (Context);
                textView.SetTextColor (Color.Black);
                textView.SetTextSize (ComplexUnitType.Dip, 24);
                textView.Gravity = GravityFlags.Center;
                views.Add (textView);
                AddView (textView);
            }
            return views;
        }

        void CreateShadowComponents () {
            // Both shadows share one color array and differ only in direction, so each starts with
            // the first color at its outer edge.
            var colors = new int[3] {
                Convert.ToInt32 ("FF111111", 16),
                Convert.ToInt32 ("00AAAAAA", 16),
                Convert.ToInt32 ("00AAAAAA", 16)
            };
            topShadow = new GradientDrawable (GradientDrawable.Orientation.TopBottom, colors);
            bottomShadow = new GradientDrawable (GradientDrawable.Orientation.BottomTop, colors);
        }

        void UpdateCurrentItem () {
            if (items.Count == 0)
                return;

            var itemHeight = childViews [0].MeasuredHeight;

            // This is to ensure that item will stop on the center area
            // (and not exactly between two items, due to round offs)
            itemScroller.SnapOnLimit (itemHeight);

            // Keeps the division defined before children are measured.
            if (itemHeight == 0) itemHeight = 1;
            
            // With rows of 70, ScrollY 150 gives 2; rendered row 4 is at the center, which is
            // items[2] after the two blanks.
            var itemPosition = (int) Math.Round ((double)ScrollY / itemHeight);

            // If disabled, find closest enable item and scroll to that item
            if (items [itemPosition].State == SpinWheelItem.StateEnum.Disabled) {
                itemPosition = GetClosestEnabledItem (itemPosition);
                // Animated, so its end calls OnScrollEnded and settles again on the enabled entry.
                itemScroller.ScrollToItem (itemPosition, true);
            }

            // ItemSelected fires only when the index changes.
            if (itemPosition != CurrentItemIndex) {
                CurrentItemIndex = itemPosition;
                if (ItemSelected != null)
                    ItemSelected (CurrentItemIndex, items [CurrentItemIndex]);
            }
        }

        /// <summary>
        /// Searches outward, checking the lower neighbour before the higher at each distance, e.g.
        /// from 5: 4, 6, 3, 7. Only Enabled qualifies, so Highlighted entries are never chosen;
        /// with none found it throws.
        /// </summary>
        int GetClosestEnabledItem (int disableItem) 
        {
            var prevItem = disableItem - 1;
            var nextItem = disableItem + 1;

            // Until no sides to check
            do {
                if (prevItem >= 0 && items [prevItem].State == SpinWheelItem.StateEnum.Enabled)
                    return prevItem;
                if (nextItem < items.Count && items [nextItem].State == SpinWheelItem.StateEnum.Enabled)
                    return nextItem;

                prevItem--;
                nextItem++;
            } while (prevItem >= 0 || nextItem < items.Count);

            throw new ApplicationException("SpinWheel: No enabled item found");
        }


        public override void ComputeScroll () {
            // Android calls ComputeScroll during drawing; this advances the scroller, which may
            // move this view and post another redraw.
            itemScroller.UpdateScroll ();
        }

        protected override void OnDraw (Canvas canvas) {
            base.OnDraw (canvas);
            DrawCenterRect (canvas);
            DrawShadows (canvas);
        }

        void DrawCenterRect (Canvas canvas) {
            int center = MeasuredHeight / 2;
            // The band is 1.2 rows tall around the visible middle; ScrollY is added because
            // drawing uses scrolled coordinates. E.g. height 350, rows 70: offset 42, band
            // ScrollY+133 to ScrollY+217.
            int offset = (int)( (double)ChildHeight * 1.2 / 2 );

            centerDrawable.SetBounds (0, (ScrollY + center - offset), MeasuredWidth, (ScrollY + center + offset));
            centerDrawable.Draw (canvas);
        }

        void DrawShadows (Canvas canvas) {
            // Each shadow covers one row at the visible top and bottom.
            int topHeight = ChildHeight;
            topShadow.SetBounds (0, ScrollY, MeasuredWidth, ScrollY + topHeight);
            topShadow.Draw (canvas);
            bottomShadow.SetBounds (0, ScrollY + Height - topHeight, MeasuredWidth, ScrollY + Height);
            bottomShadow.Draw (canvas);
        }

        protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec) {
            base.OnMeasure (widthMeasureSpec, heightMeasureSpec);

            // This value is the row height, one fifth of the height spec's size, e.g. 350 gives
            // 70, so five rows fill the wheel.
            int newWidthMeasureSpec = MeasureSpec.GetSize (heightMeasureSpec) / 5;
            for (int i = 0; i < ChildCount; i++) {
                View child = GetChildAt (i);
                int newHeightMeasureSpec = MeasureSpec.MakeMeasureSpec (newWidthMeasureSpec, MeasureSpecMode.Exactly);
                child.Measure (widthMeasureSpec, newHeightMeasureSpec);
            }
        }

        protected override void OnLayout (bool changed, int left, int top, int right, int bottom) {
            // Also resets the scroller's target to 0 and drops its cached limit.
            if (changed)
                itemScroller.LayoutChildViews(0);
        }

        int ChildHeight {
            get { return childViews [0].MeasuredHeight; }
        }


        public void OnScrollEnded ()
        {
            // Every end of a fling, drag, automatic scroll or interrupted animation settles the
            // selection here.
            UpdateCurrentItem ();
        }


        public void UpdateView (View view, SpinWheelItem item)
        {
            var textView = view as TextView;
            textView.Text = item.Text;

            // A state outside these three keeps the color the recycled view already had.
            if (item.State == SpinWheelItem.StateEnum.Enabled)
                textView.SetTextColor (Color.Black);
            else if(item.State == SpinWheelItem.StateEnum.Disabled)
                textView.SetTextColor (Color.Gray);
            else if(item.State == SpinWheelItem.StateEnum.Highlighted)
                textView.SetTextColor (Color.Blue);
        }
    }
}
