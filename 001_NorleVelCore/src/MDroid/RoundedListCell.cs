/*
 * A clickable list cell whose background is a state list chosen by its position in a RoundedList.
 * The owning list calls UpdateStyle with Top, Middle, Bottom or Alone, and the cell picks the
 * matching normal and pressed resource ids.
 */
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics.Drawables;

namespace NorleVel.Core.MDroid
{
	public abstract class RoundedListCell : ListCellBase
	{
		#region Constructors

		public RoundedListCell(Android.Content.Context ctx)
				: base(ctx)
		{
			// The minimum height is 44dp, and the cell is clickable so it receives taps and shows
			// its pressed state.
			this.SetMinimumHeight(44.Dip());
			Clickable = true;

		}
		#endregion
			
		#region Public fields

		/// <summary>
		/// Resource ids left unset stay 0.
		/// </summary>
		public int TopBackgroundId { get; set; }

		public int TopSelectedBackgroundId { get; set; }

		public int MiddleBackgroundId { get; set; }

		public int MiddleSelectedBackgroundId { get; set; }

		public int BottomBackgroundId { get; set; }

		public int BottomSelectedBackgroundId { get; set; }

		public int AloneBackgroundId { get; set; }

		public int AloneSelectedBackgroundId { get; set; }

		#endregion

		#region Public methods

		public void UpdateStyle(RoundedList.ChildType type)
		{
			// Must be called after the background ids are assigned, since the map copies their
			// values at that moment.
			this.SetBackgroundDrawable(GetStateResourceMap(type).ToStateListDrawable());
		}

		#endregion

		#region Private methods

		private StateResourceMap GetStateResourceMap(RoundedList.ChildType type)
		{
			switch (type)
			{
			case RoundedList.ChildType.Top:
				return new StateResourceMap() { Enabled = TopBackgroundId, Pressed = TopSelectedBackgroundId };
			case RoundedList.ChildType.Middle:
				return new StateResourceMap() { Enabled = MiddleBackgroundId, Pressed = MiddleSelectedBackgroundId };
			case RoundedList.ChildType.Bottom:
				return new StateResourceMap() { Enabled = BottomBackgroundId, Pressed = BottomSelectedBackgroundId };
			case RoundedList.ChildType.Alone:
				return new StateResourceMap() { Enabled = AloneBackgroundId, Pressed = AloneSelectedBackgroundId };
			};
			// Reached only for a value outside the four named ChildType members.
			return null;
		}
		#endregion
	}
}
