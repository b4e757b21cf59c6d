/*
 * Reflection helpers that look up and use fields, properties and methods by name, test whether
 * types implement an interface, and read embedded assembly resources. Property access goes through
 * FindProperty, and GetProperty adds a throw when nothing matches; CallGetter, CallSetter and
 * GetPropertyAttribut all depend on that throw. The GetAll* methods start at the given type and
 * walk up the BaseType chain with DeclaredOnly flags, so each level adds only its own members.
 * Every resource read goes through GetStreamResource, which throws when the name is unknown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.IO;

namespace NorleVel.Core.Utility
{
    public static class Reflector
    {
		/// <summary>
		/// DeclaredOnly makes each level of the hierarchy return only its own members, so walking
		/// BaseType collects inherited ones, private ones included, without duplicates.
		/// </summary>
		private static BindingFlags ALL_FLAGS = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        public static PropertyInfo GetProperty(object instance, string propertyName)
        {
            var p = FindProperty(instance, propertyName);
            if (p == null)
            {
                throw new ArgumentException(string.Format("{0}.{1} property not found.", instance.GetType(), propertyName));
            }

            return p;
        }

        /// <summary>
        /// Matches the exact property name on the runtime type, public or not, and returns null on
        /// a miss; a null instance throws before any lookup.
        /// </summary>
        public static PropertyInfo FindProperty(object instance, string propertyName)
        {
            if(instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            var flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            var type = instance.GetType();

            return type.GetProperty(propertyName, flags);
        }

        public static FieldInfo GetField(object instance, string fieldName)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            var type = instance.GetType();
            // Searches only non-public instance fields, ignoring case, and takes the first match,
            // so "name" finds a field named Name; public fields are never returned.
            var field = type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(x => x.Name.Equals(fieldName, StringComparison.InvariantCultureIgnoreCase));
            if(field == null)
            {
                throw new ArgumentException(string.Format("{0}.{1} field not found.", type, fieldName));
            }

            return field;
        }

        public static IEnumerable<FieldInfo> GetAllFields(Type type)
        {
            return GetAllFields(type, true);
        }

        /// <summary>
        /// The do-while always scans the given type, so with includeInherited false the result
        /// holds exactly that type's own fields; with true it ends with System.Object's.
        /// </summary>
        public static IEnumerable<FieldInfo> GetAllFields(Type type, bool includeInherited)
        {
            if(type == null)
            {
                throw new ArgumentNullException("type");
            }

            var list = new List<FieldInfo>();
            do
            {
                list.AddRange(type.GetFields(ALL_FLAGS));
                type = type.BaseType;
            }
            while (type != null && includeInherited);


            return list;
        }

        /// <summary>
        /// Always walks the full chain; there is no option to stop at the given type.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetAllProperties(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var list = new List<PropertyInfo>();
            do
            {
                list.AddRange(type.GetProperties(ALL_FLAGS));
                
                type = type.BaseType;
            }
            while (type != null);


            return list;
        }

		/// <summary>
		/// Inherited attributes count, and only the first one found is returned; null means the
		/// property exists but has no such attribute, while a missing property throws
		/// ArgumentException.
		/// </summary>
		public static T GetPropertyAttribut<T>(object instance, string propertyName) where T : Attribute
		{
			var prop = GetProperty(instance, propertyName);
			var attrs = prop.GetCustomAttributes(typeof(T), true);
			if(attrs.Length == 0)
			{
				return null;
			}

			return (T)attrs[0];
		}

		public static T CallGetter<T>(object instance, string propertyName)
		{
			var prop = GetProperty(instance, propertyName);
			// The result is cast to T, so a property of a different type throws
			// InvalidCastException.
			return (T)prop.GetValue(instance, null);
		}

		public static void CallSetter(object instance, string propertyName, object setValue)
		{
			var prop = GetProperty(instance, propertyName);
			prop.SetValue(instance, setValue, null);
		}

		public static T Call<T>(object instance, string methodName, params object[] parameters)
		{
			// Picks the first method with the exact name, looking at the runtime type before its
			// bases; overloads are not told apart by their parameters, so Invoke throws when the
			// arguments do not fit the method found first.
			var method = GetAllMethods(instance.GetType()).FirstOrDefault(x => x.Name == methodName);
			if(method == null)
			{
				var msg = string.Format("Method named {0} not found in type {1}", methodName, instance.GetType());
				throw new ArgumentException(msg);
			}

			return (T)method.Invoke(instance, parameters);
		}
        
        /// <summary>
        /// The list ends with System.Object's methods, because the loop stops only after the type
        /// whose BaseType is null.
        /// </summary>
        public static IEnumerable<MethodInfo> GetAllMethods(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var list = new List<MethodInfo>();
            do
            {
                list.AddRange(type.GetMethods(ALL_FLAGS));

                type = type.BaseType;
            }
            while (type != null);


            return list;
        }

        public static bool DoesImplement<T>(Type type)
        {
            // Only interfaces from GetInterfaces count, so T should be an interface; a class T
            // gives false.
            return type.GetInterfaces().Any(x => x == typeof(T));
        }

        /// <summary>
        /// Example: int[] checks int, List&lt;Foo&gt; checks Foo, and Dictionary&lt;K,V&gt; has two
        /// generic arguments and so gives false.
        /// </summary>
        public static bool DoesElementsImplement<T>(Type type)
        {
            if(!Reflector.DoesImplement<IEnumerable>(type))
            {
                return false;
            }

			if(type.IsArray)
			{
				return Reflector.DoesImplement<T>(type.GetElementType());
			}

			if (type.GetGenericArguments().Length == 1)
			{
				return Reflector.DoesImplement<T>(type.GetGenericArguments()[0]);
			}

			return false;
        }

		public static byte[] GetBinaryResource(Assembly assembly, string resourcePath)
		{
			using(var reader = new BinaryReader(GetStreamResource(assembly, resourcePath)))
			{
				// Reads the whole stream in one call; disposing the reader also closes the
				// resource stream.
				return reader.ReadBytes((int)reader.BaseStream.Length);
			}
		}

		public static string GetStringResource(Assembly assembly, string resourcePath)
		{
			using(var reader = new StreamReader(GetStreamResource(assembly, resourcePath)))
			{
				return reader.ReadToEnd();
			}
		}

		public static Stream GetStreamResource(Assembly assembly, string resourcePath)
		{
			// Needs the full manifest resource name, and GetManifestResourceStream returns null
			// when the name is not there.
			var stream = assembly.GetManifestResourceStream(resourcePath);
			if(stream == null)
			{
				throw new ArgumentException(string.Format("{0} is not a valid Embedded Resource.", resourcePath));
			}

			return stream;
		}
    }
}
