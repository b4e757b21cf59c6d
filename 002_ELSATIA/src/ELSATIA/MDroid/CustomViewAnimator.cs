/*
 * Pages through a fixed number of slides in a ViewFlipper, keeping one TempView slot per slide and
 * filling a slot only when that slide is about to be shown. LoadSlides sets the slide count,
 * rebuilds the slots, loads the start slide and raises SlideChanged. ShowNext and ShowPrevious
 * pick the neighbouring index with wrap-around, ask the ISliderDelegate for that slide's view,
 * animate to it and raise SlideChanged. With more than two slides, each move empties the slot on
 * the far side of the previously shown slide, so only a few slots hold content at once. Clean
 * drops the delegate and disposes every child.
 */
namespace ELSATIA.MDroid
{
    using Android.Content;
    using Android.Graphics;
    using Android.Util;
    using Android.Views;
    using Android.Views.Animations;
    using Android.Widget;
    using NorleVel.Core.UIAdapter;
    using System;


    public class CustomViewAnimator : ViewFlipper, ISlideShow
    {
        /// <summary>
        /// Supplies slide views by index; Clean sets it to null, after which no further slides can
        /// be loaded.
        /// </summary>
        private ISliderDelegate SliderDelegate;
        /// <summary>
        /// Number of slides, set by LoadSlides; both index helpers wrap around it.
        /// </summary>
        private int totalPageCount = 0;
        /// <summary>
        /// Index of the slide most recently loaded by LoadPage; -1 until the first load, and used
        /// to decide which slot to empty on the next move.
        /// </summary>
        private int lastShownViewIndex = -1;

        public CustomViewAnimator(Context ctx, ISliderDelegate sliderDelegate)
            : base(ctx)
        {

            this.SetBackgroundColor(Color.Black);
            this.SliderDelegate = sliderDelegate;
            // The first displayed slide appears without the in-animation.
            this.SetAnimateFirstView(false);
        }

        /// <summary>
        /// Drops the delegate, disposes each child slot, then removes them all from the flipper;
        /// the owning view calls this when it is torn down.
        /// </summary>
        public void Clean()
        {
            this.SliderDelegate = null;

            for (int i = 0; i < this.ChildCount; i++)
            {
                System.Console.WriteLine("final flush " + i);
                var v = this.GetChildAt(i);
                v.Dispose();
            }

            this.RemoveAllViews();
        }

        public override void ShowNext()
        {
            // With a single slide nothing moves and SlideChanged is not raised.
            if (this.totalPageCount > 1 || this.ChildCount > 1)
            {
                // Animation  

                this.SetAnimation(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left);

                // Create new Page
                int index = this.GetNextPageIndex(this.DisplayedChild);
                // The next slide's view is put in its slot before base.ShowNext, so the slot has
                // content when the slide-in animation starts.
                this.LoadPage(index, LoadPageEnum.NextOnly);

                // Display
                base.ShowNext();

                // Raised after the switch, so listeners receive the new DisplayedChild.
                this.TriggerPageChanged();
            }
        }

        public override void ShowPrevious()
        {
            // Same guard and step order as ShowNext, with the mirrored animations and the previous
            // index.
            if (this.totalPageCount > 1 || this.ChildCount > 1)
            {
                // Animation
                this.SetAnimation(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);

                // Create new Page
                this.LoadPage(this.GetPreviousPageIndex(this.DisplayedChild), LoadPageEnum.PreviousOnly);

                // Display
                base.ShowPrevious();

                this.TriggerPageChanged();
            }
        }

        private void TriggerPageChanged()
        {
            if (this.SlideChanged == null) return;
            this.SlideChanged(this.DisplayedChild);
        }

        public event Action<int> SlideChanged;

        private void SetAnimation(int animIn, int animOut)
        {
            this.SetInAnimation(this.Context, animIn);
            this.SetOutAnimation(this.Context, animOut);
        }

        public int CurrentSlide
        {
            get
            {
                return this.DisplayedChild;
            }

            // Always throws: the shown slide changes only through ShowNext, ShowPrevious or
            // LoadSlides.
            set
            {
                throw new Exception("ARGHHHHHHHHHHHHH don't touch that!");
            }
        }

        /// <summary>
        /// Wraps past the last slide: with 4 slides, 1 gives 2 and 3 gives 0; with no children it
        /// gives 0.
        /// </summary>
        private int GetNextPageIndex(int index)
        {
            return this.ChildCount == 0 || index >= this.totalPageCount - 1 ? 0 : index + 1;
        }

        /// <summary>
        /// Wraps before the first slide: with 4 slides, 2 gives 1 and 0 gives 3; with no children
        /// it gives 0.
        /// </summary>
        private int GetPreviousPageIndex(int index)
        {
            return this.ChildCount == 0 ? 0 : index == 0 ? this.totalPageCount - 1 : index - 1;
        }

