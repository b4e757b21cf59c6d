// Stand-in for Android.Graphics.Color of Mono.Android: an ARGB colour value.
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { A = (byte)(argb >> 24); R = (byte)(argb >> 16); G = (byte)(argb >> 8); B = (byte)argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { A = (byte)a; R = (byte)r; G = (byte)g; B = (byte)b; }

        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;

        public static implicit operator int(Color c) => c.ToArgb();
        public static bool operator ==(Color a, Color b) => a.ToArgb() == b.ToArgb();
        public static bool operator !=(Color a, Color b) => !(a == b);
        public override bool Equals(object obj) => obj is Color c && c == this;
        public override int GetHashCode() => ToArgb();
        public override string ToString() => "#" + ToArgb().ToString("X8");

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        /// <summary>#RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            // Only the hex forms are read here, so colour names such as "red", which Android's
            // parseColor accepts, throw.
            if (colorString == null || colorString.Length != 7 && colorString.Length != 9 || colorString[0] != '#'
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
                throw new System.ArgumentException("Unknown color");
            return new Color((int)(colorString.Length == 7 ? v | 0xFF000000 : v));
        }

        public static Color AliceBlue => new Color(unchecked((int)0xFFF0F8FF));
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color DarkBlue => new Color(unchecked((int)0xFF00008B));
        public static Color DarkGray => new Color(unchecked((int)0xFFA9A9A9));
        public static Color DarkOrange => new Color(unchecked((int)0xFFFF8C00));
        public static Color Gray => new Color(unchecked((int)0xFF808080));
        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));
        public static Color Orange => new Color(unchecked((int)0xFFFFA500));
        public static Color Pink => new Color(unchecked((int)0xFFFFC0CB));
        public static Color Transparent => new Color(0);
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
    }
}
