/*
 * Picker exposing its selection as one integer or an array.
 */
namespace NorleVel.Core.UIAdapter
{
    public interface IImageIndicatorPicker
    {
        int GetValue();
        int[] GetValues ();
    }
}
