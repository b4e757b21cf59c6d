// Stand-in for Android's own resources (Android.Resource): the attribute ids the code names.
namespace Android
{
    public sealed class Resource : Java.Lang.Object
    {
        public sealed class Attribute : Java.Lang.Object
        {
            public const int StateEnabled = 0x0101009e;
            public const int StateFocused = 0x0101009c;
            public const int StatePressed = 0x010100a7;
            public const int StateSelected = 0x010100a1;
            public const int ProgressBarStyleHorizontal = 0x01010078;
        }
    }
}
