/*
 * Builds three tab pages for an about section. Each is a TabBarChildViewBase that places a
 * ScrollView inside itself and stacks its content within it. AboutCreditView lays out titled logo
 * sections and an HTML photo credit web view, and registers each logo button in a dictionary so
 * its presenter can later fetch them by AboutButtons key. AboutHelpView shows a logo, a support
 * mail button and a hidden tap area that reveals version and package details, and it builds a send
 * intent when its presenter asks for mail. AboutInfoView shows a localized title, logo and text.
 * In the two views that keep a presenter, the presenter is initialised only after the controls
 * exist, so its calls back into the view find finished widgets.
 */
using System;
using System.Linq;
using NorleVel.Core;
using NorleVel.Core.MDroid;
using NorleVel.Core.DeviceAdapter;
using System.Collections.Generic;
using Android.Webkit;
using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using TourismCore;



namespace ELSATIA.MDroid
{

	/// <summary>
	/// Credits tab page. It passes itself as the delegate of its web view, so link decisions from
	/// the photo credit HTML come back through the IWebViewDelegate members below.
	/// </summary>
	public class AboutCreditView : TabBarChildViewBase, IAboutCreditView, IWebViewDelegate
	{
		/// <summary>
		/// Receives this view once all controls are built, and decides which web view URLs may
		/// load.
		/// </summary>
		AboutCreditPresenter m_presenter;
		ScrollView scrollView;
		LinearLayout mainLayout;
		CustomWebView m_webView;
		/// <summary>
		/// Logo buttons keyed by AboutButtons, filled by MakeButton and MakeTableButton and read by
		/// GetButtonWithLink. Entries are added with Dictionary.Add, so building a second button
		/// with a key already present throws ArgumentException.
		/// </summary>
		Dictionary<AboutButtons, ImageButton> m_officialAppBtns;

		public AboutCreditView (Android.Content.Context ctx, AboutCreditPresenter presenter) : base (ctx)
		{
			m_presenter = presenter;
			m_officialAppBtns = new Dictionary<AboutButtons, ImageButton> ();
			CreateUIControls ();
		}

		/// <summary>
		/// Each Add*Block call appends one section to mainLayout, so the call order here is the
		/// top-to-bottom order on screen. The presenter comes last because it reads buttons through
		/// GetButtonWithLink, which needs every key already registered.
		/// </summary>
		void CreateUIControls ()
		{
			CreateMainLayout ();
			AddHeader ();
			AddRealisationBlock ();
			AddCldBlock ();
			AddMajorPartnersBlock ();
			AddMinorPartnersBlock ();
			AddGardanexBlock ();
			AddAmalgameBlock ();
			AddCreditsBlock ();
			m_presenter.InitializeWithView (this);
		}

		/// <summary>
		/// The scroll view fills this view and holds one vertical LinearLayout that grows with its
		/// content. The 60 dip bottom padding leaves empty space below the last section.
		/// </summary>
		void CreateMainLayout ()
		{
			scrollView = new ScrollView (Context);
			scrollView.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			scrollView.VerticalFadingEdgeEnabled = false;
			this.AddView (scrollView);

			mainLayout = new LinearLayout (Context);
			mainLayout.Orientation = Android.Widget.Orientation.Vertical;
			mainLayout.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			mainLayout.SetPadding (6.Dip (), 10.Dip (), 6.Dip (), 60.Dip ());
			scrollView.AddView (mainLayout);
		}

		/// <summary>
		/// Appends a new RelativeLayout to the end of mainLayout and returns it, with 20 dip of
		/// bottom padding to separate it from the next section. Callers then position children in
		/// it with CenterOnTop and CenterUnder.
		/// </summary>
		RelativeLayout CreateSection ()
		{
			RelativeLayout section = new RelativeLayout (Context);
			section.SetPadding (0, 0, 0, 20.Dip ());
			mainLayout.AddView (section);
			return section;
		}

		/// <summary>
		/// A separator that spans the full width and is 10 dip tall; each logo section places one
		/// under its content.
		/// </summary>
		View NewFooterLine ()
		{
			return new FilterSeparator (Context) {
				LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, 10.Dip ())
			};
		}
		 
