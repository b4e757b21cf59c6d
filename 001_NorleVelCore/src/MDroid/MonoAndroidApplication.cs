using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Graphics;
using Android.Webkit;
using Android.Locations;
using Android.Provider;

using Android.Text;
using Android.Media;
using Java.Text;
using Android.Net;
using Android.Telephony;
using System.Xml.XPath;

namespace NorleVel.Core.MDroid
{
    /// <summary>
    /// Declares Android app contracts: a slide view by index, a tab's TabBarConfig, and an
    /// application object that exposes a ViewFlow and holds a settable running Activity.
    /// </summary>
    public interface ISlideProvider
    {
        View GetSlideView(int index);
    }

    public interface ITabBarChild
    {
        TabBarConfig GetTabConfig();
    }

    public interface IApplication
    {
        ViewFlow ViewFlow { get; }

        Activity RunningActivity { get; set; }
    }
}
