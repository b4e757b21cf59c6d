/*
 * List cell with a bold dark-blue title and an optional light gray subtitle, both centered;
 * AdjustLayout decides whether the title stands alone or the two are stacked.
 */
using System;

using Android.Graphics;
using Android.Text;
using Android.Content;
using Android.Views;
using Android.Widget;

using NorleVel.Core.MDroid;
using NorleVel.Core.DataProvider;


namespace ELSATIA.MDroid
{
    public class MessageCell : ELSATIAListCellBase
    {
		/// <summary>
		/// Default row height in dip.
		/// </summary>
		public const int DefaultHeight = 72;
        public static String CellIdentifier = "MessageCell";

        public MessageCell (Context ctx) : base (ctx)
        {
           
        }
            
        protected override void InitializeLayout ()
        {
            TextTitle.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            ViewStyle.NewTextStyle(
                18,
                ViewStyle.CustomColor.DarkBlue,
                "fonts/ProximaNova-Bold.otf"
            ).ApplyTo ((TextView)TextTitle);
			TextTitle.Gravity = GravityFlags.Center;

			TextSubTitle1.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			ViewStyle.NewTextStyle(
				14,
				ViewStyle.CustomColor.DarkGray,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo ((TextView)TextSubTitle1);
			TextSubTitle1.Gravity = GravityFlags.Center;
        }

        /// <summary>
        /// Empties both texts, so the next AdjustLayout takes the title-only branch.
        /// </summary>
        public void ClearText()
        {
            TextTitle.Text = string.Empty;
            TextSubTitle1.Text = string.Empty;
        }

        /// <summary>
        /// Reads the subtitle text, so it must run after the texts are set. With an empty subtitle,
        /// the title is centered. With subtitle "B", the title goes to CenterOnTop with offset 7
        /// and "B" to CenterUnder the title with offset 3.
        /// </summary>
        public override void AdjustLayout ()
        {
			if(string.IsNullOrEmpty(TextSubTitle1.Text)){
				this.Center (TextTitle);
			}
			else{
				this.CenterOnTop (TextTitle, 7);
				this.CenterUnder(TextSubTitle1, TextTitle, 3);
			}
        }
    }
}
