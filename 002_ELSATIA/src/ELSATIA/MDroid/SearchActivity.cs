/*
 * Shows a search screen as a modal: an orange header with a close button and a search field, and a
 * result list underneath. CreateUIControls gets SearchPresenter, builds the header and a
 * LoadingView, and passes that view together with the presenter's ListPresenter into
 * SearchListView. It then initialises the presenter with this activity. The search field reaches
 * the presenter through the SearchBox adapter, and the close button dismisses the modal through
 * the shared view flow.
 */
namespace ELSATIA.MDroid
{
	using System;
	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics;
	using Android.Widget;
	using Android.Views;

	using NorleVel.Core.MDroid;
	using NorleVel.Core.UIAdapter;
	
	using Android.Views.InputMethods;

	[Activity(Label = "SearchActivity", ScreenOrientation = ScreenOrientation.Portrait)]
	public class SearchActivity : NorleVel.Core.MDroid.ActivityBase, ISearchView
	{

		SearchListView resultList;
		SearchPresenter presenter;
		private LoadingView activityView;
		Header header;

		#region ISearchView implementation

		public override void CreateUIControls ()
		{
			this.presenter = GetPresenter<SearchPresenter> ();
			header = new Header (this, 44);
			BaseLayout.AddView (header);

			// The same LoadingView is exposed here as ActivityView and is also given to the list,
			// so the activity and the list report progress through one view.
			this.activityView = new LoadingView(this, BaseLayout);
			this.activityView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			this.resultList = new SearchListView (this, this.presenter.ListPresenter, this.activityView);
			this.resultList.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			BaseLayout.AddView (this.resultList);

			header.CloseButton.Click += OnCloseButtonTouched;
			
			// Called after the header exists, so SearchBox can wrap the search field when the
			// presenter reads it.
			this.presenter.InitializeWithView (this);
		}

		void OnCloseButtonTouched (object sender, EventArgs e)
		{
			TourismCore.Services.ViewFlow.DismissModal (true);
		}

		public override void UpdateLayout ()
		{
			this.BaseLayout.MoveToTopLeft(this.header, 0, 0);
			// The list goes directly under the 44-tall header with no gap.
			this.BaseLayout.CenterUnder (this.resultList, this.header, 0);
		}

		public IActivityView ActivityView {
			get { return this.activityView; }
		}

		public IInputBox SearchBox {
			get { return this.Adapters.GetInput(this.header.SearchField); }
		}

		#endregion

		/// <summary>
		/// A fixed-height bar that holds the close button on the left and the search field on the
		/// right, both vertically centred.
		/// </summary>
		class Header : RelativeLayout
		{
			public Header(Context ctx, int height) : base(ctx)
			{
				this.SetBackgroundColor(Color.Pink);
				this.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, height.Dip());
				this.SetBackgroundColor(ViewStyle.CustomColor.Orange);

				this.SearchField = CreateSearchTextField ();
				this.AddView (this.SearchField);

				this.CloseButton = new ImageButton (this.Context);
				this.CloseButton.LayoutParameters = new ViewGroup.LayoutParams (40.Dip (), 31.Dip ());
				this.CloseButton.SetBackgroundColor (Color.Transparent);
				
				// Enabled and Pressed point to the same drawable, so the icon looks the same when
				// it is pressed.
				var buttonIcon = new StateResourceMap ();
				
				buttonIcon.Enabled = Resource.Drawable.closesearchbutton;
				buttonIcon.Pressed = Resource.Drawable.closesearchbutton;
				
				this.CloseButton.SetImageDrawable (buttonIcon.ToStateListDrawable ());
				
				this.CenterOnLeft (this.CloseButton, 5);
				this.CenterOnRight (this.SearchField, 10);
			}

			internal InputBox SearchField { get; set; }
			internal ImageButton CloseButton { get; set; }

			/// <summary>
			/// Creates a 260 by 40 single-line InputBox that fits inside the 44-tall header.
			/// </summary>
			InputBox CreateSearchTextField()
			{
				var ib = new InputBox (Context);
				ViewStyle.InputBox (ib, false);
				ib.SetSingleLine ();
				ib.LayoutParameters = new ViewGroup.LayoutParams (260.Dip (), 40.Dip ());
				return ib;
			}
		}
	}
}
