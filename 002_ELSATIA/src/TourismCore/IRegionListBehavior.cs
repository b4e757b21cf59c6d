/*
 * Same shape as IPostListBehavior, with the selection callback taking a RegionSummary.
 */
using System;

namespace TourismCore
{
    public interface IRegionListBehavior
    {
        Func<object> GetRegionsMethod { get; }
        string DefaultThumbnailFile { get; }
        void OnRegionSelected(RegionSummary selected);
    }
}
