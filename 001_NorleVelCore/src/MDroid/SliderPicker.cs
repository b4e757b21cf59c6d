/*
 * Pairs a SliderPickerControl with a centred text message so a caller can switch between a
 * scrolling item picker and an empty-list notice. Both views fill the layout and are stacked at
 * its top-left corner, and SetItems and ShowEmptyListMessage toggle which one is visible. Page
 * scrolling calls pass down to the inner control, and its selections pass back up.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;
using Android.Views;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	public class SliderPicker<T> : RelativeLayout, ISliderPicker<T>
	{
		TextView noAvailabilityView;
		SliderPickerControl<T> slider;
		ISliderPickerViewDelegate<T> pickerDelegate;

		public SliderPicker (Context ctx, ISliderPickerViewDelegate<T> sliderDelegate) : base(ctx)
		{
			pickerDelegate = sliderDelegate;
			CreateUIControl ();
		}

		void CreateUIControl ()
		{
			noAvailabilityView = new TextView(this.Context);
			noAvailabilityView.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
			this.MoveToTopLeft(noAvailabilityView, 0, 0);
			noAvailabilityView.Visibility = ViewStates.Gone;

			slider = new SliderPickerControl<T>(Context, pickerDelegate);
			slider.LayoutParameters = new ViewGroup.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			// Relays the inner control's selections, so subscribers to this wrapper's
			// SelectionChanged receive them.
			slider.SelectionChanged += SliderSelectionDidChanged;
			this.MoveToTopLeft(slider, 0, 0);
		}

		void SliderSelectionDidChanged (T selected)
		{
			if(SelectionChanged != null) {
				SelectionChanged (selected);
			}
		}

		public void ScrollOnePageRight ()
		{
			slider.ScrollOnePageRight ();
		}

		public void ScrollOnePageLeft ()
		{
			slider.ScrollOnePageLeft ();
		}

		public virtual void SetItems (List<T> list)
		{
			slider.SetItems (list);
			// An empty list leaves both visibilities as they were, so the message stays hidden
			// until ShowEmptyListMessage is called.
			if(list.Count > 0) {
				slider.Visibility = ViewStates.Visible;
				noAvailabilityView.Visibility = ViewStates.Gone;
			}
		}

		public event Action<T> SelectionChanged;

			public void ShowEmptyListMessage (string message)
		{
			slider.Visibility = ViewStates.Gone;
			noAvailabilityView.Visibility = ViewStates.Visible;
			noAvailabilityView.Gravity = GravityFlags.Center;
			noAvailabilityView.Text = message;
			pickerDelegate.OnEmptyListMessageShown (noAvailabilityView);
		}
			
	}
}
