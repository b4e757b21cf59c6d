namespace ELSATIA
{
    /// <summary>
    /// Interface for the single point of entry for the search mechanism. <para/>
    /// Dispatch the query to the appropriate class to operate the search.
    /// </summary>
    public interface ISearchPresenter
    {
        /// <summary>
        /// Starts and stops a loading message; calls should be paired.
        /// </summary>
        void StartLoadingMessage(string message);

        void StopLoadingMessage();

        void PerformRemoteSearch();

        /// <summary>
        /// The text the remote search runs on.
        /// </summary>
        string CurrentSearchExpression { get; }
    }
}
