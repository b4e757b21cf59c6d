using NorleVel.Core.UIAdapter;


namespace ELSATIA
{
    /// <summary>
    /// Interface for a view listing parameters and options
    /// </summary>
    public interface ISettingView : IListView
    {
        /// <summary>
        /// Button that starts the offline map download.
        /// </summary>
        IButton DownloadMapButton { get; }

        ILabel ForceUpdateLabel { get; }

        ILabel HeaderLabel { get; }
        IImage HeaderIcon { get; }


        /// <summary>
        /// Call after header or button content changes.
        /// </summary>
        void RecalculateLayout();
    }
}
