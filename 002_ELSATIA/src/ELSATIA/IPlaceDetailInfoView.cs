/*
 * Declares a place detail screen: title, subtitle and address labels, action, favorite and
 * slideshow buttons, a description built from section titles and contents, HTML content, rating,
 * price range and a layout refresh.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;


namespace ELSATIA
{
    /// <summary>
    /// Interface for view displaying a place info 
    /// </summary>
    public interface IPlaceDetailInfoView
    {

        ILabel TitleLabel { get; }
        ILabel SubtitleLabel { get; }
        ILabel AddressLabel { get; }
        /// <summary>
        /// Action buttons are fetched by an ActionButtonsEnum value instead of one property per
        /// button.
        /// </summary>
        IButton GetActionButton(ActionButtonsEnum aBtnEnum);
        IButton FavoriteButton { get; }
        IButton SlideShowButton { get; }
        int CurrentSlide { get; }

        void CreateDescription(string description, List<String> sectionsTitles, List<object> sectionsContent);
        void LoadThumbnailPageCount (int pageCount);

        void SetHtmlContent(string html);

        int Rating { get; set; }

        int PriceMin { get; set; }

        int PriceMax { get; set; }

        void UpdateLayout();
    }
}
