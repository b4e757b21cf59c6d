using NorleVel.Core.Utility;

namespace NorleVel.Core.Testing
{
	/// <summary>
	/// Sets properties of an instance by name, private setters included, in a chain.
	/// </summary>
	public class ObjectSetter
	{
		object instance;

		public ObjectSetter(object instance)
		{
			this.instance = instance;
		}

		public ObjectSetter Set(string propertyName, object value)
		{
			Reflector.CallSetter(instance, propertyName, value);
			return this;
		}

		public T GetInstance<T>()
		{
			return (T)instance;
		}
	}
}
