/*
 * Copies property values between source objects and instances of T by matching property names.
 * Each MapAll, MapAllExcept or MapOnly call builds a list of source-to-target property pairs, once
 * per source type. ApplyMapping copies along that list, and ApplyReverseMapping copies back along
 * the same pairs. When property types differ, a conversion registered for that exact type pair is
 * looked up at copy time, so mappings and conversions may be registered in either order before
 * copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NorleVel.Core.DataProvider
{
	internal class PropertyMapping
	{
		public PropertyMapping (PropertyInfo source, PropertyInfo target)
		{
			this.SourceProperty = source;
			this.TargetProperty = target;
		}

		public PropertyInfo SourceProperty
		{
			get;
			set;
		}

		public PropertyInfo TargetProperty
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Holds a delegate split into its method and target and invokes it by reflection; for a static
	/// method the target is null.
	/// </summary>
	internal class Conversion
	{
		public Type SourceType
		{
			get;
			set;
		}

		public Type TargetType
		{
			get;
			set;
		}

		public MethodInfo Method
		{
			get;
			set;
		}

		public object MethodTarget
		{
			get;
			set;
		}

		public object Apply(object sourceValue)
		{
			return Method.Invoke (MethodTarget, new[] { sourceValue });
		}
	}

	public class ObjectMapper<T> : IObjectMapper
	{
		private Dictionary<Type, List<PropertyMapping>> typeMapping = new Dictionary<Type, List<PropertyMapping>>();
		private List<Conversion> conversions = new List<Conversion>();

		private Type targetType;
		/// <summary>
		/// Public properties of T, read once in the constructor and used for every name lookup.
		/// </summary>
		private PropertyInfo[] targetProperties;

		public ObjectMapper()
		{
			targetType = typeof (T);
			targetProperties = targetType.GetProperties ();
		}

		public void MapAll<TSource>()
		{
			var sourceType = typeof (TSource);
			BuildMappingForType (sourceType, sourceType.GetProperties ());
		}

		/// <summary>
		/// Names in exceptions or subset must match property names exactly, including case; names
		/// with no such property are ignored.
		/// </summary>
		public void MapAllExcept<TSource>(params string[] exceptions)
		{
			var sourceType = typeof (TSource);
			var filteredProperties = from p in sourceType.GetProperties ()
				where !exceptions.Contains (p.Name)
				select p;

			BuildMappingForType (sourceType, filteredProperties);
		}

		public void MapOnly<TSource>(params string[] subset)
		{
			var sourceType = typeof (TSource);
			var filteredProperties = from p in sourceType.GetProperties ()
				where subset.Contains (p.Name)
				select p;

			BuildMappingForType (sourceType, filteredProperties);
		}

		public bool MapExistsForSource<TSource>()
		{
			return typeMapping.ContainsKey (typeof(TSource));
		}

		/// <summary>
		/// Only one conversion per type pair is allowed, so the lookup in SetProperty finds at most
		/// one.
		/// </summary>
		public void Conversion<TSource, TTarget>(Func<TSource, TTarget> conversionMethod)
		{
			if (conversions.Any (c => c.SourceType == typeof(TSource) && c.TargetType == typeof(TTarget)))
				throw new InvalidOperationException (string.Format ("{0} -> {1} conversion exists", 
					typeof(TSource).Name, typeof(TTarget).Name));

			conversions.Add (new Conversion { SourceType = typeof (TSource), TargetType = typeof (TTarget), 
				Method = conversionMethod.Method, MethodTarget = conversionMethod.Target });
		}

		/// <summary>
		/// The mapping is looked up by the exact runtime type, so a subclass of a mapped type is
		/// rejected with ArgumentException; a null source copies nothing.
		/// </summary>
		public void ApplyMapping(object source, T target)
		{
			if (source == null)
				return;

			if (!typeMapping.ContainsKey (source.GetType ()))
			{
				var errorMessage = string.Format ("No mapping found from {0} to {1}", source.GetType (), typeof (T));
				throw new ArgumentException (errorMessage);
			}

			foreach (var propertyMapping in typeMapping [source.GetType ()])
			{
				SetProperty (source, propertyMapping.SourceProperty, target, propertyMapping.TargetProperty);
			}
		}

		/// <summary>
		/// Copies back along the same pairs; a source type with no map makes the dictionary indexer
		/// throw KeyNotFoundException. Conversions are looked up in the reverse direction, so each
		/// one needs its own registration.
		/// </summary>
		public void ApplyReverseMapping(T target, object source)
		{
			foreach (var propertyMapping in typeMapping [source.GetType ()])
			{
				SetProperty (
					target, propertyMapping.TargetProperty, 
					source, propertyMapping.SourceProperty);
			}

		}

		/// <summary>
		/// Read-only targets are skipped. Types must be identical to copy directly: int to int?
		/// counts as different and needs a registered conversion, otherwise
		/// InvalidOperationException is thrown.
		/// </summary>
		private void SetProperty(object fromObject, PropertyInfo fromProperty, object toObject, PropertyInfo toProperty)
		{
			if (!toProperty.CanWrite)
				return;
			
			var sourceValue = fromProperty.GetValue (fromObject, null);

			if (fromProperty.PropertyType != toProperty.PropertyType)
			{
				Conversion conversion = conversions.SingleOrDefault (c => c.SourceType == fromProperty.PropertyType &&
				                                                          c.TargetType == toProperty.PropertyType);

				if (conversion == null)
				{
					var errorMessage = string.Format(
						"ObjectMapper - {0}.{1}: Unable to convert from {2} to {3}", 
						toProperty.DeclaringType, toProperty.Name, fromProperty.PropertyType, toProperty.PropertyType);

					throw new InvalidOperationException(errorMessage);
				}

				sourceValue = conversion.Apply (sourceValue);
			}

			toProperty.SetValue (toObject, sourceValue, null);
		}

		/// <summary>
		/// Each mapping whose target property is already claimed adds its name again. For example,
		/// three source types all mapping Title yield "Title" twice.
		/// </summary>
		public IEnumerable<string> DetectConflicts()
		{
			var existingMappings = new List<PropertyMapping> ();
			var conflicts = new List<string> ();

			ForEachPropertyMapping (delegate(PropertyMapping mapping) {
				if (existingMappings.Any (m => m.TargetProperty == mapping.TargetProperty))
				{
					conflicts.Add (mapping.TargetProperty.Name);
				}
				else
				{
					existingMappings.Add (mapping);
				}
			});

			return conflicts;
		}
			
		/// <summary>
		/// Removes target properties by name as mappings claim them; the ones left have no source
		/// in any mapped type.
		/// </summary>
		public IEnumerable<string> DetectPropertiesWithNoMapping()
		{
			var remainingProperties = targetProperties.ToList ();

			ForEachPropertyMapping (delegate(PropertyMapping mapping) {
				var removable = remainingProperties.SingleOrDefault (p => p.Name == mapping.TargetProperty.Name);
				if (removable != null)
				{
					remainingProperties.Remove (removable);	
				}	
			});
				
			return from p in remainingProperties select p.Name;
		}
			
		private void ForEachPropertyMapping(Action<PropertyMapping> body)
		{
			foreach (var mappings in typeMapping.Values)
			{
				foreach (var mapping in mappings)
				{
					body(mapping);
				}
			}
		}

		private void BuildMappingForType(Type sourceType, IEnumerable<PropertyInfo> sourceProperties)
		{
			// Mapping a source type a second time throws, even with a different property filter.
			if (typeMapping.ContainsKey (sourceType))
				throw new InvalidOperationException (string.Format ("Mapping exists for type {0}", 
					sourceType.Name));	

			var mapping = new List<PropertyMapping> ();
			typeMapping.Add (sourceType, mapping);

			foreach (PropertyInfo sourceProperty in sourceProperties)
			{
				//sourceProperty on "targetType"
				PropertyInfo targetProperty = FindTargetProperty(sourceType, sourceProperty.Name);

				if (targetProperty != null)
					mapping.Add (new PropertyMapping (sourceProperty, targetProperty));
			}
		}

		/// <summary>
		/// Tries three names in order and takes the first hit. For example, with source type Order,
		/// target Invoice and property InvoiceDate, it tries OrderInvoiceDate, then Date (Replace
		/// removes every occurrence of Invoice), then InvoiceDate.
		/// </summary>
		private PropertyInfo FindTargetProperty(Type sourceType, string name)
		{
			//Ex.: SourceClassName + PropertyName, Title -> ActionTitle
			string sourceClassQualifiedName = string.Format ("{0}{1}", sourceType.Name, name);
			var property = FindTargetProperty (sourceClassQualifiedName);
			if (property != null)
				return property;

			//Ex.: Project.ProjectTitle -> Title && Project.Title -> Title
			string sourceClassQualifiedPropertyName = name.Replace (targetType.Name, string.Empty);
			property = FindTargetProperty (sourceClassQualifiedPropertyName);
			if (property != null)
				return property;

			return FindTargetProperty (name);
		}

		private PropertyInfo FindTargetProperty(string name)
		{
			// Matching ignores case; if T has two properties whose names differ only by case,
			// SingleOrDefault throws InvalidOperationException.
			return targetProperties.SingleOrDefault (p => p.Name.Equals (name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
