/*
 * Draws a red-wine header bar with a 34 Dip icon on the left, a single-line title and an optional
 * subtitle, plus a one-pixel dark gray line along the bottom. Where the title goes depends on
 * whether the subtitle has text, so UpdateLayout must run again after the text changes.
 */
using Android.Content;
using NorleVel.Core.MDroid;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.App;
using NorleVel.Core.UIAdapter;
using Android.Runtime;
using Android.OS;

namespace ELSATIA.MDroid
{
	public class StandardTableHeader : RelativeLayout
	{
		private TextView m_titleLabel;
		private TextView m_subtitleLabel;
		private ImageView m_sectionIcon;
		public const int DefaultHeight = 60; 

		/// <summary>
		/// Chains to the two-argument constructor with showLine set to true.
		/// </summary>
		public StandardTableHeader (Context ctx) : this(ctx, true)
		{
		}

		/// <summary>
		/// A single Paint shared by every OnDraw call.
		/// </summary>
		Paint paint = new Paint();
		public StandardTableHeader (Context ctx, bool showLine) : base (ctx)
		{
			SetBackgroundColor(ViewStyle.CustomColor.RedWine);
			m_titleLabel = new TextView (base.Context);
			m_subtitleLabel = new TextView (base.Context);
			m_sectionIcon = new ImageView (base.Context);

			SetupStyle ();
			UpdateLayout ();

		}

		public void UpdateLayout()
		{
			m_sectionIcon.CenterOnLeft(this, 15);

			// With an empty subtitle, the title is centered vertically at x 58. Otherwise the
			// title sits 10 from the top with the subtitle under it, both at x 58, clear of the
			// icon placed at 15 and 34 Dip wide.
			if (string.IsNullOrEmpty (m_subtitleLabel.Text)) {
				m_titleLabel.CenterOnLeft (this, 58);
			} else {
				m_titleLabel.MoveToTopLeft (this, 10, 58);
				m_subtitleLabel.MoveUnder (this, m_titleLabel, 0, 58);
			}
		}

		void SetupStyle ()
		{
			m_sectionIcon.SetImageResource( Resource.Drawable.mag_glass_icon );
			m_sectionIcon.LayoutParameters = new RelativeLayout.LayoutParams ( 34.Dip (), 34.Dip ());

			m_titleLabel.SetBackgroundColor(Color.Transparent);
			m_titleLabel.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			ViewStyle.NewTextStyle (20, ViewStyle.CustomColor.White, "fonts/ProximaNova-Regular.otf", TypefaceStyle.Normal).ApplyTo (m_titleLabel);
			m_titleLabel.SetSingleLine (true);
			m_titleLabel.HorizontalFadingEdgeEnabled = true;
			m_titleLabel.SetFadingEdgeLength (40.Dip ());
			m_titleLabel.Gravity = GravityFlags.CenterVertical;

			m_subtitleLabel.SetTextColor(ViewStyle.CustomColor.DarkGray);
			m_subtitleLabel.LayoutParameters = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			ViewStyle.NewTextStyle (14, ViewStyle.CustomColor.White, "fonts/ProximaNova-Regular.otf", TypefaceStyle.Normal).ApplyTo (m_subtitleLabel);
			m_subtitleLabel.Gravity = GravityFlags.CenterVertical;
		}

		protected override void OnDraw (Canvas canvas)
		{
			paint.Color = Color.DarkGray;
			// The line sits on the last pixel row and runs from x 0 across the full measured
			// width.
			canvas.DrawLine (0, MeasuredHeight - 1, MeasuredWidth, MeasuredHeight - 1, paint);
		}

		/// <summary>
		/// PlaceListView wraps these raw views as its adapter labels and image.
		/// </summary>
		public TextView TitleLabel {
			get {
				return m_titleLabel;
			}
		}

		public TextView SubTitleLabel {
			get {
				return m_subtitleLabel;
			}
		}

		public ImageView Icon {
			get {
				return m_sectionIcon;
			}
		}

	}
}
