namespace ELSATIA
{
    /// <summary>
    /// Summary view of the application, has mutliple tabs (favorites, settings, non modal windows)
    /// </summary>
    public interface ISummaryView
    {
        void PresentModalBoxFilter(FilterPresenter presenter);

        /// <summary>
        /// The count lets the view show how many filters are active.
        /// </summary>
        void ApplyVisualFeedbackForFilters(int filtersActiveCount);
    }
}
