/*
 * Downloads comments by external id and menu type, and exposes a settable callback for received
 * comments.
 */
using System;

namespace TourismCore
{
    public interface ICommentWebServiceProxy
    {
        Comments DownloadComments(string externalId, MenuTypeEnum menuType);
        Action<Comments> OnCommentsReceived { get; set; }
    }
}
