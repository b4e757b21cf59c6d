using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    /// <summary>
    /// Interface for view searching remotly
    /// </summary>
    public interface ISearchListView : IListView
    {
        IButton SearchRemoteButton { get; }

        /// <summary>
        /// Shows the text that reports how many results were found.
        /// </summary>
        void SetResultCountMessage(string message);
    }
}
