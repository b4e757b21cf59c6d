// Stand-in for Android.Runtime.JNIEnv and JValue of Mono.Android: Java objects are kept by handle, and a Java
// class is served by the managed replacement in this assembly that carries [Register] with its Java name.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Android.Runtime
{
    public struct JValue
    {
        internal bool z;
        internal int i;
        internal double d;
        internal IntPtr l;

        /// <summary>
        /// Only bool, int, double and handle values are carried here; Mono.Android's JValue also
        /// has constructors for sbyte, char, short, long and float.
        /// </summary>
        public JValue(bool value) : this() { z = value; }
        public JValue(int value) : this() { i = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = JNIEnv.ToJniHandle(value); }

        internal object ToObject(Type type)
        {
            if (type == typeof(bool)) return z;
            if (type == typeof(int)) return i;
            if (type == typeof(double)) return d;
            if (type == typeof(IntPtr)) return l;
            return JNIEnv.GetPeer(l, type);
        }
    }

    public static class JNIEnv
    {
        class JavaClass { public string Name; public Type Type; }
        class Member { public string Name, Signature; }
        // A Java object: a replacement instance (Java), or none for the Java side of a managed object; Peer is its managed peer.
        class Instance { public JavaClass Class; public object Java; public IJavaObject Peer; public IntPtr Handle; }

        static readonly ConcurrentDictionary<IntPtr, object> handles = new ConcurrentDictionary<IntPtr, object>();
        static readonly ConcurrentDictionary<string, IntPtr> classes = new ConcurrentDictionary<string, IntPtr>();
        static readonly ConcurrentDictionary<string, IntPtr> members = new ConcurrentDictionary<string, IntPtr>();
        static readonly ConditionalWeakTable<object, Instance> instances = new ConditionalWeakTable<object, Instance>();
        static readonly Lazy<Dictionary<string, Type>> replacements = new Lazy<Dictionary<string, Type>>(() =>
            typeof(JNIEnv).Assembly.GetTypes().Select(t => new { t, r = t.GetCustomAttribute<RegisterAttribute>(false) })
                .Where(x => x.r != null && !x.r.DoNotGenerateAcw).ToDictionary(x => x.r.Name, x => x.t));
        static long last;

        static IntPtr NewHandle(object value)
        {
            var handle = new IntPtr(System.Threading.Interlocked.Increment(ref last));
            handles[handle] = value;
            return handle;
        }

        static T Get<T>(IntPtr handle) => (T)handles[handle];

        static Instance NewInstance(JavaClass javaClass, object java)
        {
            var instance = new Instance { Class = javaClass, Java = java };
            instance.Handle = NewHandle(instance);
            return instance;
        }

        static string JavaName(Type type) => type?.GetCustomAttribute<RegisterAttribute>(false)?.Name;

        public static IntPtr FindClass(string classname)
        {
            // A name with no replacement still gets a class handle whose Type is null instead of
            // failing; Mono.Android's FindClass throws when Java has no such class.
            return classes.GetOrAdd(classname, name => NewHandle(new JavaClass
                { Name = name, Type = replacements.Value.TryGetValue(name, out var type) ? type : null }));
        }

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(className);
            return cachedJniClassHandle;
        }

        public static IntPtr GetObjectClass(IntPtr jobject) => NewHandle(Get<Instance>(jobject).Class);
        public static IntPtr NewGlobalRef(IntPtr jobject) => NewHandle(handles[jobject]);
        public static void DeleteLocalRef(IntPtr jobject) => handles.TryRemove(jobject, out _);
        public static void DeleteGlobalRef(IntPtr jobject) => handles.TryRemove(jobject, out _);
        public static string GetClassNameFromInstance(IntPtr jobject) => Get<Instance>(jobject).Class.Name.Replace('/', '.');

        // Methods are found on the object called, by name and parameter count, so the id only keeps both.
        public static IntPtr GetMethodID(IntPtr jclass, string name, string signature)
        {
            // Ids are shared by every class with the same name and signature, and an unknown
            // method still gets one: the lookup fails only at the call, as
            // InvalidOperationException from First, where JNI fails here.
            return members.GetOrAdd(name + signature, key => NewHandle(new Member { Name = name, Signature = signature }));
        }

        public static IntPtr GetStaticFieldID(IntPtr jclass, string name, string signature) => GetMethodID(jclass, name, signature);

        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            var javaClass = Get<JavaClass>(jclass);
            // Constructors are told apart by parameter count alone, so of two with equal count the
            // first one reflection lists is used; JNI matches the whole signature.
            var ctor = javaClass.Type.GetConstructors().First(c => Fits(c, Get<Member>(jmethod)));
            var java = Invoke(ctor, null, parms);
            return instances.GetValue(java, j => NewInstance(javaClass, j)).Handle;
        }

        // A class without replacement is the Java side of a managed class: the object only stands for its peer.
        public static IntPtr CreateInstance(string jniClassName, string signature, params JValue[] constructorParameters)
        {
            var jclass = FindClass(jniClassName);
            if (Get<JavaClass>(jclass).Type == null)
                return NewInstance(Get<JavaClass>(jclass), null).Handle;
            return NewObject(jclass, GetMethodID(jclass, "<init>", signature), constructorParameters);
        }

        // A managed subclass gets the Java object of the nearest class with a replacement.
        public static IntPtr CreateInstance(Type type, string signature, params JValue[] constructorParameters)
        {
            while (!replacements.Value.ContainsKey(JavaName(type) ?? ""))
                type = type.BaseType;
            return CreateInstance(JavaName(type), signature, constructorParameters);
        }

        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
        {
            var target = Get<Instance>(jobject);
            var name = Get<JavaClass>(jclass).Name;
            var types = new List<Type>();
            for (var type = (target.Java ?? target.Peer)?.GetType(); type != null; type = type.BaseType)
                types.Add(type);
            return target.Class.Name == name || types.Concat(types.SelectMany(t => t.GetInterfaces())).Any(t => JavaName(t) == name);
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms);
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (bool)Call(jobject, jmethod, parms);
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (int)Call(jobject, jmethod, parms);
        public static double CallDoubleMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (double)Call(jobject, jmethod, parms);
        /// <summary>
        /// The class is ignored and the call dispatches like the virtual ones, so a subclass
        /// override runs; JNI's nonvirtual calls run the given class's implementation.
        /// </summary>
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call(jobject, jmethod, parms);
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (bool)Call(jobject, jmethod, parms);
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (int)Call(jobject, jmethod, parms);
        public static double CallNonvirtualDoubleMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (double)Call(jobject, jmethod, parms);

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) => NewGlobalRef(HandleOf(StaticField(jclass, jfieldID).GetValue(null)));
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) => StaticField(jclass, jfieldID).SetValue(null, Get<Instance>(val).Java);

        /// <summary>
        /// The field is found on the replacement type by name with case ignored and the signature
        /// unused; a missing field gives a null FieldInfo and so a NullReferenceException.
        /// </summary>
        static FieldInfo StaticField(IntPtr jclass, IntPtr jfieldID) =>
            Get<JavaClass>(jclass).Type.GetField(Get<Member>(jfieldID).Name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);

        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : NewGlobalRef(ToJniHandle(value));

        // A managed object handed to Java gets its Java side on first use.
        internal static IntPtr ToJniHandle(IJavaObject value)
        {
            if (value != null && value.Handle == IntPtr.Zero && value is Java.Lang.Object peer)
                peer.SetHandle(NewInstance(Get<JavaClass>(FindClass(JavaName(peer.GetType()) ?? peer.GetType().FullName.Replace('.', '/'))), null).Handle, JniHandleOwnership.DoNotTransfer);
            return value?.Handle ?? IntPtr.Zero;
        }

        // The handle of an object made by a replacement (what Java code passes as "this").
        internal static IntPtr HandleOf(object java)
        {
            return java == null ? IntPtr.Zero : instances.GetValue(java, j => NewInstance(Get<JavaClass>(FindClass(JavaName(j.GetType()))), j)).Handle;
        }

        // The onTouchEvent of the replacement behind a view, if it has one.
        internal static bool? OnTouchEvent(IntPtr jobject, Android.Views.MotionEvent e)
        {
            var java = jobject != IntPtr.Zero && handles.TryGetValue(jobject, out var o) ? (o as Instance)?.Java : null;
            return (bool?)java?.GetType().GetMethod("OnTouchEvent")?.Invoke(java, new object[] { e });
        }

        internal static void SetPeer(IntPtr handle, IJavaObject peer)
        {
            if (handle != IntPtr.Zero)
                Get<Instance>(handle).Peer = peer;
        }

        // The first managed look at a Java object without peer makes its wrapper, whose constructor binds it as the peer.
        internal static object GetPeer(IntPtr handle, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            var target = Get<Instance>(handle);
            if (target.Peer == null)
            {
                if (type.IsInterface)
                    type = type.Assembly.GetType(type.GetCustomAttribute<RegisterAttribute>(false).Connector.Replace('/', '+'));
                Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
            }
            return target.Peer;
        }

        // A replacement answers by its own methods (Java name, first letter either case); a managed peer by
        // the method registered under that Java name and signature.
        static object Call(IntPtr jobject, IntPtr jmethod, JValue[] parms)
        {
            var target = Get<Instance>(jobject);
            var member = Get<Member>(jmethod);
            if (target.Java != null)
                return Invoke(target.Java.GetType().GetMethods().First(m => Fits(m, member)), target.Java, parms);
            var type = target.Peer.GetType();
            var method = new[] { type }.Concat(type.GetInterfaces()).SelectMany(t => t.GetMethods())
                .First(m => m.GetCustomAttributes<RegisterAttribute>().Any(r => r.Name == member.Name && r.Signature == member.Signature));
            return Invoke(method, target.Peer, parms);
        }

        static bool Fits(MethodBase method, Member member)
        {
            var name = method is ConstructorInfo ? "<init>" : method.Name;
            return string.Equals(name, member.Name, StringComparison.OrdinalIgnoreCase) && method.GetParameters().Length == ParameterCount(member.Signature);
        }

        static int ParameterCount(string signature)
        {
            int count = 0;
            for (int i = 1; signature[i] != ')'; i++)
            {
                if (signature[i] == '[')
                    continue;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                count++;
            }
            return count;
        }

        static object Invoke(MethodBase method, object target, JValue[] parms)
        {
            var args = method.GetParameters().Select((p, i) => parms[i].ToObject(p.ParameterType)).ToArray();
            try
            {
                return method is ConstructorInfo ctor ? ctor.Invoke(args) : method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is rethrown as it is, keeping its stack trace; Mono.Android
                // raises a pending Java exception as a managed Java.Lang.Throwable instead.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
