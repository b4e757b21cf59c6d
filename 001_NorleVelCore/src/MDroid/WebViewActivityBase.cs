/*
 * A base activity for an in-app browser. It creates a WebView and a spinning progress bar and
 * routes navigation through CustomWebViewClient, with this activity as its IWebViewDelegate. The
 * start URL comes from a WebViewPresenter. Subclasses add toolbar buttons in CustomizeToolbar and
 * assign topBar, backButton and forwardButton. Page-finished and resource-loaded events hide the
 * progress bar and enable or disable the back and forward buttons as the history allows.
 */
using System;
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Web view base class for in app native browser
    /// </summary>
    public abstract class WebViewActivityBase : ActivityBase, IWebViewDelegate
    {
        protected WebViewActivityBase()
        {
        }

        protected WebViewPresenter Presenter
        {
            get; private set;
        }

        public override void CreateUIControls()
        {
            Presenter = GetPresenter<WebViewPresenter>();

            // Runs before webView exists, so an override may create buttons but must not touch
            // webView at that point.
            CustomizeToolbar();

            progress = new ProgressBar(this);
            progress.Indeterminate = true;
            progress.LayoutParameters = new ViewGroup.LayoutParams(50.Dip(), 50.Dip());

            // Passing this activity as the delegate makes the client call the IWebViewDelegate
            // members below for every navigation.
            var wvc = new CustomWebViewClient(this);
            wvc.PageFinished += HandlePageFinished;
            wvc.ResourceLoaded += HandleLoadResource;

            webView = new WebView(this);
            webView.Settings.JavaScriptEnabled = true;
            // Configure the client to use when opening URLs
            webView.SetWebViewClient(wvc);
            // Сonfigure the webview to allow pinch zoom gestures
            webView.Settings.BuiltInZoomControls = true;
            // Allow use of Flash content
            webView.Settings.PluginsEnabled = true;
            // Make sure the content can find a way to scale to the webview
            webView.Settings.SetSupportZoom(true);
            webView.Settings.UseWideViewPort = true;
            webView.SetVerticalScrollbarOverlay(true);
            //for html5 storage support
            webView.Settings.DomStorageEnabled = true;
            //disable default zoom controls
            if (webView.ZoomControls != null)
                webView.ZoomControls.Visibility = ViewStates.Gone;

            webView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            // Loading starts here, after the client and settings are in place, so the first page
            // already goes through the delegate.
            webView.LoadUrl(Presenter.Url);
        }

        protected ImageButton NewImageButton(Android.Content.Context ctx, Action onClick, int normalImage, int pressedImage, int disabledImage)
        {
            var imageButton = new ImageButton(ctx);

            StateResourceMap stateResourceMap = new StateResourceMap();
            // A zero id leaves that state out of the drawable.
            if (normalImage != 0)
                stateResourceMap.Enabled = normalImage;
                
            if (disabledImage != 0)
                stateResourceMap.Disabled = disabledImage;

            if (pressedImage != 0)
                stateResourceMap.Pressed = pressedImage;

            imageButton.SetImageDrawable(stateResourceMap.ToStateListDrawable());

            imageButton.SetBackgroundColor(Color.Transparent);
            imageButton.SetScaleType(ImageView.ScaleType.CenterInside);
            imageButton.Click += (sender, e) => onClick();

            return imageButton;
        }

        /// <summary>
        /// Use this method to customize toolbar with new buttons
        /// </summary>
        protected virtual void CustomizeToolbar()
        {
        }

        protected void GoBack()
        {
            webView.GoBack();
        }

        protected void Refresh()
        {
            webView.Reload();
        }

        protected void GoForward()
        {
            webView.GoForward();
        }

        private void UpdateToolbarButtons()
        {
            // These buttons are null unless a subclass assigns them, and a null button is simply
            // skipped.
            if (backButton != null)
                backButton.Enabled = webView.CanGoBack();

            if (forwardButton != null)
                forwardButton.Enabled = webView.CanGoForward();
        }

        private void HandlePageFinished(string obj)
        {
            // Hides the spinner on the first finished page; nothing here shows it again.
            progress.Visibility = ViewStates.Gone;
            this.UpdateToolbarButtons();
        }

        private void HandleLoadResource()
        {
            UpdateToolbarButtons();
        }

        #region Fields

        protected WebView webView;

        ProgressBar progress;
        protected ActivityBar topBar;

        protected ImageButton backButton;
        protected ImageButton refreshButton;
        protected ImageButton forwardButton;
        #endregion

        #region View life cycle methods

        public override void UpdateLayout()
        {
            // topBar is assigned only by subclasses.
            BaseLayout.CenterOnTop(topBar);
            BaseLayout.AlignUnder(webView, topBar);
            BaseLayout.Center(progress);
        }

        #endregion

        #region IWebViewDelegate implementation
    
        public virtual bool ShouldLoadUrl(string url)
        {
            // Accepting every URL sends each navigation to LoadUrl below.
            return true;
        }

        public virtual void DidStartLoad(string url)
        {

        }

        public virtual void DidFinishLoad()
        {

        }

        public virtual void DidLoadResource()
        {

        }

        public virtual void DidFailedLoad()
        {

        }

        public virtual bool LoadUrl(string url)
        {
            // Returning true tells the client the load is handled, so the WebView does not load
            // the URL a second time.
            webView.LoadUrl(url);
            return true;
        }
        #endregion
    }
}
