using System;
using Android.Runtime;
namespace Java.Interop {
	class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{}, new global::System.Converter<string, Type>[]{});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			return t == null ? null : global::System.Type.GetType (t);
		}
	}
}
