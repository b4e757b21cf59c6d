/*
 * Repeats IGenericListView's three members without inheriting it, so neither type converts to the
 * other.
 */
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

namespace TourismCore
{
    public interface IPlaceListView : IViewBase
    {
        IListView List { get; }
        IActivityView ActivityView { get; }
        IOptionSelector SortOptions { get; }
    }
}
