/*
 * Draws the header row of the search result list. A full-size button fills the background, and two
 * centred labels show a result-count message of up to two lines. Setting Text splits the message
 * on newlines, puts the first non-empty line in the main label and the second in the smaller
 * label, and then repositions both labels for one or two lines. The button is exposed so the list
 * can wire its taps.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
	public class SearchListHeader : RelativeLayout
	{
		Button button;
		TextView mainLabel;
		TextView secondLabel;

		public SearchListHeader(Context context) : base(context)
		{
			this.CreateUIControls ();
		}

		void CreateUIControls()
		{
			this.SetPadding(0, 0, 0, 0);		// Unknown why (possibly theme-related) the IN ListHeaderView adds a padding of (0, 16, 0 16)!
			this.button = new Button(this.Context);
			// The button fills the whole header and acts as its tappable background.
			this.button.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			this.button.SetBackgroundColor(ViewStyle.CustomColor.MainBackgroundColor);
			this.MoveToTopLeft (this.button, 0, 0);

			this.mainLabel = new TextView(this.Context);
			this.mainLabel.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			this.mainLabel.Gravity = GravityFlags.Center;
			ViewStyle.NewTextStyle(size: 18, color: ViewStyle.CustomColor.DarkBlue, font: "fonts/ProximaNova-Regular.otf", style: TypefaceStyle.Bold).ApplyTo(this.mainLabel);
			// The labels are not clickable, so they don't take taps meant for the button
			// underneath.
			this.mainLabel.Clickable = false;
			this.mainLabel.SetMaxLines(2);
			this.secondLabel = new TextView(this.Context);
			this.secondLabel.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			this.secondLabel.Gravity = GravityFlags.Center;
			this.secondLabel.Clickable = false;
			this.secondLabel.SetMaxLines(2);
			ViewStyle.NewTextStyle(size: 14, color: ViewStyle.CustomColor.DarkBlue, font: "fonts/ProximaNova-Regular.otf", style: TypefaceStyle.Normal).ApplyTo(this.secondLabel);
		}

		/// <summary>
		/// Only the first line is returned. Setting a null value throws, because Split is called on
		/// it.
		/// </summary>
		public string Text { 
			get { return this.mainLabel.Text; }
			set {
				this.mainLabel.Text = string.Empty;
				this.secondLabel.Text = string.Empty;
				// Empty lines are dropped and any lines after the second are ignored. For "3
				// results\n\nSearch online", the labels get "3 results" and "Search online".
				string[] lines = value.Split (new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
				if (lines.Length >= 1) {
					this.mainLabel.Text = lines [0];
				}
				if (lines.Length >= 2) {
					this.secondLabel.Text = lines [1];
				}

				this.MoveToTopLeft (this.button, 0, 0);
				// A single line is centred vertically. With two lines, the main label moves to the
				// top (offset 1), and the second label sits 5 up into its bottom edge. With no
				// lines, neither branch runs and both labels stay empty.
				if (lines.Length == 1) {
					this.Center (this.mainLabel);
				} else if (lines.Length > 1) {
					this.CenterOnTop (this.mainLabel, 1);
				}
				this.CenterUnder (this.secondLabel, this.mainLabel, -5);
			}
		}

		public Button Button { get { return this.button;} }
	}
}
