/*
 * Serves as the root presenter of the home screen: it stores the view, has it build its menu, and
 * supplies a seasonal parallax image.
 */
using NorleVel.Core.UIAdapter;
using TourismCore;
using CommonELSATIA;
using NorleVel.Core.Mobile;

namespace ELSATIA
{
    public class HomePresenter : IInnerListRootPresenter
    {
        IInnerListPresenter m_view;

        public HomePresenter()
        {
        }

        public void InitializeWithView(IInnerListPresenter view)
        {
            m_view = view;
            m_view.CreateMenu();
        }

        public byte[] GetHomeParallax()
        {
            return MediaLoader.LoadRandomSeasonalImage(
                CustomMediaTypeEnum.ParallaxSummer, CustomMediaTypeEnum.ParallaxWinter);
        }

        public IInnerListPresenter View
        {
            get { return m_view; }
        }

        public int? RegionId
        {
            // Null marks the home root as not scoped to any region, so MenuListPresenter lists
            // top-level menus and lets parent categories expand in place.
            get { return null; }
        }
    }
}
