/*
 * Base list cell whose drawing is two separator lines: white along the top edge and dark gray
 * along the bottom pixel row.
 */
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using NorleVel.Core.MDroid;
using NorleVel.Core.Mobile;
using NorleVel.Core.DataProvider;
using NorleVel.Core.DeviceAdapter;

namespace ELSATIA.MDroid
{
    public abstract class ELSATIAListCellBase : ListCellBase
    {
		public ELSATIAListCellBase(Context ctx):base(ctx)
		{
		}

		/// <summary>
		/// Reused by every OnDraw call; the base OnDraw is not called, so only these lines are
		/// drawn.
		/// </summary>
		Paint paint = new Paint();
		protected override void OnDraw (Canvas canvas)
		{
            paint.Color = Color.White;
			canvas.DrawLine (0, 0, this.MeasuredWidth, 0, paint);

            paint.Color = Color.DarkGray;
			canvas.DrawLine (0, this.MeasuredHeight-1, this.MeasuredWidth, this.MeasuredHeight-1, paint);
        }
        
    }
}
