/*
 * Event detail screen with labels, a canceled banner, favorite and slide-show buttons, and an
 * action button per ActionButtonsEnum value; description sections arrive as separate title and
 * content lists.
 */
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	public interface IEventDetailInfoView
	{
		ILabel TitleLabel { get; }
		ILabel AddressLabel { get; }
		ILabel ScheduleLabel { get; }

        IImage CanceledBanner { get; }
		IButton FavoriteButton { get; }
		IButton GetActionButton (ActionButtonsEnum aBtnEnum);

        void CreateDescription (string description, List<string> sectionsTitles, List<object> sectionsContent);
		
        void LoadThumbnailPageCount (int pageCount);
		IButton SlideShowButton { get; }

		void UpdateLayout ();
	}
}
