/*
 * Shows a screen of LRQ places: a top bar with search and favorite buttons over an
 * LRQPlaceTabListView built around the LRQShowcaseListPresenter from the base activity.
 * UpdateLayout places the list directly under the bar. No filter button or tab bar is used here.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorleVel.Core.MDroid;
using NorleVel.Core.UIAdapter;
using TourismCore;
using Android.Content.Res;
using Android.Media;
using Android.Graphics;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Net;

namespace ELSATIA.MDroid
{
    [Activity(Label = "LRQPlaceActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LRQPlaceActivity : ActivityBase
    {
        ActivityBar topBar;
        LRQPlaceTabListView listView;
        
        public LRQPlaceActivity(): base()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override void CreateUIControls()
        {
            LRQShowcaseListPresenter presenter = GetPresenter<LRQShowcaseListPresenter>();

            topBar = ViewStyle.NewActivityBar(this, "");

            ViewStyle.AddNavBarSearchButton(this, topBar);
            ViewStyle.AddNavBarFavoriteButton(this, topBar);

            // The tab list calls InitializeWithView on the presenter itself, so the activity does
            // not.
            listView = new LRQPlaceTabListView(this, presenter);

        }


        public override void UpdateLayout()
        {
            BaseLayout.CenterOnTop(topBar);
            // Only topBar and listView are positioned, so both must be created in CreateUIControls
            // first.
            BaseLayout.CenterUnder(listView, topBar);
        }

    }
}
