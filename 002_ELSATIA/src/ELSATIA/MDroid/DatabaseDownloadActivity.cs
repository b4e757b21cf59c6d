/*
 * Portrait activity that asks the user to download map data and shows download progress. In
 * OnCreate it gets a MapDownloadPresenter from ActivityBase and hands it this activity. The
 * presenter then drives the widgets only through the adapter properties at the bottom.
 * CreateUIControls builds the widgets, and UpdateLayout places them in BaseLayout: icon, prompt,
 * progress bar, detail and progress text stacked in the centre, with the close button bottom left
 * and the download button bottom right.
 */
using System;
using NorleVel.Core.MDroid;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Graphics;
using Android.Content.PM;
using TourismCore;

namespace ELSATIA.MDroid
{
	[Activity (Label = "DatabaseDownloadActivity", ScreenOrientation=ScreenOrientation.Portrait)]			
	public class DatabaseDownloadActivity : ActivityBase, IDataDownloadView
	{
		Button m_downloadButton;
		Button m_closeButton;
		ProgressBar progressView;
		TextView labelProgress;
		TextView m_text;
		TextView downloadDetail;
		ImageView m_promptIcon;
		MapDownloadPresenter presenter;

		public DatabaseDownloadActivity() {

		}

		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);
			// The presenter is fetched and initialised only after base.OnCreate has run.
			presenter = GetPresenter<MapDownloadPresenter> ();
			presenter.InitializeWithView (this);
		}

		/// <summary>
		/// Back is ignored while the close button is disabled, so anything that disables that
		/// button also blocks leaving with back.
		/// </summary>
		public override void OnBackPressed ()
		{
			if (m_closeButton.Enabled) {
				base.OnBackPressed ();
			}
		}

		public override void CreateUIControls ()
		{
			BaseLayout.SetBackgroundResource(Resource.Drawable.background_color);
			BaseLayout.SetPadding(10.Dip(), 0, 10.Dip(), 0);

			m_promptIcon = new ImageView(this);
			m_promptIcon.SetImageResource(Resource.Drawable.prompt_icon);
			m_promptIcon.LayoutParameters = new ViewGroup.LayoutParams (43.Dip (), 55.Dip ());

			m_downloadButton = NewButton (Services.GetText ("ButtonDownload"));
			labelProgress = new TextView (this);
			downloadDetail = new TextView (this);
			downloadDetail.Gravity = GravityFlags.Center;
			ViewStyle.NewTextStyle (
				12,
				Color.White,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (downloadDetail);

			m_closeButton = NewButton (Services.GetText ("UpdateLater"));
			m_text = new TextView (this);
			m_text.SetBackgroundColor (Color.Transparent);
			m_text.Text = Services.GetText ("PromptDownloadMap");
			m_text.Gravity = GravityFlags.Center;
			ViewStyle.NewTextStyle (
				14,
				Color.White,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (m_text);

			// Horizontal bar whose width is the screen width less 40 dip; 20 dip of that is taken
			// by the BaseLayout side padding.
			progressView = new ProgressBar (this, null, Android.Resource.Attribute.ProgressBarStyleHorizontal);
			progressView.LayoutParameters = new ViewGroup.LayoutParams (this.GetScreenWidth () - 40.Dip (), ViewGroup.LayoutParams.WrapContent);
		}

		Button NewButton (string text) {
			var result = new Button (this);
			ViewStyle.OrangeButton (result);
			result.Text = text;
			result.LayoutParameters = new ViewGroup.LayoutParams (100.Dip (), 40.Dip ());
			ViewStyle.NewTextStyle (
				14,
				Color.White,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (result);

			// Text colour state list: white when enabled and gray when disabled, so a disabled
			// button looks dimmed.
			StateResourceMap disabled = new StateResourceMap();
			disabled.Enabled = (int)Color.White;
			disabled.Disabled = (int)Color.Gray;
			result.SetTextColor (disabled.ToColorStateList());
			return result;
		}

		public override void UpdateLayout ()
		{
			BaseLayout.CenterOnTop (m_promptIcon, 20);
			BaseLayout.CenterUnder (m_text, m_promptIcon, 20);
			BaseLayout.CenterUnder (progressView, m_text, 25);
			BaseLayout.CenterUnder (downloadDetail, progressView, 10);
			BaseLayout.CenterUnder (labelProgress, downloadDetail, 10);
			// Both buttons are pinned to the bottom corners, close on the left and download on the
			// right.
			BaseLayout.MoveToBottomLeft (m_closeButton, 15, 30);
			BaseLayout.MoveToBottomRight (m_downloadButton, 15, 30);
		}

		/// <summary>
		/// Empty; all placement happens in UpdateLayout.
		/// </summary>
		public void AdjustLayout ()
		{
		}

		#region IDataDownloadView Members

		/// <summary>
		/// Each property wraps a native widget through Adapters, so the presenter works with
		/// platform-neutral interfaces.
		/// </summary>
		public NorleVel.Core.UIAdapter.IProgressView Progress {
			get {
				return Adapters.GetProgressView(progressView);
			}
		}

		public NorleVel.Core.UIAdapter.ILabel ProgressLabel {
			get {
				return Adapters.GetLabel (labelProgress);
			}
		}

		public NorleVel.Core.UIAdapter.IButton DownloadButton {
			get {
				return Adapters.GetButton (m_downloadButton);
			}
		}

		public NorleVel.Core.UIAdapter.IButton CancelButton {
			get {
				return Adapters.GetButton (m_closeButton);
			}
		}

		public NorleVel.Core.UIAdapter.ITextBox DownloadDetail {
			get {
				return Adapters.GetText (downloadDetail);
			}
		}

		#endregion
	}
}
