/*
 * Shows a launch screen with a spinner and a "Loading" label, then hands off to the home screen
 * once app initialization has finished. OnCreate builds the overlay. OnStart either waits on the
 * shared initializer's InitializeDone event or goes on at once if initialization already
 * completed. OnInitializationDone detaches its handler and navigates to HomePresenter through the
 * shared view flow. Because NoHistory is set, the activity is not kept on the back stack after it
 * navigates away.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using NorleVel.Core.DeviceAdapter;
using NorleVel.Core.Mobile;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
	[Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class BootstrapActivity : ActivityBase
	{
        /// <summary>
        /// Read once, when the activity instance is constructed; both label texts pick French only
        /// for LanguageEnum.French and English for every other language.
        /// </summary>
        LanguageEnum lang = DroidDevice.SharedInstance.CurrentLanguage;
		private TextView loadText;
        private ProgressBar progress;
		private LinearLayout loadingContainer;

        public BootstrapActivity() : base()
		{
		}
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

            loadingContainer = new LinearLayout(this);
            loadingContainer.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            loadingContainer.Orientation = Orientation.Vertical;
            loadingContainer.SetGravity(GravityFlags.Center);
            // Alpha 200 of 255 gives a mostly opaque black box behind the spinner and label.
            loadingContainer.SetBackgroundColor(Android.Graphics.Color.Argb(200, 0, 0, 0));
            loadingContainer.SetPadding(9.Dip(), 9.Dip(), 9.Dip(), 9.Dip());
			
			progress = new ProgressBar(this);
			progress.Indeterminate = true;
            progress.LayoutParameters = new LinearLayout.LayoutParams(30.Dip(), 30.Dip());
            loadingContainer.AddView(progress);
			
            loadText = new TextView(this);
            loadText.Text = lang == LanguageEnum.French ? "Chargement ..." : "Loading ..." ;
            loadText.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            loadText.SetTextColor(Android.Graphics.Color.White);
            loadingContainer.AddView(loadText);
			
			BaseLayout.CenterOnBottom(loadingContainer, 15);
		}

		protected override void OnStart()
		{
			base.OnStart();
			if (!ApplicationInitializer.SharedInstance.IsInitialized)
			{
                // Completion arrives later through this event, and the handler removes itself when
                // it fires.
                ApplicationInitializer.SharedInstance.InitializeDone += OnInitializationDone;

                if (!ApplicationInitializer.SharedInstance.IsFirstInstallDone)
                {
                    loadText.Text = lang == LanguageEnum.French ? "Préparation pour premier usage ..." : "Preparing for first usage ...";
                }
			}
			else
			{
				// Initialization finished before this start, so there is no event to wait for and
				// navigation happens at once.
				OnInitializationDone();
			}
		}

        private void OnInitializationDone()
        {
            ApplicationInitializer.SharedInstance.InitializeDone -= OnInitializationDone;

            TourismCore.Services.ViewFlow.NavigateTo(new HomePresenter());    
        }

        public override void CreateUIControls()
        {
            
        }

        public override void UpdateLayout()
        {
            
        }
	}
}
