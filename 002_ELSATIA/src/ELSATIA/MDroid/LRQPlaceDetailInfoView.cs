/*
 * Shows the details of one place. A full-width banner is stacked over a header block with title,
 * region and address, then a divider, a row of action buttons, another divider and a web view for
 * the HTML body, all in generalLayout. The constructor builds the controls, lays them out, marks
 * price and rating unset, and only then gives itself to the presenter. The presenter fills the
 * view through adapter-wrapped label, image and button properties. The web view stays hidden until
 * SetHtmlContent receives HTML. Its delegate accepts every URL in ShouldLoadUrl, while LoadUrl
 * returns false.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using NorleVel.Core.UIAdapter;
using Android.Media;
using Android.Content.Res;
using Android.OS;
using NorleVel.Core.MDroid;
using Android.Runtime;
using Object = Java.Lang.Object;
using String = System.String;
using ICharSequence = Java.Lang.ICharSequence;

namespace ELSATIA.MDroid
{
	public class LRQPlaceDetailInfoView : ELSATIABaseDetailInfoView, ILRQPlaceDetailInfoView, IWebViewDelegate
	{
		public LRQPlaceDetailInfoView(Context context, LRQPlaceDetailInfoPresenter presenter) : base(context, presenter)
		{
			CreateUIControls();
			UpdateLayout();

			// A value of -1 marks price and rating as not set, and is in place before the
			// presenter gets the view.
			PriceMax = -1;
			PriceMin = -1;
			Rating = -1;

			presenter.InitializeWithView(this);
		}

		public int PriceMin { get; set; }
		public int PriceMax { get; set; }
		public int Rating { get; set; }

		TextView m_titleLabel;
		TextView m_subtitleLabel;
        TextView m_addressLabel;
		ImageView m_banner;
        CustomWebView m_webView;

		private void CreateUIControls()
		{
            ViewStyle.SetDefaultBackground (this);

			var titleStyle = ViewStyle.NewTextStyle(22, Color.DarkOrange, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal);
			var subTitleStyle = ViewStyle.NewTextStyle(14, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal);
			
			CreateMainLayout();
            // Leaves 55 of empty space below the last stacked item.
            generalLayout.SetPadding (0, 0, 0, 55.Dip ());
			CreateHeaderContainer();

            m_titleLabel = new TextView (Context);
            titleStyle.ApplyTo (m_titleLabel);

            m_subtitleLabel = new TextView (Context);
            subTitleStyle.ApplyTo (m_subtitleLabel);

            m_addressLabel = new TextView (Context);
            subTitleStyle.ApplyTo (m_addressLabel);

            var w = Context.GetScreenWidth ();
            m_banner = new ImageView (Context);
            // Banner height is width / 1.74 truncated; a width of 1080 gives (int)620.69 = 620.
            m_banner.LayoutParameters = new ViewGroup.LayoutParams (w, (int)(w / 1.74));
            m_banner.SetScaleType (ImageView.ScaleType.CenterCrop);

			CreateActionButtonContainer();
            
            // The header, the button row and both dividers share the same side inset.
            m_headerContainerView.SetPadding(sideMargin.Dip(), 0, sideMargin.Dip(), 0);
            m_buttonContainerView.SetPadding(sideMargin.Dip(), 0, sideMargin.Dip(), 0);
            headerLine.SetPadding(sideMargin.Dip(), 0, sideMargin.Dip(), 0);
            buttonLine.SetPadding(sideMargin.Dip(), 0, sideMargin.Dip(), 0);

            m_webView = new CustomWebView (Context, this);
            // Gone takes no layout space, so the page ends at buttonLine until SetHtmlContent
            // makes the web view visible.
            m_webView.Visibility = ViewStates.Gone;
            m_webView.SetBackgroundColor (Color.Transparent);
		}

		public override void UpdateLayout()
		{
			// Each MoveUnder anchors one item on the item before it, so this order sets the
			// vertical stacking with sideMargin gaps.
			generalLayout.CenterOnTop(m_banner);

            generalLayout.MoveUnder(m_headerContainerView, m_banner, sideMargin);

			generalLayout.MoveUnder(headerLine, m_headerContainerView, sideMargin);

			generalLayout.MoveUnder(m_buttonContainerView, headerLine, sideMargin);

			generalLayout.MoveUnder(buttonLine, m_buttonContainerView, sideMargin);

			generalLayout.MoveUnder(m_webView, buttonLine, sideMargin, sideMargin);

			// Title, subtitle and address are stacked inside the header container, not directly in
			// generalLayout.
			m_headerContainerView.MoveToTopLeft(m_titleLabel);
			m_headerContainerView.MoveUnder(m_subtitleLabel, m_titleLabel);
			m_headerContainerView.MoveUnder(m_addressLabel, m_subtitleLabel);

			// A Gone button row removes its space, so buttonLine then follows headerLine directly.
			if (IsActionButtonVisible())
			{
				m_buttonContainerView.Visibility = ViewStates.Visible;
			}
			else
			{
				m_buttonContainerView.Visibility = ViewStates.Gone;
			}
		}

		protected override void ViewDidAppear()
		{
		}

		protected override void ViewDidDisappear()
		{
		}
		#region WebView Delegates
		
		/// <summary>
		/// Every URL is allowed to load in the web view.
		/// </summary>
		public bool ShouldLoadUrl(String url)
		{
			return true;
		}
		
		public void DidStartLoad(String url)
		{
		}
		
		public void DidFinishLoad()
		{
		}
		
		public void DidLoadResource()
		{
		}
		
		public void DidFailedLoad()
		{
		}
		
		public bool LoadUrl(String url)
		{
			return false;
		}
		
		#endregion


		public void CreateDescription(string description, List<string> sectionsTitles, List<object> sectionsContent)
		{
		}

		public void SetHtmlContent(string html)
		{
            // The web view is made visible before the HTML is applied, so the body appears below
            // the button row.
            m_webView.Visibility = ViewStates.Visible;
            ViewStyle.ApplyStandardHtmlFormat (m_webView, html);
		}

		public ILabel TitleLabel { get { return Adapters.GetLabel(m_titleLabel); } }
		public ILabel RegionLabel { get { return Adapters.GetLabel(m_subtitleLabel); } }
        public ILabel AddressLabel { get { return Adapters.GetLabel(m_addressLabel); } }
		public IImage Banner { get { return Adapters.GetImage(m_banner); } }
		public IButton GetActionButton(ActionButtonsEnum aBtnEnum){ return Adapters.GetButton(m_buttons[aBtnEnum]); }
        public IButton FavoriteButton { get { return Adapters.GetButton(m_favoriteButton); } }


        /// <summary>
        /// Fixed at 0: the view shows one banner image.
        /// </summary>
        public int CurrentSlide
        {
            get { return 0; }
        }
	}
}
