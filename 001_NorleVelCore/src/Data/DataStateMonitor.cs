/*
 * Tracks which properties of watched objects have changed and whether they still differ from their
 * first-seen value. Each watched object gets IsSetterProcessingEnabled set, and both its
 * PropertyChanging and PropertyChanged events are hooked. The changing handler saves the value
 * once per object and property, and the changed handler compares the new value with that saved
 * one. Records are keyed by object reference plus property name and are never removed, so the
 * saved value stays the one from before the first change. AnyPropertyChanged is raised after each
 * recorded change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NorleVel.Core.Utility;

namespace NorleVel.Core.Data
{
	public class DataStateMonitor
	{
		private List<PropertyChange> changedProperties = new List<PropertyChange> ();
		private INotifyPropertyChangedEx rootEntity;

		public event Action<object, string> AnyPropertyChanged;

		public DataStateMonitor (INotifyPropertyChangedEx entity)
		{
			this.rootEntity = entity;

			PrepareMonitoring (rootEntity);
		}

		/// <summary>
		/// Monitoring the same object twice subscribes twice: records stay single, but
		/// AnyPropertyChanged fires once per subscription.
		/// </summary>
		public void MonitorChild(INotifyPropertyChangedEx child)
		{
			PrepareMonitoring (child);
		}

		public void MonitorChilds(IEnumerable<INotifyPropertyChangedEx> childs)
		{
			foreach (var child in childs)
			{
				PrepareMonitoring (child);
			}
		}

		public bool IsAnyPropertyDifferFromOriginal()
		{
			return changedProperties.Any (x => x.DiffersFromOriginal);
		}

		public bool IsAnyPropertyDifferFromOriginal(object instance)
		{
			return changedProperties.Any (x => x.Target == instance &&
				x.DiffersFromOriginal);
		}

		public bool DoesDifferFromOriginal(object instance, string propertyName)
		{
			var change = FindChange (instance, propertyName);

			return change != null && change.DiffersFromOriginal;
		}

		/// <summary>
		/// True once any change was seen, even if the value was later set back to its original.
		/// </summary>
		public bool HasPropertyChanged(object instance, string propertyName)
		{
			var change = FindChange (instance, propertyName);

			return change != null;
		}

		/// <summary>
		/// With no recorded change the current value is still the original, so it is read through
		/// the getter.
		/// </summary>
		public T GetOriginalValue<T>(object instance, string propertyName)
		{
			var change = FindChange (instance, propertyName);

			if (change == null)
			{
				return Reflector.CallGetter<T> (instance, propertyName);
			}
			else
			{
				return (T)change.OriginalValue;
			}
		}

		private void EntityPropertyChanging(object sender, PropertyChangedEventArgs e)
		{
			var record = RegisterChange (sender, e.PropertyName);

			// Only the first PropertyChanging for an object and property saves the value, so later
			// edits keep the value from before the first change.
			if (!record.OriginalValueBackupIsDone)
			{
				record.OriginalValue = Reflector.CallGetter<object> (sender, e.PropertyName);
				record.OriginalValueBackupIsDone = true;
			}
		}

		private void EntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var record = RegisterChange (sender, e.PropertyName);
			var newValue = Reflector.CallGetter<object> (sender, e.PropertyName);

			record.DiffersFromOriginal = !AreEquals (newValue, record.OriginalValue);

			InvokeAnyPropertyChanged (sender, e.PropertyName);
		}

		/// <summary>
		/// Empty strings count as null, so changing "" to null leaves DiffersFromOriginal false; a
		/// non-null new value is compared using its own Equals.
		/// </summary>
		private bool AreEquals(object newValue, object original)
		{
			newValue = ConvertEmptyToNull (newValue);
			original = ConvertEmptyToNull (original);

			if (newValue == null && original == null)
				return true;

			if (newValue == null && original != null)
				return false;

			return newValue.Equals (original);
		}

		private object ConvertEmptyToNull(object value)
		{
			if (value is string)
			{
				var asString = value as string;
				if (asString == string.Empty)
					return null;
			}

			return value;
		}

		private void InvokeAnyPropertyChanged(object sender, string propertyName)
		{
			if (AnyPropertyChanged != null)
				AnyPropertyChanged (sender, propertyName);
		}

		private PropertyChange RegisterChange(object instance, string propertyName)
		{
			var change = FindChange(instance, propertyName);

			if (change == null)
			{
				change = new PropertyChange { Target = instance, PropertyName = propertyName };
				changedProperties.Add (change);
			}

			return change;
		}

		private PropertyChange FindChange(object instance, string propertyName)
		{
			// SingleOrDefault never meets duplicates, because RegisterChange only adds a record
			// when none exists.
			return changedProperties.SingleOrDefault( x => x.PropertyName == propertyName &&
				x.Target == instance);
		}

		private void PrepareMonitoring(INotifyPropertyChangedEx monitoredObject)
		{
			monitoredObject.IsSetterProcessingEnabled = true;
			monitoredObject.PropertyChanged += EntityPropertyChanged;
			monitoredObject.PropertyChanging += EntityPropertyChanging;
		}

		private class PropertyChange
		{
			internal object Target
			{
				get;
				set;
			}

			internal string PropertyName
			{
				get;
				set;
			}

			internal bool DiffersFromOriginal
			{
				get;
				set;
			}

			internal object OriginalValue
			{
				get;
				set;
			}

			internal bool OriginalValueBackupIsDone
			{
				get;
				set;
			}
		}
	}
}