        private enum LoadPageEnum
        {
            None, PreviousOnly, NextOnly, PreviousAndNext
        }

        /// <summary>
        /// Fills the slot for index with a view from the delegate and records index as last shown;
        /// with more than two slides it first empties the slot on the far side of the previously
        /// shown slide.
        /// </summary>
        private void LoadPage(int index, LoadPageEnum loadOtherPage)
        {
            // No slot is emptied when there are two slides or fewer.
            if (this.totalPageCount > 2)
            {
                if (this.lastShownViewIndex != -1)
                {
                    int pageIndexToFlush = -1;
                    // A higher index is normally a step forward, so the slot behind the previous
                    // slide is emptied: with 5 slides, going from 2 to 3 empties slot 1. Going
                    // from 0 to the last slide is a backward wrap, so slot 1, the one after 0, is
                    // emptied instead.
                    if (index > this.lastShownViewIndex)
                    {
                        //right to left
                        if (this.lastShownViewIndex == 0 && index == this.totalPageCount - 1)
                        {
                            //roll next
                            pageIndexToFlush = this.GetNextPageIndex(this.lastShownViewIndex);
                        }
                        else
                        {
                            pageIndexToFlush = this.GetPreviousPageIndex(this.lastShownViewIndex);
                        }
                    }
                    else if (index < this.lastShownViewIndex)
                    {
                        // Mirror case with 5 slides: going from 2 down to 1 empties slot 3, and
                        // the forward wrap from 4 to 0 empties slot 3, the one before 4.
                        if (index == 0 && this.lastShownViewIndex == this.totalPageCount - 1)
                        {
                            //roll Prev
                            pageIndexToFlush = this.GetPreviousPageIndex(this.lastShownViewIndex);
                        }
                        else
                        {
                            pageIndexToFlush = this.GetNextPageIndex(this.lastShownViewIndex);
                        }
                    }

                    // When index equals the last shown slide, no slot is emptied.
                    if (pageIndexToFlush != -1)
                    {
                        var s = this.GetChildAt(pageIndexToFlush) as RelativeLayout;
                        // Only a slot that holds content is emptied; SetContent(null) disposes
                        // that content.
                        if(s.ChildCount > 0)
                        {
                            System.Console.WriteLine("flush " + pageIndexToFlush);
                            this.ReplaceChildViewAt(null, pageIndexToFlush);
                        }
                    }
                }
            }

            // A negative index or an empty slide set loads nothing and leaves lastShownViewIndex
            // unchanged.
            if (index >= 0 && this.totalPageCount > 0)
            {
                var current = this.GetChildAt(index);
                // Slots built by ClearExistingSlides are TempView containers, so a slot found here
                // gets a new view from the delegate, and SetContent disposes whatever the slot
                // held before.
                if (current == null || current.GetType() == typeof(CustomViewAnimator.TempView))
                {
                    current = this.SliderDelegate.GetViewByIndex(index);
                    this.ReplaceChildViewAt(current, index);
                }

                this.lastShownViewIndex = index;
            }
        }

        /// <summary>
        /// Swaps the content of the TempView slot at index; a null view leaves the slot empty.
        /// </summary>
        private void ReplaceChildViewAt(View view, int index)
        {
            TempView temp = this.GetChildAt(index) as TempView;
            temp.SetContent(view);
        }

        /// <summary>
        /// Slot that keeps a fixed child position in the flipper for one slide while its content is
        /// added and removed.
        /// </summary>
        private class TempView : RelativeLayout
        {
            public TempView(Context ctx) : base(ctx)
            {
            }

            public void SetContent(View contentView)
            {
                // Old content is removed before it is disposed, and it is removed even when no new
                // view follows.
                if(this.ChildCount > 0)
                {
                    var view = this.GetChildAt(0);
                    this.RemoveAllViews();
                    view.Dispose();
                }
                else
                {
                    this.RemoveAllViews();
                }
                

                if (contentView != null)
                {
                    this.AddView(contentView);
                }
            }
        }

        /// <summary>
        /// Builds one empty slot per slide, so child index and slide index always match;
        /// totalPageCount must already hold the new count.
        /// </summary>
        private void ClearExistingSlides()
        {
            this.RemoveAllViews();
            for (int i = 0; i < this.totalPageCount; i++)
            {
                this.AddView(new TempView(base.Context));
            }
        }

        public void LoadSlides(int count)
        {
            this.LoadSlides(count, 0);
        }

        /// <summary>
        /// The count is set before the slots are built, and the start slot is filled before
        /// DisplayedChild points at it; listeners then receive the start index.
        /// </summary>
        public void LoadSlides(int count, int startIndex)
        {
            this.totalPageCount = count;

            this.ClearExistingSlides();
            this.LoadPage(startIndex, LoadPageEnum.PreviousAndNext);

            this.DisplayedChild = startIndex;

            this.TriggerPageChanged();
        }
    }
}
