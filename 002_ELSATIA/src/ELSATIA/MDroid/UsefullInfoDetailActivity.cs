/*
 * Shows one useful-info entry: a top bar, a title of up to two lines, and HTML content in a
 * CustomWebView below it. The presenter is fetched and bound in UpdateLayout and reaches the
 * screen through TitleLabel and SetHtmlContent. As the web view's delegate, the activity asks the
 * presenter whether a URL may load, and opens mailto, geo and tel links in outside apps.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using MediaManager;
using ELSATIA.MDroid;
using TourismCore;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using Android.Graphics;

namespace ELSATIA.MDroid
{
    [Activity(Label = "UsefullInfoDetailActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class UsefullInfoDetailActivity : ActivityBase, IUsefullInfoDetailView, IWebViewDelegate
    {
        UsefullInfoDetailPresenter m_presenter;

        ActivityBar topBar;
        TextView m_title;
		CustomWebView m_content;

		int m_topPadding = 16;
		int m_leftPadding = 16;

        public UsefullInfoDetailActivity() : base()
        {
        }

        public override void CreateUIControls()
        {
            topBar = ViewStyle.NewActivityBar(this, "");

            BaseLayout.SetBackgroundColor(ViewStyle.CustomColor.MainBackgroundColor);

            m_title = new TextView(this);
            m_title.SetTextColor(ViewStyle.CustomColor.DarkBlue);
            m_title.SetMaxLines(2);
            m_title.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			m_content = new CustomWebView(this, this);
            m_content.SetBackgroundColor(Android.Graphics.Color.Transparent);

			// Only right padding is set, using m_leftPadding's 16 through Dip().
			m_content.SetPadding (0,0,m_leftPadding.Dip(), 0);

            m_content.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        }

        public override void UpdateLayout()
        {
            // m_presenter is assigned only here, so ShouldLoadUrl needs UpdateLayout to have run
            // first.
            m_presenter = GetPresenter<UsefullInfoDetailPresenter>();
            m_presenter.InitializeWithView(this);

			BaseLayout.CenterOnTop (topBar, 0);

			// The title goes 16 below the top bar and 16 in from the left; the content goes 15
			// below the title.
			BaseLayout.MoveUnder(m_title, topBar, m_topPadding, m_leftPadding);
            BaseLayout.AlignUnder(m_content, m_title, 15);
        }

        public void SetHtmlContent(string html)
        {
            ViewStyle.ApplyStandardHtmlFormat(m_content, html);
        }

        public ILabel TitleLabel
        {
            get
            {
                return Adapters.GetLabel(m_title);
            }
        }

        /// <summary>
        /// The presenter decides whether the web view may load this url.
        /// </summary>
        public bool ShouldLoadUrl(string url)
        {
            return m_presenter.ShouldLoadUrl(url);
        }

        /// <summary>
        /// Returns true once a mailto, geo or tel link has been passed to an outside app, and false
        /// for any other scheme.
        /// </summary>
        public bool LoadUrl(string url)
        {
			string scheme = ResourceString.GetStringUrlScheme (url);

			// manage selected scheme
			if (scheme == "mailto" || scheme == "geo" || scheme == "tel") {

				// StartActivity throws if no installed app handles the intent; the link is then dropped.
				Intent i = new Intent (Intent.ActionView, Android.Net.Uri.Parse (url));
				try {
					StartActivity (i);		
				} catch (ActivityNotFoundException) {
				}
				return true;
			
			} else {
				return false;
			}

        }

        public void DidStartLoad(string url)
        {
        }

        public void DidFinishLoad()
        {
        }

        public void DidFailedLoad()
        {
        }

        public void DidLoadResource()
        {
        }

    }
}
