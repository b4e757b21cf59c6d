/*
 * RelativeLayout for a group header row. It holds one vertically centred text view for the group
 * name, with GroupName reading and writing that text. Group id and expanded state are plain
 * properties that StateChanged keeps current.
 */
using Android.Content;
using Android.Widget;
using Android.Views;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	public class ListGroupHeaderBase : RelativeLayout, IListHeader
	{
		#region Initialization

		public ListGroupHeaderBase (Context context) : base (context)
		{
			TextGroupName = new TextView (context);
			TextGroupName.Gravity = GravityFlags.CenterVertical;
			TextGroupName.SetPadding (5, 0, 0, 0);
			// The text view is passed to the layout's CenterOnYAxis extension, after gravity and
			// 5-pixel left padding are set.
			this.CenterOnYAxis (TextGroupName);
		}

		#endregion


		public TextView TextGroupName { get; set; }

		#region IListHeader implementation

		public virtual void AdjustLayout ()
		{
		}

		public virtual void StateChanged (bool newState)
		{
			State = newState;
		}

		/// <summary>
		/// Returns null by default; subclasses override it to provide a tappable zone.
		/// </summary>
		public virtual IButton GetSelectableZone ()
		{
			return null;
		}

		public int GroupId { get; set; }

		public virtual string GroupName {
			get { return TextGroupName.Text; }
			set { TextGroupName.Text = value; }
		}

		public bool State { get; set; }

		#endregion
	}
}
