// Stand-in for Android.Text of Mono.Android: input types, ellipsizing modes and the text-changed event data.
using System;
using System.Collections.Generic;

namespace Android.Text
{
	[Flags]
	public enum InputTypes { ClassText = 1, TextVariationEmailAddress = 32 }

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (IEnumerable<char> text, int start, int before, int after)
		{
			Text = text; Start = start; BeforeCount = before; AfterCount = after;
		}
		public IEnumerable<char> Text { get; private set; }
		public int Start { get; private set; }
		public int BeforeCount { get; private set; }
		public int AfterCount { get; private set; }
	}

	public class TextUtils : Java.Lang.Object
	{
		public sealed class TruncateAt : Java.Lang.Object
		{
			TruncateAt (string name) { this.name = name; }
			readonly string name;
			public static TruncateAt End { get; } = new TruncateAt ("END");
			public static TruncateAt Marquee { get; } = new TruncateAt ("MARQUEE");
			public override string ToString () => name;
		}
	}
}

// Only named by `using`: a namespace reaches the assembly's metadata through a type in it.
namespace Android.Text.Method { internal static class NamespaceMarker { } }
namespace Android.Text.Style { internal static class NamespaceMarker { } }
