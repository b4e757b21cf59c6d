/*
 * Turns a color string such as "#FF0000" into a solid ColorDrawable. ParseColor throws on strings
 * it cannot read.
 */
using NorleVel.Core.UIAdapter;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace NorleVel.Core.MDroid
{
	public static class ResourceHelper
	{
		public static Drawable DrawableFromColorHexa (string hexaString)
		{
			var colorDrawable = new ColorDrawable (Color.ParseColor(hexaString));
			return colorDrawable;
		}
	}
}
