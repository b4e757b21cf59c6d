/*
 * Holds optional text settings and copies them onto a TextView or Button. The colour and size are
 * applied only when they differ from their defaults. The typeface and its style are applied every
 * time.
 */
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;

namespace NorleVel.Core.MDroid
{
    public class TextStyle
    {
        public Color Color { get; set; }
        public float Size { get; set; }
        public Typeface Typeface { get; set; }
        public TypefaceStyle TypefaceStyle { get; set; }
        
        public TextStyle ()
        {
        }
        
        public void ApplyTo(TextView view)
        {
            // A default colour means unset, so the view keeps its own colour.
            if(Color != default(Color))
                view.SetTextColor(Color);
            
            // The size is applied in dip units. Zero means unset.
            if(Size != 0.0f)
                view.SetTextSize(ComplexUnitType.Dip, Size);
            
            // Applied unconditionally, so a style with no Typeface still sets TypefaceStyle on the
            // view's default font.
            view.SetTypeface(Typeface, TypefaceStyle);
        }
        
        public void ApplyTo(Button view)
        {
            if(Color != default(Color))
                view.SetTextColor(Color);
            
            if(Size != 0.0f)
                view.SetTextSize(ComplexUnitType.Dip, Size);
            
            view.SetTypeface(Typeface, TypefaceStyle);
        }
    }
}
