/*
 * Defines small bold white text badges with a 22-dip minimum size and an optional background
 * drawable. CustomNumericBadge shows a number and hides itself at zero. In both classes ChangeText
 * sets the visibility.
 */
using System;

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
    public class CustomBadge : TextView
    {
        public CustomBadge (Context ctx, string text) : this(ctx, text, null) {}
        public CustomBadge (Context ctx, string text, Drawable drawable) : base(ctx)
        {
            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            SetBackgroundColor(Color.Transparent);
            SetBackgroundDrawable(drawable);
            SetPadding(4.Dip(), 0, 4.Dip(), 0);
            SetMinimumHeight(22.Dip());
            SetMinimumWidth(22.Dip());

            Text = text;
            Typeface = Typeface.DefaultBold;
            SetTextColor(Color.White);
            SetTextSize(ComplexUnitType.Dip, 11);
            Gravity = GravityFlags.Center;
        }
        
        public void ChangeText(string text)
        {
            Text = text;

            // Invisible rather than Gone, so a blank or whitespace badge keeps its space in the
            // layout.
            if(String.IsNullOrWhiteSpace(text))
                Visibility = ViewStates.Invisible;
            else
                Visibility = ViewStates.Visible;
        }
    }

    public class CustomNumericBadge : CustomBadge
    {
        public CustomNumericBadge (Context ctx, int number) : this(ctx, number, null) {}
        public CustomNumericBadge (Context ctx, int number, Drawable drawable) : base(ctx, number.ToString(), drawable)
        {
            // The base constructor already set the text. This call applies the zero-hides rule to
            // the initial value as well.
            ChangeValue(number);
        }
        
        public void ChangeValue(int number)
        {
            // Zero becomes an empty string, which ChangeText turns into an invisible badge. For
            // example, 3 shows "3" and 0 hides the badge.
            if(number == 0)
                ChangeText("");
            else
                ChangeText(number.ToString());
        }
    }
}
