using NorleVel.Core.UIAdapter;


namespace ELSATIA
{ 
    /// <summary>
    /// Interface for a view searching locally and remotly (when connected)
    /// </summary>
    public interface ISearchView
    {
        IActivityView ActivityView { get; }
        /// <summary>
        /// Input box whose text drives the search.
        /// </summary>
        IInputBox SearchBox { get; }
    }
}
