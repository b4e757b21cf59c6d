/*
 * Declares a list view with a header made of title, subtitle and icon, plus an activity indicator,
 * a row-height factor and layout adjustment.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    public interface IOTQListViewWithHeader : IListView
    {
        ILabel TitleLabel { get; }

        ILabel SubTitleLabel { get; }

        IImage Icon { get; }

        IActivityView ActivityView { get; }

        void ChangeTableViewRowHeightFactor(int factor);

        void AdjustLayout();
        void SetIcon(byte[] iconBytes);
        void SetIcon(string imageName);
    }
}
