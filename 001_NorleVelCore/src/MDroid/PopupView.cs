/*
 * An abstract full-screen overlay whose content is this RelativeLayout, shown in a PopupWindow
 * anchored to a parent view. Subclasses prepare content in BeforeShowing, react to Back in
 * OnBackKeyPressed, and may change PopupGravity before Show. Close dismisses the window and raises
 * Closed. Back key presses are caught before the IME sees them and turned into one
 * OnBackKeyPressed call.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;
using NorleVel.Core.MDroid;

namespace NorleVel.Core.MDroid
{
    public abstract class PopupView : global::Android.Widget.RelativeLayout
    {
        #region Construtors
        public PopupView(global::Android.Content.Context ctx)
            : base(ctx)
        {
            PopWindow = new global::Android.Widget.PopupWindow(this);
            PopWindow.Width = Context.GetScreenWidth();
            // Leaves 25dp below full screen height.
            PopWindow.Height = Context.GetScreenHeight() - 25.Dip();

            // Alpha 120 of 255 gives a semi-transparent black that dims whatever lies behind.
            this.SetBackgroundColor(global::Android.Graphics.Color.Argb(120, 0, 0, 0));
            this.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            PopupGravity = global::Android.Views.GravityFlags.Bottom | global::Android.Views.GravityFlags.CenterHorizontal;
        }
        #endregion

        #region Public event
        public event Action<PopupView> Closed;
        #endregion

        #region Public methods

        public void Show(global::Android.Views.View parentView)
        {
            // Because IsShowing is virtual, a subclass override changes this guard too.
            if (IsShowing)
            {
                return;
            }

            // Set before BeforeShowing so subclasses can read ParentView there.
            ParentView = parentView;
            BeforeShowing();
            PopWindow.ShowAtLocation(parentView, PopupGravity, 0, 0);
        }

        public virtual void Close()
        {
            if (PopWindow.IsShowing)
            {
                PopWindow.Dismiss();

                // Closed fires only when Close itself dismisses the window; dismissing it any
                // other way does not raise it.
                if (Closed != null)
                {
                    this.Closed(this);
                }
            }
        }
        #endregion

        #region Public properties

        public virtual bool IsShowing
        {
            get
            {
                return PopWindow.IsShowing;
            }
        }

        public int AnimationResource
        {
            get
            {
                return this.PopWindow.AnimationStyle;
            }
            set
            {
                this.PopWindow.AnimationStyle = value;
            }
        }
        #endregion

        #region Protected properties

        protected global::Android.Widget.PopupWindow PopWindow { get; private set; }

        protected global::Android.Views.GravityFlags PopupGravity { get; set; }

        protected global::Android.Views.View ParentView { get; private set; }

        #endregion

        #region Private fields

        private bool backDownReceived = false;

        #endregion

        #region Android overrides

        public override bool DispatchKeyEventPreIme(KeyEvent e)
        {
            // The Down event is consumed and remembered so the matching Up can be recognised.
            if (e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Down)
            {
                backDownReceived = true;
                return true;
            }

            if (backDownReceived && e.KeyCode == Keycode.Back && e.Action == KeyEventActions.Up)
            {
                // By default this does nothing, so Back leaves the popup open unless a subclass
                // overrides it.
                OnBackKeyPressed();
                backDownReceived = false;
                return true;
            }

            // Any other key event clears the pending Back state, so an Up without a preceding Down
            // is passed on.
            backDownReceived = false;

            return base.DispatchKeyEventPreIme(e);
        }

        #endregion

        #region Aditional methods

        protected virtual void OnBackKeyPressed()
        {

        }
        protected virtual void BeforeShowing()
        {

        }
        #endregion
    }
}
