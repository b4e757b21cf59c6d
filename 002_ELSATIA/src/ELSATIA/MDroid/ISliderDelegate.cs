/*
 * Lets an Android slider ask its delegate for the View at an index.
 */
using Android.Views;

namespace ELSATIA.MDroid
{
    public interface ISliderDelegate
    {
        View GetViewByIndex (int index);
    }
}
