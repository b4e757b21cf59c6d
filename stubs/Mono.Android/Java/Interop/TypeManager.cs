// Stand-in for Java.Interop.TypeManager and AndroidEventHelper of Mono.Android.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            for (int i = 0; i < packages.Length; i++)
                TypeManager.packages[packages[i]] = lookups[i];
        }

        // mappings holds pairs: Java type name, then managed type name.
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            for (int i = 0; i + 1 < mappings.Length; i += 2)
                if (mappings[i] == javaType)
                    return mappings[i + 1];
            return null;
        }
    }

    public static class AndroidEventHelper
    {
        // All handlers share one listener, installed when the first one is added.
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null)
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl);
        }

        // The listener is taken off once no handler is left on it.
        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> setListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null)
                return;
            remove(impl);
            if (!empty(impl))
                return;
            setListener(default(TInterface));
            implementor = null;
            impl.Dispose();
        }
    }
}
