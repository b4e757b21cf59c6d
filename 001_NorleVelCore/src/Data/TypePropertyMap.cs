/*
 * Builds a case-insensitive, reflection-based lookup of a type's properties, so that values,
 * mostly given as text, can be written to instances by name. Names are lowercased on entry. Text
 * is turned into the property's type through a shared table of parsers keyed by type. The final
 * write goes through the property setter or, when field access is chosen at construction, straight
 * to a field matched to the property.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.Linq;
using NorleVel.Core.Utility;

namespace NorleVel.Core.Data
{
    public class TypePropertyMap
    {
        /// <summary>
        /// Shared by all instances. Float, double and decimal parse with the invariant culture,
        /// while the other numeric types, bool and DateTime use the current culture.
        /// </summary>
        static Dictionary<Type, Func<string, object>> textParsers;
        
        Dictionary<string, PropertyInfo> propertyMap;
        Dictionary<string, FieldInfo> fieldMap;
        
        static TypePropertyMap ()
        {
            textParsers = new Dictionary<Type, Func<string,object>> ();
            textParsers.Add (typeof(byte), s => Byte.Parse (s));
            textParsers.Add (typeof(short), s => short.Parse (s));
            textParsers.Add (typeof(long), s => long.Parse (s));
            textParsers.Add (typeof(int), s => int.Parse (s));
            textParsers.Add (typeof(float), s => float.Parse (s, CultureInfo.InvariantCulture));
            textParsers.Add (typeof(double), s => double.Parse (s, CultureInfo.InvariantCulture));
            textParsers.Add (typeof(decimal), s => decimal.Parse (s, CultureInfo.InvariantCulture));
            textParsers.Add (typeof(string), s => s);
            textParsers.Add (typeof(bool), s => bool.Parse (s));
            textParsers.Add (typeof(DateTime), s => DateTime.Parse (s));
            textParsers.Add (typeof(Guid), s => new Guid (s));
        }

        /// <summary>
        /// When two properties lowercase to the same name, the first one returned by
        /// Reflector.GetAllProperties is kept.
        /// </summary>
        public TypePropertyMap (Type type, bool useFieldAccessor)
        {
            Type = type;
            propertyMap = new Dictionary<string, PropertyInfo> ();
            foreach (var property in Reflector.GetAllProperties (Type)) {
                string name = property.Name.ToLower ();
                if (!propertyMap.ContainsKey (name))
                    propertyMap.Add (name, property);
            }

            UseFieldAccessor = useFieldAccessor;
            if (UseFieldAccessor) {
				CreateFieldMap ();
            }
        }

        public Type Type { get; private set; }

        public bool UseFieldAccessor { get; private set; }

        public bool ContainsProperty (string name)
        {
            return propertyMap.ContainsKey (name.ToLower ());
        }

        /// <summary>
        /// Looks up the parser for the exact type given, with no nullable or enum handling, so an
        /// unregistered type throws KeyNotFoundException.
        /// </summary>
        public static object Parse (Type propertyType, string text)
        {
            return textParsers [propertyType] (text);
        }

		/// <summary>
		/// A field is matched to a property when its lowercased name contains "&lt;name&gt;",
		/// equals the name, or equals "m_" plus the name. For a property Total, the fields "total"
		/// and "m_total" both match. Fields that match no property are left out.
		/// </summary>
		void CreateFieldMap ()
        {
            fieldMap = new Dictionary<string, FieldInfo> ();
            foreach (var field in Reflector.GetAllFields(Type)) {
                string fieldName = field.Name.ToLower ();
                string associatedProperty = propertyMap.Keys.FirstOrDefault (x => IsAssociatedProperty (fieldName, x));
                if (associatedProperty != null) {
                    fieldMap.Add (associatedProperty, field);
                }
            }
        }

        public bool TrySetPropertyText (object instance, string propertyName, string value)
        {
            if (!propertyMap.ContainsKey (propertyName.ToLower ()))
                return false;

            SetPropertyTextValue (instance, propertyName, value);
            
            return true;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name; TrySetPropertyText checks first and
        /// returns false instead.
        /// </summary>
        public void SetPropertyTextValue (object instance, string propertyName, string value)
        {
            propertyName = propertyName.ToLower ();
            SetValue (instance, propertyName, GetValueFromText (propertyMap [propertyName], value));
        }

        public bool TrySetPropertyToNull (object instance, string propertyName)
        {
            if (!propertyMap.ContainsKey (propertyName.ToLower ()))
                return false;

            SetPropertyToNull (instance, propertyName);

            return true;
        }

        public void SetPropertyToNull (object instance, string propertyName)
        {
            SetValue (instance, propertyName.ToLower (), null);
        }

        /// <summary>
        /// Expects propertyName already lowercased, as the public callers pass it. With field
        /// access on, the property must have a matched field, and the property's setter is not run.
        /// </summary>
        public void SetValue (object instance, string propertyName, object value)
        {
            if (value != null && value.GetType () != propertyMap [propertyName].PropertyType)
                value = TryConversion (value, propertyMap [propertyName].PropertyType);
            if (UseFieldAccessor) {
                fieldMap [propertyName].SetValue (instance, value);
            } else {
                propertyMap [propertyName].SetValue (instance, value, null);
            }
        }

        public PropertyInfo FindProperty (Func<PropertyInfo, bool> predicate)
        {
            return propertyMap.Values.FirstOrDefault (predicate);
        }

        public PropertyInfo GetPropertyInfo (string propertyName)
        {
            propertyName = propertyName.ToLower ();
            if (!propertyMap.ContainsKey (propertyName))
                return null;
            return propertyMap [propertyName];
        }

        #region Helpers

        /// <summary>
        /// Only a double going to a decimal property is converted; any other mismatch is passed on
        /// as is to the reflection write.
        /// </summary>
        object TryConversion (object value, Type targetType)
        {
            if (value.GetType () == typeof(double) && targetType == typeof(decimal)) {
                return Convert.ToDecimal (value);
            }
            return value;
        }

        /// <summary>
        /// Nullable types are unwrapped first, so "5" for an int? property parses as int. Enums go
        /// through Enum.Parse; other types need an entry in the parser table. A missing entry and a
        /// failed parse both surface as ArgumentException, and the second names the property and
        /// the value.
        /// </summary>
        object GetValueFromText (PropertyInfo property, string text)
        {
            Type propertyType = property.PropertyType;
            if (IsNullable (propertyType))
                propertyType = Nullable.GetUnderlyingType (propertyType);
            if (propertyType.IsEnum)
                return Enum.Parse(propertyType, text);
            try {
                return textParsers [propertyType] (text);
            } catch (KeyNotFoundException) {
                string message = string.Format ("Conversion not set from string to {0} ({1})", propertyType, property.Name);
                throw new ArgumentException (message);
            } catch (Exception) {
                string message = string.Format ("Cannot convert value: Property = {0}, Value = {1}", property.Name, text);
                throw new ArgumentException (message);
            }
        }

        bool IsNullable (Type type)
        {
            return type.IsGenericType
                && type.GetGenericTypeDefinition () == typeof(Nullable<>);
        }

        /// <summary>
        /// Both names arrive lowercased from CreateFieldMap.
        /// </summary>
        bool IsAssociatedProperty (string fieldName, string propertyName)
        {
            return fieldName.Contains (string.Format ("<{0}>", propertyName)) || fieldName == propertyName || fieldName == "m_" + propertyName;
        }

        #endregion
    }
}
