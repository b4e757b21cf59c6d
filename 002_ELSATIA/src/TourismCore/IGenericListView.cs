/*
 * Gives an IViewBase a list, an activity indicator and sort options.
 */
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

namespace TourismCore
{
    public interface IGenericListView : IViewBase
    {

        IListView List { get; }
        IActivityView ActivityView { get; }
        IOptionSelector SortOptions { get; }
    }
}
