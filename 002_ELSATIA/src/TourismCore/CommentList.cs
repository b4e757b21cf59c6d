/*
 * Wraps a sequence of Comment objects in the ModelList base and adds two sorting shortcuts, one by
 * title and one by newest date first.
 */
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace TourismCore
{
    /// <summary>Typed list of Comments</summary>
    public class CommentList : ModelList<Comment>
    {
        #region Constructors
        /// <summary>
        /// ToList copies the sequence into a list up front, so a null comments argument throws
        /// before the base constructor runs.
        /// </summary>
        public CommentList(IEnumerable<Comment> comments)
            : base(comments.ToList())
        { }
        #endregion

        #region Public Method(s)
        public void OrderByName()
        {
            base.OrderBy(x => x.Title);
        }

        public void OrderByDateDesc()
        {
            base.OrderDescendingBy(x => x.Date.Ticks);
        }        
        #endregion
    }
}
