/*
 * Supplies an untyped parameterless loader, a default thumbnail file and a post selection
 * callback.
 */
using System;

namespace TourismCore
{
    public interface IPostListBehavior
    {
        Func<object> GetPostsMethod { get; }
        string DefaultThumbnailFile { get; }
        void OnPostSelected(PostSummary selected);
    }
}
