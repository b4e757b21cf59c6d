using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    /// <summary>
    /// Interface that cell content should implement to allow user interaction
    /// </summary>
    public interface IUsefullInfoCell : IListCell 
    {
        /// <summary>
        /// A main row may have children; an indented row is drawn beneath a main row.
        /// </summary>
        void SetMainStyle(bool  hasChild);
        void SetIndentedStyle(bool mustHaveGraphicalArrow);
    }
}
