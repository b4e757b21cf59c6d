/*
 * Declares Android activity contracts: building UI controls, updating layout, returning an
 * ActivityConfig and base layout, and a cleanup hook. It also declares a web view delegate that
 * approves or loads URLs and hears start, finish, resource and failure notices.
 */
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using Android.Content.Res;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Util;
using Android.Provider;

using NorleVel.Core;

namespace NorleVel.Core.MDroid
{
    public interface IActivityBase
    {
        void CreateUIControls();

        void UpdateLayout();

        ActivityConfig GetConfig();

        ActivityLayout BaseLayout { get; }
    }

    public interface ICleanable
    {
        void Clean();
    }

    public interface IWebViewDelegate
    {
        bool ShouldLoadUrl(string url);

        void DidStartLoad(string url);

        void DidFinishLoad();

        void DidLoadResource();

        void DidFailedLoad();

        bool LoadUrl(string url);
    }
}
