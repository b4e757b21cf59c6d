/*
 * Popup that shows a filter list under an orange title bar and nearly fills the screen. The
 * constructor sets the popup animation, stores the presenter, makes the window focusable and then
 * builds the layout. The presenter must be stored before Initialize, because the inner
 * FilterListView is created from it. SetTitle works only after construction, since titleView is
 * created in Initialize. Pressing back closes the popup.
 */
using Android.Widget;
using Android.Views;
using NorleVel.Core.MDroid;
using Android.Content;

namespace ELSATIA.MDroid
{
    public class FilterListPicker : PopupView
    {
        LinearLayout innerLayout;
        ActivityBar topBar;
        TextView titleView;
        FilterListView list;
        ELSATIA.FilterListPresenter presenter;


        public FilterListPicker (Context ctx, ELSATIA.FilterListPresenter presenter) : base (ctx)
        {
            AnimationResource = Resource.Style.PopUpAnimation;
            this.presenter = presenter;
            // An Android PopupWindow must be focusable to receive key input, and the back-key
            // handler below relies on that input.
            this.PopWindow.Focusable = true;
            Initialize ();
        }

        public void SetTitle(string title)
        {
            titleView.Text = title;
        }

        protected override void OnBackKeyPressed ()
        {
            Close ();
        }
			
        private void Initialize()
        {
            innerLayout = new LinearLayout (Context);
            innerLayout.Orientation = Orientation.Vertical;
            // The panel is the screen size minus 20 dp of width and 60 dp of height. For example,
            // a 360x640 dp screen gives a 340x580 dp panel.
            innerLayout.LayoutParameters = new ViewGroup.LayoutParams (Context.GetScreenWidth () - 20.Dip (), Context.GetScreenHeight () - 60.Dip ());

            topBar = new ActivityBar (Context);
            topBar.SetBackgroundColor (ViewStyle.CustomColor.Orange);
            topBar.SetPadding (10.Dip (), 0, 0, 0);

            titleView = new TextView (Context);
            ViewStyle.NewTextStyle (19, Android.Graphics.Color.White, "fonts/ProximaNova-Bold.otf").ApplyTo (titleView);
            titleView.Gravity = Android.Views.GravityFlags.CenterVertical;
            // The title text goes into the bar's left slot, where it takes the place of a left
            // button.
            topBar.AddLeftButton (titleView);

            list = new FilterListView (Context, presenter);
            list.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            innerLayout.AddView (topBar);
            innerLayout.AddView (list);

            this.CenterOnBottom (innerLayout);
        }
    }
}
