/*
 * Hosts the full-screen slideshow in a landscape activity. CreateUIControls fetches the
 * DiaporamaPresenter, builds the DiaporamaDetailView, binds the presenter to it and wires a fling
 * detector so horizontal flings call the view's swipe handlers. Lifecycle callbacks are forwarded
 * to the view, which passes them on to its map view; all of them except OnDestroy return early
 * when the view has not been built.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;

namespace ELSATIA.MDroid
{
    [Activity(Label = "DiaporamaDetailActivity", ScreenOrientation = ScreenOrientation.Landscape)]
    public class DiaporamaDetailActivity : MapActivityBase
    {
        private DiaporamaDetailView view;
        private DiaporamaPresenter presenter;

        private GestureDetector gestureDetector;
        private FlingListener flingListener;

        // CTOR

        public DiaporamaDetailActivity()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            // Set before base.OnCreate so the window is full screen from the start.
            this.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
            base.OnCreate(bundle);

            // The view exists only once CreateUIControls has run; OnCreate then hands it the
            // bundle, which also creates its map view.
            if (this.view == null) return;
            this.view.OnCreate(bundle);
        }

        protected override void OnDestroy()
        {
            // Slides are released before the map view is destroyed.
            this.view.Clean();
            this.view.OnDestroy();
            base.OnDestroy();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Every touch reaches the gesture detector first; its result is ignored and the base
            // handler decides the return value.
            this.gestureDetector.OnTouchEvent(e);

            bool ret = base.OnTouchEvent(e);
            return ret;
        }

        public override void CreateUIControls()
        {
            this.presenter = this.GetPresenter<DiaporamaPresenter>();

            ViewStyle.SetDefaultBackground(this.BaseLayout);
            // The view reads the presenter in its constructor, so the presenter is fetched first.
            this.view = new DiaporamaDetailView(this, this.presenter);
            this.view.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);

            this.presenter.InitializeWithView(this.view);

            this.flingListener = new FlingListener();

            this.gestureDetector = new GestureDetector(this, this.flingListener);

            // A left fling advances the slideshow and a right fling goes back.
            this.flingListener.LeftSwipe = this.view.LeftSwipe;
            this.flingListener.RightSwipe = this.view.RightSwipe;
        }

        public override void UpdateLayout()
        {
            this.BaseLayout.MoveToTopLeft(this.view, 0, 0);
        }

        // Overrides to Android Activity - Saving instance state
        public override void OnLowMemory()
        {
            base.OnLowMemory();

            if (this.view == null) return;
            this.view.OnLowMemory();
        }

        protected override void OnPause()
        {
            base.OnPause();

            if (this.view == null) return;
            this.view.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (this.view == null) return;
            this.view.OnResume();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            if (this.view == null) return;
            this.view.OnSaveInstanceState(outState);
        }
    }

    /// <summary>
    /// Turns a fling into a swipe callback by comparing only the X positions of the down and up
    /// events; velocities are not consulted.
    /// </summary>
    class FlingListener : GestureDetector.SimpleOnGestureListener
    {
        public Action LeftSwipe;
        public Action RightSwipe;
        // ctor
        public FlingListener()
        {
        }

        // methods 
        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            try
            {
                // Finger moved right, say from x 100 to x 400: RightSwipe; moved left: LeftSwipe.
                // Equal X runs neither but still consumes the fling.
                if (e1.GetX() < e2.GetX())
                {
                    if (this.RightSwipe != null) this.RightSwipe();
                    return true;
                }
                else if (e1.GetX() > e2.GetX())
                {
                    if (this.LeftSwipe != null) this.LeftSwipe();
                    return true;
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception while handling, including one thrown by a callback, reports the
                // fling as not handled.
                return false;
            }
        }
    }
}
