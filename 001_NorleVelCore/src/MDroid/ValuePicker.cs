/*
 * Vertical LinearLayout on a semi-transparent black background that hosts a SpinWheel. The picker
 * keeps its own list of ValuePickerItem and gives the wheel one entry per item, built from its
 * Text. The wheel's indices then map back into that list. Wheel selections are re-raised as
 * ValueSelected with the matching item.
 */
using System;
using Android.Content;
using Android.Widget;
using NorleVel.Core.UIAdapter;
using Android.Views;
using Android.Graphics;
using System.Collections.Generic;
using System.Linq;
namespace NorleVel.Core.MDroid
{
	public class ValuePicker : LinearLayout, IValuePicker
	{
		List<ValuePickerItem> items = new List<ValuePickerItem>();
		SpinWheel valueWheel;

		public ValuePicker(Context context, Style style) : base(context) {
			Orientation = Android.Widget.Orientation.Vertical;
			// Alpha 120 of 255 gives roughly 47% opaque black behind the wheel.
			SetBackgroundColor(Color.Argb(120, 0, 0, 0));
			valueWheel = new SpinWheel(this.Context, style.BackgroundId, style.ValueSelectorId);
			this.AddView(valueWheel);
			valueWheel.ItemSelected += HandleValueWheelItemSelected;
		}

		void HandleValueWheelItemSelected (int index, SpinWheelItem item)
		{
			if (ValueSelected != null)
				ValueSelected(this, items[index]);
		}

		public event Action<IValuePicker, ValuePickerItem> ValueSelected;

		#region IValuePicker implementation

		public List<ValuePickerItem> ValueItems {
			get { return items; }
			// Replaces the list and rebuilds the wheel's entries, so wheel index i always refers
			// to items[i].
			set {
				items = value;
				var spinWheelItems = items.Select (x => new SpinWheelItem {Text = x.Text});
				valueWheel.SetItems (spinWheelItems.ToList());
			}
		}

		public int SelectedIndex {
			get { return valueWheel.CurrentItemIndex; }
			set { valueWheel.ChangeCurrentItemIndex (value); }
		}

		public ValuePickerItem SelectedItem {
			get { 
				// An index at or past the end of the list yields null.
				if (valueWheel.CurrentItemIndex >= items.Count)
					return null;
				return items[valueWheel.CurrentItemIndex];
			}
			set {
				// IndexOf uses the item's equality; an item not in the list leaves the selection
				// unchanged.
				var newIndex = items.IndexOf (value);
				if (newIndex >= 0)
					valueWheel.ChangeCurrentItemIndex (newIndex);
			}
		}

		#endregion
		#region Nested classes

		/// <summary>
		/// Resource ids for the wheel's background and selector, passed straight to the SpinWheel
		/// constructor.
		/// </summary>
		public class Style
		{
			#region Initialization

			public Style()
			{}

			#endregion

			public int BackgroundId { get; set; }
			public int ValueSelectorId { get; set; }
		}
		#endregion
	}
}
