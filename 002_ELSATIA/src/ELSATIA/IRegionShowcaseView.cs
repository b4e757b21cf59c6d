/*
 * Extends IInnerListPresenter with a title, a write-only description and slide flag, a slideshow
 * button and a thumbnail page count.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    public interface IRegionShowcaseView : IInnerListPresenter
    {
        ILabel TitleLabel { get; }

        string Description { set; }

        IButton SlideShowButton { get; }

        bool GotSlides { set; }

        int CurrentSlide { get; }

        void LoadThumbnailPageCount(int pageCount);
    }
}
