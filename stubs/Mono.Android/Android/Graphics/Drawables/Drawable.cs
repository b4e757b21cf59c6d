// Stand-in for Android.Graphics.Drawables of Mono.Android: drawables that keep their size, colours and states; drawing does nothing.
using System.Collections.Generic;
using System.IO;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; set; } = new Rect();
        public virtual int IntrinsicHeight => -1;
        public virtual int IntrinsicWidth => -1;
        public virtual void Draw(Canvas canvas) { }
        public virtual void SetBounds(int left, int top, int right, int bottom) { Bounds = new Rect(left, top, right, bottom); }
        /// <summary>The drawable resource it was loaded from (0 if none): the host names image buttons by it.</summary>
        public virtual int ResourceId { get; internal set; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }

        public BitmapDrawable(Stream stream)
        {
            var data = new MemoryStream();
            stream.CopyTo(data);
            Bitmap = BitmapFactory.DecodeByteArray(data.GetBuffer(), 0, (int)data.Length);
        }

        public Bitmap Bitmap { get; }
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class GradientDrawable : Drawable
    {
        public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }

        /// <summary>
        /// The orientation and colours are not kept here, and SetCornerRadius does nothing; Android
        /// stores all three and paints the gradient with them.
        /// </summary>
        public GradientDrawable(Orientation orientation, int[] colors) { }
        public virtual void SetCornerRadius(float radius) { }
    }

    public class StateListDrawable : Drawable
    {
        readonly List<KeyValuePair<int[], Drawable>> states = new List<KeyValuePair<int[], Drawable>>();
        public StateListDrawable() { }
        public virtual void AddState(int[] stateSet, Drawable drawable) { states.Add(new KeyValuePair<int[], Drawable>(stateSet, drawable)); }
        public override int ResourceId => states.Count > 0 ? states[0].Value.ResourceId : 0;
    }
}
