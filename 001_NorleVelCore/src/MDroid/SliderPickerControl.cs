/*
 * Lays out a horizontally scrolling row of reusable item views. A HorizontalItemScroller handles
 * positioning, scrolling and the link between items and views, while pickerDelegate creates and
 * fills each view. SetItems rebuilds the child views, gives them and the items to the scroller,
 * and forces a measure and layout pass. A tap on a view is resolved back to its item and raised as
 * SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Content;
using NorleVel.Core.UIAdapter;
using Android.Widget;

namespace NorleVel.Core.MDroid
{
	public class SliderPickerControl<T> : ViewGroup, ISliderPicker<T>, IItemScrollerDelegate<T>
	{
		/// <summary>
		/// Caps the number of child views: 20 items get 8 views, and 3 items get 3.
		/// </summary>
		const int MaxViewCount = 8;

		HorizontalItemScroller<T> itemScroller;
		ISliderPickerViewDelegate<T> pickerDelegate;
		List<View> childViews = new List<View>();

		public SliderPickerControl(Context ctx, ISliderPickerViewDelegate<T> pickerDelegate) : base(ctx)
		{
			this.pickerDelegate = pickerDelegate;
			itemScroller = new HorizontalItemScroller<T> (this, this);
		}

		public override void ComputeScroll ()
		{
			itemScroller.UpdateScroll ();
		}

		public void ScrollOnePageRight ()
		{
			itemScroller.ScrollByPage (1);
		}

		public void ScrollOnePageLeft ()
		{
			itemScroller.ScrollByPage (-1);
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);

			for (int i = 0; i < ChildCount; i++) {
				View child = GetChildAt (i);
				// Children with a positive fixed size are measured exactly, so a width of 120
				// becomes an exact 120 spec. MatchParent and WrapContent are negative and fall
				// back to this control's own spec.
				int widthSpec = child.LayoutParameters.Width > 0
					? View.MeasureSpec.MakeMeasureSpec (child.LayoutParameters.Width, MeasureSpecMode.Exactly)
						: widthMeasureSpec;
				int heightSpec = child.LayoutParameters.Height > 0
					? View.MeasureSpec.MakeMeasureSpec (child.LayoutParameters.Height, MeasureSpecMode.Exactly)
						: heightMeasureSpec;
				child.Measure (widthSpec, heightSpec);
			}
	
		}

		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			if (changed) {
				itemScroller.LayoutChildViews (0);
			}
		}

		public event Action<T> SelectionChanged;

		public void SetItems (List<T> list)
		{
			childViews = CreateChildViews (list.Count);
			itemScroller.SetItems (list, childViews);
			RefreshLayout ();
		}

		void RefreshLayout ()
		{
			// Re-measures at the current measured size and passes changed as true, so OnLayout
			// reaches LayoutChildViews even when the bounds did not move.
			OnMeasure (MeasureSpec.MakeMeasureSpec (MeasuredWidth, MeasureSpecMode.Exactly),
					   MeasureSpec.MakeMeasureSpec (MeasuredHeight, MeasureSpecMode.Exactly));
			this.OnLayout (true, 0, 0, 0, 0);
		}

		List<View> CreateChildViews (int itemCount)
		{
			RemoveAllViews ();

			List<View> list = new List<View>();

			for (int i = 0; i < Math.Min(MaxViewCount, itemCount); i++) {
				View v = pickerDelegate.CreateView ();
				v.SetOnTouchListener (itemScroller);
				v.Click += HandleViewClick;
				list.Add (v);
				AddView (v);
			}

			return list;
		}

		void HandleViewClick (object sender, EventArgs e)
		{
			View v = sender as View;
			T item = itemScroller.GetItemByView(v);
			// A null item from the scroller raises nothing.
			if (item != null && SelectionChanged != null) {
				SelectionChanged (item);
			}
		}

		public void ShowEmptyListMessage (string message)
		{
			// nop, not handled here, SliderPicker will handle this
		}

		public void OnScrollEnded ()
		{
			// nop
		}

		public void UpdateView (View view, T item)
		{
			pickerDelegate.UpdateView (view, item);
		}
	}
}
