/*
 * Web view contract with one call to refresh toolbar visibility.
 */
namespace NorleVel.Core.Mobile
{
    public interface IWebView
    {
        void UpdateToolbarVisibility();
    }
}