		void AddHeader ()
		{
			// Size 18 centred heading, alone in the first section.
			var section = CreateSection ();
			var header = new TextView (Context);
			ViewStyle.NewTextStyle (
				18,
				ViewStyle.CustomColor.DarkBlue,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (header);
			header.Gravity = Android.Views.GravityFlags.Center;
			header.Text = Services.GetText ("AboutTitleApp");
			section.CenterOnTop (header);
		}

		/// <summary>
		/// The French logo is used only for LanguageEnum.French; every other language falls back to the
		/// English logo. Both branches register the same AboutButtons.ELSATIA key.
		/// </summary>
		void AddRealisationBlock ()
		{
			var section = CreateSection ();
			TextView title = NewSectionTitle (Services.GetText ("AboutRealisation"));
			// Caps the title width at 260 dip, so a long localized title wraps rather than
			// spanning the screen.
			title.SetMaxWidth (260.Dip ());
			ImageButton tourismTortezoLogo;
			switch (Services.PreferedLanguage) {
			case LanguageEnum.French:
				tourismTortezoLogo = MakeButton (AboutButtons.ELSATIA, Resource.Drawable.about_elsatia_logo, 200, 80);
				break;
			default:
				tourismTortezoLogo = MakeButton (AboutButtons.ELSATIA, Resource.Drawable.about_elsatia_logo_en, 200, 80);
				break;
			}
			section.CenterOnTop (title);
			// Stacks title at the top, logo 5 below it, then the separator 5 below the logo; the
			// other logo sections repeat this pattern.
			section.CenterUnder (tourismTortezoLogo, title, 5);
			section.CenterUnder (NewFooterLine (), tourismTortezoLogo, 5);
		}

		void AddCldBlock ()
		{
			var section = CreateSection ();
			TextView title = NewSectionTitle (Services.GetText ("AboutCollaboration"));
			// Fixed logo size of 180 by 100 dip.
			ImageButton cldLogo = MakeButton (AboutButtons.CLD, Resource.Drawable.about_cld_logo, 180, 100);
			section.CenterOnTop (title);
			section.CenterUnder (cldLogo, title, 5);
			section.CenterUnder (NewFooterLine (), cldLogo, 5);
		}

		void AddMajorPartnersBlock ()
		{
			// Four partner logos go into a two-by-two table with each row centred. The table
			// buttons get no explicit size, so the row's layout decides it.
			var section = CreateSection ();
			TextView title = NewSectionTitle (Services.GetText ("AboutPartners"));

			TableRow firstRow = new TableRow (Context);
			firstRow.SetGravity (GravityFlags.Center);
			firstRow.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			firstRow.AddView (MakeTableButton (AboutButtons.Canada, Resource.Drawable.about_ministre_logo));
			firstRow.AddView (MakeTableButton (AboutButtons.GouvQc, Resource.Drawable.about_mtq_logo));

			TableRow secondRow = new TableRow (Context);
			secondRow.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			secondRow.SetGravity (GravityFlags.Center);
			secondRow.AddView (MakeTableButton (AboutButtons.CapitalDesk, Resource.Drawable.about_capital_desk_logo));
			secondRow.AddView (MakeTableButton (AboutButtons.CityQc, Resource.Drawable.about_ville_logo));

			TableLayout logoTable = new TableLayout (Context);
			logoTable.LayoutParameters = new TableLayout.LayoutParams (TableLayout.LayoutParams.MatchParent, TableLayout.LayoutParams.WrapContent);
			logoTable.AddView (firstRow);
			logoTable.AddView (secondRow);

			section.CenterOnTop (title);
			section.CenterUnder (logoTable, title, 5);
			section.CenterUnder (NewFooterLine (), logoTable, 5);
		}

		void AddMinorPartnersBlock ()
		{
			// Four logos of 70 by 80 dip each share one horizontal row, 280 dip of logos with no
			// wrapping.
			var section = CreateSection ();
			TextView title = NewSectionTitle (Services.GetText ("AboutOtherPartners"));

			LinearLayout logoHolder = new LinearLayout (Context);
			logoHolder.Orientation = Android.Widget.Orientation.Horizontal;
			logoHolder.AddView (MakeButton (AboutButtons.CoteDeBeaupre, Resource.Drawable.about_leb_logo, 70, 80));
			logoHolder.AddView (MakeButton (AboutButtons.IleOrleans, Resource.Drawable.about_cio_logo, 70, 80));
			logoHolder.AddView (MakeButton (AboutButtons.JacquesCartier, Resource.Drawable.about_pic_logo, 70, 80));
			logoHolder.AddView (MakeButton (AboutButtons.Portneuf, Resource.Drawable.about_pdp_logo, 70, 80));

			section.CenterOnTop (title);
			section.CenterUnder (logoHolder, title, 5);
			section.CenterUnder (NewFooterLine (), logoHolder, 5);
		}

		void AddGardanexBlock ()
		{
			var section = CreateSection ();
			TextView title = NewSectionTitle (Services.GetText ("AboutMadeBy"));
			// Same 180 by 100 dip logo size as the other single-logo sections.
			ImageButton gardanexLogo = MakeButton (AboutButtons.Gardanex, Resource.Drawable.about_gardanex_logo, 180, 100);
			section.CenterOnTop (title);
			section.CenterUnder (gardanexLogo, title, 5);
			section.CenterUnder (NewFooterLine (), gardanexLogo, 5);
		}

		void AddAmalgameBlock ()
		{
			var section = CreateSection ();
			TextView title = NewSectionTitle (Services.GetText ("AboutMadeWith"));
			// Same 180 by 100 dip logo size as the other single-logo sections.
			ImageButton amalgameLogo = MakeButton (AboutButtons.Amalgame, Resource.Drawable.about_amalgame_logo, 180, 100);
			section.CenterOnTop (title);
			section.CenterUnder (amalgameLogo, title, 5);
			section.CenterUnder (NewFooterLine (), amalgameLogo, 5);
		}

		/// <summary>
		/// Unlike the logo sections, this title is left aligned and size 18, and no separator
		/// follows. The content is localized HTML shown in a web view.
		/// </summary>
		void AddCreditsBlock ()
		{
			var section = CreateSection ();
			var title = new TextView (Context);
			title.Text = Services.GetText ("AboutTitlePhotoCredit");
			title.Gravity = GravityFlags.Left;
			ViewStyle.NewTextStyle (
				18,
				ViewStyle.CustomColor.DarkBlue,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (title);

			m_webView = new CustomWebView (Context, this);
			// Transparent background so the page behind shows through the HTML.
			m_webView.SetBackgroundColor (Android.Graphics.Color.Transparent);
			m_webView.SetPadding (0, 0, 0, 10);
			m_webView.LayoutParameters = new ViewGroup.LayoutParams (
				ViewGroup.LayoutParams.MatchParent,
				ViewGroup.LayoutParams.MatchParent
			);

			section.MoveToTopLeft (title);
			section.CenterUnder (m_webView, title, 7);
			// Must run after m_webView is assigned, since SetHtmlContent writes into that field.
			SetHtmlContent (Services.GetText ("AboutPhotoCredit"));
		}

		/// <summary>
		/// Centred, size 15, dark blue title style shared by the logo sections.
		/// </summary>
		TextView NewSectionTitle (string text) {
			var result = new TextView (Context);
			result.Text = text;
			result.Gravity = GravityFlags.Center;
			ViewStyle.NewTextStyle (
				15,
				ViewStyle.CustomColor.DarkBlue,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (result);
			return result;
		}

		/// <summary>
		/// Like MakeButton but without layout parameters, for use inside a TableRow. It also
		/// registers the button under identifier.
		/// </summary>
		ImageButton MakeTableButton (AboutButtons identifier, int image)
		{
			var result = new ImageButton (Context);
			result.SetImageResource (image);
			result.SetBackgroundColor (Android.Graphics.Color.Transparent);
			m_officialAppBtns.Add (identifier, result);
			return result;
		}

		/// <summary>
		/// width and height are passed through Dip(), so a call such as 180, 100 gives the logo
		/// size used by the single-logo sections. The button is also registered under identifier.
		/// </summary>
		ImageButton MakeButton (AboutButtons identifier, int image, int width, int height)
		{
			var result = new ImageButton (Context);
			result.SetImageResource (image);
			result.SetBackgroundColor (Android.Graphics.Color.Transparent);
			result.LayoutParameters = new ViewGroup.LayoutParams (width.Dip (), height.Dip ());
			m_officialAppBtns.Add (identifier, result);
			return result;
		}

		#region IWebViewDelegate implementation

		/// <summary>
		/// Link decisions are left entirely to the presenter's ShouldLoadUrl.
		/// </summary>
		public bool ShouldLoadUrl (string url)
		{
			return m_presenter.ShouldLoadUrl (url);
		}

		/// <summary>
		/// Returns true without doing anything else; the remaining delegate callbacks are empty.
		/// </summary>
		public bool LoadUrl (string url)
		{
			return true;
		}

		public void DidStartLoad (string url) {
		}

		public void DidFinishLoad ()
		{
		}

		public void DidFailedLoad ()
		{
		}

		public void DidLoadResource ()
		{
		}
		#endregion

		#region ITabBarChildView implementation

		/// <summary>
		/// The selected icon is the same as the normal icon, so the tab image does not change on
		/// selection.
		/// </summary>
		public override TabBarConfig GetTabConfig ()
		{
			TabBarConfig tabConfig = ViewStyle.NewTabBarConfig ();
			tabConfig.TabText = Services.GetText ("TabCredits");
			tabConfig.NormalImageId = Resource.Drawable.credits;
			tabConfig.SelectedImageId = tabConfig.NormalImageId;
			return tabConfig;
		}

		#endregion

		#region IAboutCreditView Members

		/// <summary>
		/// Wraps the registered native button in the shared button adapter. An identifier that was
		/// never registered raises KeyNotFoundException from the dictionary indexer.
		/// </summary>
		public NorleVel.Core.UIAdapter.IButton GetButtonWithLink (AboutButtons identifier)
		{
			return Adapters.GetButton (m_officialAppBtns [identifier]);
		}

		#endregion

		/// <summary>
		/// Hands the raw localized HTML to ViewStyle's shared formatting for m_webView.
		/// </summary>
		void SetHtmlContent(string html) 
		{
			ViewStyle.ApplyStandardHtmlFormat(m_webView, html);
		}
	}

	/// <summary>
	/// Help tab page with a logo button, a support mail button and a hidden button that reveals
	/// version and package details.
	/// </summary>
	public class AboutHelpView : TabBarChildViewBase, IAboutGardanexView
	{
		AboutGardanexPresenter m_presenter;
		ScrollView scrollView;
		LinearLayout mainLayout;
		ImageButton mailButton;
		ImageButton logoButton;
		TextView m_titleLabel;
		TextView comments;

		/// <summary>
		/// Transparent 50 by 10 dip button with no text, so it works as an invisible tap area;
		/// tapping it fills packageInfo.
		/// </summary>
		Button packageButton;
		TextView packageInfo;


		public AboutHelpView (Android.Content.Context ctx, AboutGardanexPresenter presenter) : base (ctx)
		{
			m_presenter = presenter;
			CreateUIControls ();
		}

		/// <summary>
		/// CreatePackageInfo runs before CreateContent, so the hidden button is the first child, at
		/// the top of mainLayout above the title. The presenter comes last so that GardanexBtn and
		/// ContactBtn wrap buttons that already exist.
		/// </summary>
		void CreateUIControls ()
		{
			CreateMainLayout ();
			CreatePackageInfo ();
			CreateContent ();

			m_presenter.InitializeWithView (this);
		}

		void CreateMainLayout ()
		{
			scrollView = new ScrollView (Context);
			scrollView.VerticalFadingEdgeEnabled = false;
			scrollView.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			this.AddView (scrollView);

			mainLayout = new LinearLayout (Context);
			mainLayout.Orientation = Android.Widget.Orientation.Vertical;
			// Horizontal centring places the wrap-content children in the middle of the column.
			mainLayout.SetGravity (GravityFlags.CenterHorizontal);
			mainLayout.SetPadding (6.Dip (), 0, 6.Dip (), 60.Dip ());
			mainLayout.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			scrollView.AddView (mainLayout);
		}

		void CreateContent ()
		{
			m_titleLabel = new TextView (Context);
			ViewStyle.NewTextStyle(
				18,
				ViewStyle.CustomColor.DarkGray,
				"fonts/ProximaNova-Bold.otf"
			).ApplyTo(m_titleLabel);
			// The title is limited to two lines, with 40 dip of space above it.
			m_titleLabel.SetMaxLines (2);
			m_titleLabel.Gravity = GravityFlags.Center;
			m_titleLabel.Text = Services.GetText ("AboutTitleRealisationOf");
			m_titleLabel.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			m_titleLabel.SetPadding (0, 40.Dip (), 0, 0);
			mainLayout.AddView (m_titleLabel);

			logoButton = new ImageButton (Context);
			logoButton.SetImageResource (Resource.Drawable.about_velrivio_logo);
			logoButton.SetBackgroundColor (Android.Graphics.Color.Transparent);
			logoButton.SetPadding (0, 15.Dip (), 0, 0);
			mainLayout.AddView (logoButton);

			comments = new TextView (Context);
			ViewStyle.NewTextStyle(
				13,
				ViewStyle.CustomColor.DarkGray,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo(comments);
			comments.Text = Services.GetText ("AboutTitleGetSupport");
			comments.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			comments.SetPadding (0, 30.Dip (), 0, 0);
			mainLayout.AddView (comments);

			mailButton = new ImageButton (Context);
			mailButton.SetImageResource (Resource.Drawable.about_support_btn);
			mailButton.SetBackgroundColor (Android.Graphics.Color.Transparent);
			mailButton.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			mailButton.SetPadding (0, 10.Dip (), 0, 0);
			mainLayout.AddView (mailButton);

			// Stays empty until the hidden button is tapped.
			packageInfo = new TextView (Context);
			packageInfo.LayoutParameters = new RelativeLayout.LayoutParams (
				RelativeLayout.LayoutParams.WrapContent,
				RelativeLayout.LayoutParams.WrapContent);
			packageInfo.SetTextColor (Android.Graphics.Color.Black);
			packageInfo.SetPadding (0, 30.Dip (), 0, 0);
			mainLayout.AddView (packageInfo);
		}

		private void CreatePackageInfo()
		{
			packageButton = new Button (Context);
			packageButton.LayoutParameters = new RelativeLayout.LayoutParams (50.Dip(), 10.Dip());
			packageButton.SetBackgroundColor (Android.Graphics.Color.Transparent);
			packageButton.Click += OnPackageButtonClick;
			mainLayout.AddView (packageButton);
		}

		/// <summary>
		/// Produces two lines: the application version, then the current packages joined by ", ".
		/// For example, version 1.2 with packages A and B gives "1.2\nA, B"; with no packages the
		/// second line is empty.
		/// </summary>
		private void OnPackageButtonClick(object sender, EventArgs e)
		{
			var packages = Services.WebPackage.GetCurrentPackages ().ToArray ();
			var packageAsString = String.Join (", ", packages);
			packageInfo.Text = String.Join ("\n", new String[] {Services.Device.ApplicationVersion,
				packageAsString});
		}

		#region ITabBarChildView implementation

		public override TabBarConfig GetTabConfig ()
		{
			TabBarConfig tabConfig = ViewStyle.NewTabBarConfig ();
			tabConfig.TabText = Services.GetText ("TabHelp");
			tabConfig.NormalImageId = Resource.Drawable.help;
			tabConfig.SelectedImageId = tabConfig.NormalImageId;
			return tabConfig;
		}
		#endregion




		#region IAboutGardanexView implementation

		/// <summary>
		/// Empty; nothing is prepared before SendMail.
		/// </summary>
		public void SetupMail ()
		{
		}

		/// <summary>
		/// Builds an ACTION_SEND intent from the presenter's recipients, CC list and title. The
		/// body holds only device details, leaving the message itself for the user to write.
		/// </summary>
		public void SendMail (MailViewPresenter mailPresenter)
		{
			Intent email = new Intent (Android.Content.Intent.ActionSend);
			email.SetType ("plain/text");
			// The body reads as OS family and system version on the first line, manufacturer and
			// hardware type on the second, then a blank line where the user's text starts.
			String metaData = String.Format ("{0} {1} \n{2} {3} \n\n", Services.Device.OSFamily, Services.Device.SystemVersionString, Services.Device.Manufacturer,
				Services.Device.HardwareType);
			email.PutExtra (Intent.ExtraEmail, mailPresenter.Recipients.ToArray ());
			email.PutExtra (Intent.ExtraCc, mailPresenter.CcRecipients.ToArray());
			email.PutExtra (Intent.ExtraSubject, mailPresenter.Title);
			email.PutExtra (Intent.ExtraText, metaData);
			// Started directly with no chooser wrapped around it, so the platform picks or asks
			// which app handles it.
			base.Context.StartActivity (email);
		}

		/// <summary>
		/// Both properties wrap the native buttons as generic IButton objects so the presenter can
		/// attach behaviour.
		/// </summary>
		public NorleVel.Core.UIAdapter.IButton GardanexBtn {
			get {
				return Adapters.GetButton (logoButton);
			}
		}

		public NorleVel.Core.UIAdapter.IButton ContactBtn {
			get {
				return Adapters.GetButton (mailButton);
			}
		}

		#endregion
	}

	/// <summary>
	/// Info tab describing ELSATIA. The presenter argument is accepted but never stored or
	/// initialised.
	/// </summary>
	public class AboutInfoView : TabBarChildViewBase, IAboutInfoView
	{
		ScrollView scrollView;
		RelativeLayout mainLayout;

		/// <summary>
		/// Builds its controls at once.
		/// </summary>
		public AboutInfoView (Android.Content.Context ctx, AboutInfoPresenter presenter) : base (ctx)
		{
			CreateUIControls ();
		}

		void CreateUIControls ()
		{
			CreateMainLayout ();
			CreateContent ();
		}

		void CreateMainLayout ()
		{
			scrollView = new ScrollView (Context);
			scrollView.VerticalFadingEdgeEnabled = false;
			scrollView.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			this.AddView (scrollView);

			// A RelativeLayout here, unlike the LinearLayout of the other tabs, because children
			// are positioned relative to each other with CenterOnTop and CenterUnder.
			mainLayout = new RelativeLayout (Context);
			mainLayout.SetGravity (GravityFlags.CenterHorizontal);
			mainLayout.SetPadding (10.Dip (), 0, 6.Dip (), 60.Dip ());
			mainLayout.LayoutParameters = new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			scrollView.AddView (mainLayout);
		}

		void CreateContent ()
		{
			var titleLabel = new TextView (Context);
			ViewStyle.NewTextStyle (
				18,
				ViewStyle.CustomColor.DarkBlue,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (titleLabel);
			titleLabel.SetMaxLines (2);
			titleLabel.Gravity = GravityFlags.Center;
			titleLabel.Text = Services.GetText ("AboutTitleELSATIA");

			var companyLogo = new ImageView (Context);
			// The French image is shown only for LanguageEnum.French; every other language gets the
			// English image.
			switch (Services.PreferedLanguage) {
			case LanguageEnum.French:
				companyLogo.SetImageResource (Resource.Drawable.to_tortezo_logo);
				break;
			default:
				companyLogo.SetImageResource (Resource.Drawable.to_tortezo_logo_en);
				break;
			}


			var companyInfos = new TextView (Context);
			ViewStyle.NewTextStyle (
				14,
				ViewStyle.CustomColor.DarkGray,
				"fonts/ProximaNova-Light.otf"
			).ApplyTo (companyInfos);
			// Adds 2 extra pixels between lines with a multiplier of 1, i.e. normal spacing plus 2
			// px.
			companyInfos.SetLineSpacing (2f, 1f);

			companyInfos.Text = Services.GetText ("AboutELSATIA");
			// Title 10 below the top, logo 10 under the title, text 20 under the logo.
			int paddingValue = 10;
			mainLayout.CenterOnTop (titleLabel, paddingValue);
			mainLayout.CenterUnder (companyLogo, titleLabel, paddingValue);
			mainLayout.CenterUnder (companyInfos, companyLogo, 20);
		}


		#region ITabBarChildView implementation

		/// <summary>
		/// Same icon for the normal and selected states.
		/// </summary>
		public override TabBarConfig GetTabConfig ()
		{
			TabBarConfig tabConfig = ViewStyle.NewTabBarConfig ();
			tabConfig.TabText = Services.GetText ("TabInfo");
			tabConfig.NormalImageId = Resource.Drawable.about;
			tabConfig.SelectedImageId = tabConfig.NormalImageId;
			return tabConfig;
		}

		#endregion
	
	}
}
