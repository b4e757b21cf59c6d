/*
 * Fills the base detail view with a place's title, address, star or sun rating, price range,
 * optional HTML block and description, and stacks them under the slideshow header. The constructor
 * builds the controls, hands itself to PlaceDetailInfoPresenter with InitializeWithView, then runs
 * UpdateLayout. UpdateLayout reads the presenter's slide count and the Rating and price properties
 * to choose which parts show and how wide the title is. As IWebViewDelegate it defers link
 * approval to the presenter and sends mailto, geo and tel links to other apps.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using NorleVel.Core.UIAdapter;

using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
	public class PlaceDetailInfoView : ELSATIABaseDetailInfoView, IPlaceDetailInfoView, IWebViewDelegate
	{
		/// <summary>
		/// Read by UpdateLayout; a value of 0 or below hides the matching indicator.
		/// </summary>
		public int PriceMin  {get;set;}
		public int PriceMax  {get;set;}
		public int Rating  {get;set;}

		ImageIndicator m_ratingIndicator;
		PlaceDetailInfoPresenter m_presenter;

		TextView m_titleLabel;
		TextView m_subtitleLabel;
		TextView m_addressLabel;
		CustomWebView m_webView;
		DescriptionBlock m_description_view;
		DollarsRangeIndicator dollarsRange;

		public PlaceDetailInfoView(Context context, PlaceDetailInfoPresenter presenter) : base(context, presenter)
		{
			m_presenter = presenter;
			CreateUIControls ();
			presenter.InitializeWithView (this);
			UpdateLayout ();
			// -1 marks no value; because it is not above 0, a later UpdateLayout keeps the rating
			// and price indicators hidden until these are set to positive values.
			PriceMax = -1;
			PriceMin = -1;
			Rating = -1;
		}

		/// <summary>
		/// Created on first use; CreateRatingIndicator reads m_presenter, so this must not be
		/// reached before the constructor stores it.
		/// </summary>
		ImageIndicator RatingIndicator	{ get {
				if (m_ratingIndicator == null) {
					CreateRatingIndicator ();
				}
				return m_ratingIndicator;
			}}
		
		private void CreateUIControls ()
		{
			ViewStyle.SetDefaultBackground (this);
			TextStyle totalPromoStyle = ViewStyle.NewTextStyle (22, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Light.otf");
			TextStyle promoLabelStyle = ViewStyle.NewTextStyle (14, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf");
			CreateMainLayout ();
			CreateHeaderContainer ();
			dollarsRange = new DollarsRangeIndicator (Context);
			dollarsRange.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent,ViewGroup.LayoutParams.WrapContent);
			CreateViewFlipper (); 
			CreateActionButtonContainer ();
			m_titleLabel = new TextView (Context);
			totalPromoStyle.ApplyTo (m_titleLabel);
			m_subtitleLabel = new TextView (Context);
			promoLabelStyle.ApplyTo (m_subtitleLabel);
			m_addressLabel = new TextView (Context);
			promoLabelStyle.ApplyTo (m_addressLabel);
			m_description_view = new DescriptionBlock (Context);
			m_description_view.LayoutParameters = new RelativeLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			m_webView = new CustomWebView (Context, this);
			m_webView.Visibility = ViewStates.Gone;
			m_webView.SetBackgroundColor (Color.Transparent);
		}

		public override void UpdateLayout ()
		{
			generalLayout.MoveToTopLeft (m_headerContainerView);
			m_headerContainerView.MoveToTopLeft(slideShowContainer);

			// Page dots are built for the presenter's slide count before being placed under the
			// slideshow.
			pageControl.BuildLayout(m_presenter.SlidesCount);
			m_headerContainerView.AlignUnder(pageControl, slideShowContainer, 3);

			// The title width is the screen width less 30 dip, and also less the slideshow width
			// when slides exist. For example, on a 1080 px screen where 30 dip is 90 px and
			// slideShowWidth is 435 px, the title gets 990 px without slides and 555 px beside
			// them.
			int labelWidthMargin = 0;
			if (!m_presenter.HasSlide) {
				labelWidthMargin = Context.GetScreenWidth() - 30.Dip();
				m_headerContainerView.MoveToTopLeft(m_titleLabel);
				pageControl.Visibility = ViewStates.Gone;
			} else {
				labelWidthMargin = Context.GetScreenWidth() - slideShowWidth.Dip() - 30.Dip();
				m_headerContainerView.AlignRight (m_titleLabel, slideShowContainer, sideMargin);

				// A single slide gets no page dots.
				if (m_presenter.SlidesCount>1) {
					pageControl.Visibility = ViewStates.Visible;
				} else {
					pageControl.Visibility = ViewStates.Gone;
				}
			}

			m_titleLabel.SetWidth (labelWidthMargin);

			m_headerContainerView.AlignUnder (m_addressLabel, m_titleLabel);
			m_headerContainerView.AlignUnder (RatingIndicator, m_addressLabel);
			m_headerContainerView.AlignUnder (dollarsRange, RatingIndicator);

			// Rating is counted from 1 and converted by subtracting one, so a rating of 3 sets
			// ActiveIndex 2.
			if (Rating > 0) {
				RatingIndicator.ActiveIndex = Rating-1;
				RatingIndicator.Visibility = ViewStates.Visible;
			} else {
				RatingIndicator.Visibility = ViewStates.Gone;
			}
			// SetValues runs even when the range is then hidden. The range shows when either bound
			// is positive, e.g. -1 and 3.
			dollarsRange.SetValues (PriceMin, PriceMax);
			if (PriceMin > 0 || PriceMax > 0) {
				dollarsRange.Visibility = ViewStates.Visible;
			} else {
				dollarsRange.Visibility = ViewStates.Gone;
			}

			if (IsActionButtonVisible()) {
				m_buttonContainerView.Visibility = ViewStates.Visible;
				buttonLine.Visibility = ViewStates.Visible;
			} else {
				m_buttonContainerView.Visibility = ViewStates.Gone;
				buttonLine.Visibility = ViewStates.Gone;
			}
			// Stacks the rest in a fixed chain, each view placed below the one before it with
			// sideMargin spacing.
			generalLayout.MoveUnder (headerLine, m_headerContainerView, sideMargin);
			generalLayout.MoveUnder (m_buttonContainerView, headerLine, sideMargin);
			generalLayout.MoveUnder (buttonLine, m_buttonContainerView, sideMargin);
			generalLayout.MoveUnder (m_webView, buttonLine, sideMargin);
			generalLayout.MoveUnder(m_description_view, m_webView, sideMargin);

		}

		private void CreateRatingIndicator()
		{
			int activeIcon = Resource.Drawable.star;
			int inactiveIcon = Resource.Drawable.star_outline;
			if (m_presenter.IsRatingWithSun) {
				activeIcon = Resource.Drawable.rating_selected;
				inactiveIcon = Resource.Drawable.rating_unselected;
			}

			// Five icons of 10 by 10; IsRatingWithSun swaps the star images for the
			// rating_selected and rating_unselected pair.
			m_ratingIndicator = new ImageIndicator (Context) {SelectedImage = activeIcon, UnselectedImage = inactiveIcon, ImageWidth = 10, ImageHeight = 10};
			m_ratingIndicator.BuildLayout (5);
		}

		#region IWebViewDelegate implementation

		public bool ShouldLoadUrl (string url)
		{
			return m_presenter.ShouldLoadUrl (url);
		}

		/// <summary>
		/// Hides the inherited LoadUrl with new. For mailto, geo and tel links it starts an
		/// ACTION_VIEW intent from the running activity and returns true. Any other scheme returns
		/// false and is left to the caller. Application.Context must implement IApplication for the
		/// cast to succeed.
		/// </summary>
		public new bool LoadUrl (string url)
		{
			var scheme = ResourceString.GetStringUrlScheme(url);
			if (scheme == "mailto" || scheme == "geo" || scheme == "tel") {
				var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
				Android.App.Activity currentActivity = ((IApplication)(Android.App.Application.Context)).RunningActivity;
				// Nothing is opened if no installed app handles the link.
				try {
					currentActivity.StartActivity(intent);
				} catch (ActivityNotFoundException) {
				}
				return true;
			}
			return false;
		}

		public void DidStartLoad (string url)
		{
			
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

		#region IPlaceDetailInfoView implementation

		public void CreateDescription (string description, List<string> sectionsTitles, List<object> sectionsContent)
		{
			m_description_view.SetContent (description, sectionsTitles, sectionsContent);
		}

		public void SetHtmlContent (string html)
		{
			// The web view starts Gone and is only revealed once HTML is supplied.
			m_webView.Visibility = ViewStates.Visible;
			ViewStyle.ApplyStandardHtmlFormat (m_webView, html);
		}

		public ILabel TitleLabel {
			get {
				return Adapters.GetLabel(m_titleLabel);
			}
		}

		public ILabel SubtitleLabel {
			get {
				return Adapters.GetLabel(m_subtitleLabel);
			}
		}

		public ILabel AddressLabel {
			get {
				return Adapters.GetLabel(m_addressLabel);
			}
		}

		public IButton FavoriteButton {
			get {
				return Adapters.GetButton(m_favoriteButton);
			}
		}

		/// <summary>
		/// Only WebsiteBtn, CallBtn and NavigateBtn are put in m_buttons; any other value makes the
		/// dictionary indexer throw KeyNotFoundException.
		/// </summary>
		public IButton GetActionButton (ActionButtonsEnum aBtnEnum)
		{
			return Adapters.GetButton(m_buttons[aBtnEnum]);
		}

		#endregion

	}
}
