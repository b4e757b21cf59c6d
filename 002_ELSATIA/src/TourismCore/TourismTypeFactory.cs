/*
 * Builds model objects from database rows. Create first asks the overridable CreateExtendedType
 * hook; if that gives null, it instantiates one of five known model types and fills it with
 * SetFromDb, and any other type gives null. AddModelMap lets subclasses register a replacement
 * type for a model type, a later registration overwriting an earlier one, and GetRealType returns
 * the replacement or the type itself.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.DataProvider;

namespace TourismCore {
	public class TourismTypeFactory : ITypeFactory {
		private Dictionary<Type, Type> modelMap = new Dictionary<Type, Type>();

		protected void AddModelMap<TModel, TExtended>() {
			if (!modelMap.ContainsKey(typeof(TModel))) {
				modelMap.Add(typeof(TModel), typeof(TExtended));
			} else {
				modelMap[typeof(TModel)] = typeof(TExtended);
			}
		}

		protected virtual object CreateExtendedType(Type type, IDbRowReader rowReader) {
			return null;
		}

		protected object FillWithReader(IFastModelSetter instance, IDbRowReader rowReader) {
			if (instance != null) {
				instance.SetFromDb(rowReader);
			}

			return instance;
		}

		public virtual object Create(Type type, IDbRowReader rowReader) {
			var extended = CreateExtendedType(type, rowReader);
			if (extended != null) {
				return extended;
			}

			if (type == typeof(PlaceSummary)) {
				return FillWithReader(new PlaceSummary(), rowReader);
			}

			if (type == typeof(Attribute)) {
				return FillWithReader(new Attribute(), rowReader);
			}

			if (type == typeof(Menu)) {
				return FillWithReader(new Menu(), rowReader);
			}
			
			if (type == typeof(Extension)) {
				return FillWithReader(new Extension(), rowReader);
			}

			if (type == typeof(Relation)) {
				return FillWithReader(new Relation(), rowReader);
			}
			
			return null;
		}

		public Type GetRealType(Type inType) {
			return modelMap.ContainsKey(inType) ? modelMap[inType] : inType;
		}
	}
}
