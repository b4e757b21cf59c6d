/*
 * Callback contract for a slider picker of items of type T. The delegate creates item views, fills
 * a view with an item, and is handed the text view shown when the list is empty.
 */
using Android.App;
using Android.Content;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using Android.Graphics;

using NorleVel.Core;
using NorleVel.Core.Data;
using NorleVel.Core.MDroid;

using Android.Content.Res;


using Android.Media;
using NorleVel.Core.Mobile;
using NorleVel.Core.DataProvider;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Util;
using Android.Views.Animations;
using NorleVel.Core.DeviceAdapter;
using Android.Text;
using Android.Runtime;

namespace NorleVel.Core.MDroid
{
    public interface ISliderPickerViewDelegate<T>
    {
        View CreateView();

        void UpdateView(View aView, T item);

        void OnEmptyListMessageShown(TextView textView);
    }
}
