using Android.Graphics.Drawables;
using Android.Views.Animations;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Content;

namespace NorleVel.Core.MDroid
{
	/// <summary>
	/// Creates centered tab bar with 2 images on sides
	/// Inhertihs from CustomTabBar custom tab bar with overlap layout
	/// Used to show tab bar with center highlighted
	/// </summary>
	public class CustomCenteredTabBar: CustomTabBar
	{
		private int LeftResourceId = 0;
		private int RightResourceId = 0;

		public CustomCenteredTabBar (Context context, CustomTabStyle style, int leftImage, int rightImage) 
			: base(context, style, LayoutType.WithOverlap)
		{
			LeftResourceId = leftImage;
			RightResourceId = rightImage;
		}


		/// <summary>
		/// Side images are added directly to the container around the base children, so the left
		/// image always comes first and the right image always last in the row.
		/// </summary>
		public override void SetChilds(params TabBarChildViewBase[] childs)
		{
			((ViewGroup)tabItemContainer).AddView (NewImageView (LeftResourceId));
			base.SetChilds (childs);
			((ViewGroup)tabItemContainer).AddView (NewImageView (RightResourceId));
		}

		/// <summary>
		/// Each side image is 38 dip wide and fills the bar height; its resource is set as the
		/// background, so it stretches to that box.
		/// </summary>
		CustomTabItemView NewImageView(int resId)
		{
			CustomTabItemView view = new CustomTabItemView (Context);
			view.SetBackgroundResource (resId);
			view.LayoutParameters = new RelativeLayout.LayoutParams (38.Dip (), LayoutParams.MatchParent);
			return view;
		}
	}
}
