/*
 * Declares a detail view with a title label and HTML body content.
 */
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    public interface IUsefullInfoDetailView
    {
        ILabel TitleLabel { get; }
        void SetHtmlContent(string html);
    }
}
