using NorleVel.Core.UIAdapter;


namespace ELSATIA
{
    /// <summary>
    /// Interface for a view listing settings and their options
    /// </summary>
    public interface ISettingListView : IListView
    {
        /// <summary>
        /// Returns to the previous settings level.
        /// </summary>
        void Back();

        ILabel HeaderLabel { get; }
        IImage HeaderIcon { get; }
    }
}
