/*
 * Mirrors IGenericListView's list, activity and sort members but is a separate interface that does
 * not convert to it.
 */
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

namespace TourismCore
{
    public interface IPostListView : IViewBase
    {

        IListView List { get; }
        IActivityView ActivityView { get; }
        IOptionSelector SortOptions { get; }
    }
}
