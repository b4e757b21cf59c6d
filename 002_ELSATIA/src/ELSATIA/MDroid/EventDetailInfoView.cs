/*
 * Event detail info page built on ELSATIABaseDetailInfoView. It has a header with a slideshow
 * container, an overlaid banner, and title, schedule and address labels, followed by a vertical
 * stack of separator line, action button row, second line and description block. The constructor
 * creates the controls, lays them out and only then calls presenter.InitializeWithView, so the
 * presenter fills views that already exist. The header layout depends on the presenter's HasSlide.
 * Labels, the banner and buttons reach the presenter as adapters.
 */
using System;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;

using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using System.Collections.Generic;

namespace ELSATIA.MDroid
{
    public class EventDetailInfoView : ELSATIABaseDetailInfoView, IEventDetailInfoView
    {
        EventDetailInfoPresenter m_presenter;

        ImageView m_banner;
        TextView m_titleLabel;
        TextView m_subtitleLabel;
        TextView m_addressLabel;

        View roundMask;

        DescriptionBlock m_description_view;

        /// <summary>
        /// The order matters: controls exist before layout, and both exist before the presenter
        /// binds to them.
        /// </summary>
        public EventDetailInfoView(Context context, EventDetailInfoPresenter presenter) : base(context, presenter)
        {
            m_presenter = presenter;

            CreateUIControls();

            UpdateLayout();
            presenter.InitializeWithView (this);
        }

        void CreateUIControls()
        {
            ViewStyle.SetDefaultBackground(this);

            // The title is 22 and dark blue; the subtitle and address share a 14, dark gray style.
            TextStyle titleLabelStyle = ViewStyle.NewTextStyle (22f, ViewStyle.CustomColor.DarkBlue, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal);
            TextStyle subTitleLabelStyle = ViewStyle.NewTextStyle (14f, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal);

            // Base-class builders create generalLayout, the slideshow, the header container and
            // the button container that UpdateLayout positions.
            CreateMainLayout();
            CreateViewFlipper();
            CreateHeaderContainer();
            CreateActionButtonContainer();

            m_description_view = new DescriptionBlock(Context);
            m_description_view.LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, ScreenLayout.WRAP_CONTENT);

            //Update titles
            m_banner = new Android.Widget.ImageView(Context);

            m_titleLabel = new TextView(Context);
            titleLabelStyle.ApplyTo(m_titleLabel);

            m_subtitleLabel = new TextView(Context);
            subTitleLabelStyle.ApplyTo(m_subtitleLabel);

            m_addressLabel = new TextView(Context);
            subTitleLabelStyle.ApplyTo(m_addressLabel);
        }

        public override void UpdateLayout()
        {
            generalLayout.MoveToTopLeft(m_headerContainerView);

            m_headerContainerView.MoveToTopLeft(slideShowContainer);
            // The banner shares the slideshow's top-left origin, so it sits over it.
            m_headerContainerView.MoveToTopLeft(m_banner);

            int titleViewWidth = 0;
            // Without slides the title starts at the top-left and is 30 dip narrower than the
            // screen. With slides it sits beside the slideshow and also loses slideShowWidth. For
            // example, a 720 px screen at density 2 with slideShowWidth 100 gives 720 − 200 − 60 =
            // 460 px.
            if(!m_presenter.HasSlide){
                titleViewWidth = Context.GetScreenWidth () - 30.Dip();
                m_headerContainerView.MoveToTopLeft(m_titleLabel);
            }else{
                titleViewWidth = Context.GetScreenWidth () - slideShowWidth.Dip() - 30.Dip();
                m_headerContainerView.AlignRight(m_titleLabel, slideShowContainer, sideMargin);
            }

            m_titleLabel.SetWidth(titleViewWidth);
            // The address stacks under the subtitle, which stacks under the title.
            m_headerContainerView.AlignUnder(m_subtitleLabel, m_titleLabel);
            m_headerContainerView.AlignUnder(m_addressLabel, m_subtitleLabel);

            //Button visibility
            if (IsActionButtonVisible())
                m_buttonContainerView.Visibility = ViewStates.Visible;
            else
                m_buttonContainerView.Visibility = ViewStates.Gone;

            // Each MoveUnder anchors to the view placed just before it, so the chain runs top to
            // bottom in this order. A Gone button row lets the lower items move up.
            generalLayout.MoveUnder(headerLine, m_headerContainerView, sideMargin);
            generalLayout.MoveUnder(m_buttonContainerView, headerLine, sideMargin);
            generalLayout.MoveUnder(buttonLine, m_buttonContainerView, sideMargin);
            generalLayout.MoveUnder(m_description_view, buttonLine, sideMargin);
        }

        #region IEventDetailInfoView impl
        #pragma warning disable 1591

        public void CreateDescription(string description, List<string> sectionsTitles, List<Object> sectionsContent)
        {
            // The description and the two parallel section lists are passed straight to the
            // DescriptionBlock.
            m_description_view.SetContent(description, sectionsTitles, sectionsContent);
        }

        public void SetHtmlContent(string html)
        {
        }

        public ILabel TitleLabel
        {
            get { return Adapters.GetLabel(m_titleLabel); }
        }

        public ILabel ScheduleLabel
        {
            // The schedule text is shown in the subtitle label.
            get { return Adapters.GetLabel(m_subtitleLabel); }
        }

        public ILabel AddressLabel
        {
            get { return Adapters.GetLabel(m_addressLabel); }
        }

        public IImage CanceledBanner
        {
            get { return Adapters.GetImage(m_banner); }
        }

        public IButton FavoriteButton
        {
            get { return Adapters.GetButton(m_favoriteButton); }
        }

        public IButton GetActionButton(ActionButtonsEnum aBtnEnum)
        {
            // Looks up the native button in the base class's m_buttons by enum and wraps it as an
            // IButton.
            return Adapters.GetButton (m_buttons [aBtnEnum]);
        }

        #pragma warning restore 1591
        #endregion
    }
}
