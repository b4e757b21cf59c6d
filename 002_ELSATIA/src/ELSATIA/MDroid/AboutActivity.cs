/*
 * Android activity that shows a portrait about screen: a top bar with an empty title, and under it
 * a tab bar holding three views, each built with its own presenter. CreateUIControls builds the
 * controls, and UpdateLayout then stacks the tab bar directly under the top bar.
 */
using NorleVel.Core.MDroid;
using Android.App;
using Android.Widget;
using Android.Content.PM;

namespace ELSATIA.MDroid
{
    [Activity (Label = "AboutActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class AboutActivity : ActivityBase
	{
        ActivityBar topBar;

        CustomTabBar tabBar;

        public AboutActivity ()
		{
		}

        public override void CreateUIControls()
        {
            topBar = ViewStyle.NewActivityBar (this, string.Empty);

            tabBar = ViewStyle.NewTabBar (this);
            ViewStyle.SetDefaultBackground (tabBar);
            // The tabs appear in the order of these arguments: credits, then info, then the help
            // view.
            tabBar.SetChilds (
                new AboutCreditView(this, new ELSATIA.AboutCreditPresenter()),
                new AboutInfoView (this, new ELSATIA.AboutInfoPresenter ()),
                new AboutHelpView (this, new ELSATIA.AboutGardanexPresenter())
                );
        }

        public override void UpdateLayout ()
        {
            this.BaseLayout.CenterOnTop (this.topBar);
            this.BaseLayout.CenterUnder (this.tabBar, this.topBar);
        }
    }
}
