/*
 * Keeps named objects for the app in one dictionary: AddObject stores or replaces a value,
 * RemoveObject drops a key if it is present, and the typed getters read a value back and throw
 * when the key was never stored.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	public class AppSession
	{
		Dictionary<string, object> m_session;

		public AppSession ()
		{
			m_session = new Dictionary<string, object> ();
		}

		public bool CheckKey (string key)
		{
			return m_session.ContainsKey (key);
		}

		public void AddObject (string key, object data)
		{
			// Removing first lets a second add for the same key replace the value instead of
			// failing on a duplicate key.
			if (m_session.ContainsKey (key))
				m_session.Remove (key);

			m_session.Add (key, data);
		}

		public void RemoveObject (string key)
		{
			if (m_session.ContainsKey (key))
				m_session.Remove (key);
		}
		
		#region Business Rule

		public string GetStringForKey (string key)
		{
			checkIfKeyIsDefined (key);

			// The as cast gives null, not an exception, when the stored object is another type; a
			// List<int> is not a List<object>, for example.
			var res = m_session [key] as string;
			return res;
		}

		public List<object> GetListForKey (string key)
		{
			checkIfKeyIsDefined (key);

			var res = m_session [key] as List<object>;
			return res;
		}

		public Dictionary<string, object> GetDictionaryForKey (string key)
		{
			checkIfKeyIsDefined (key);

			var res = m_session [key] as Dictionary<string, object>;
			return res;
		}

		void checkIfKeyIsDefined (string key)
		{
			if (!m_session.ContainsKey (key))
				throw new SystemException (string.Format ("{0} is not defined in the AppSession", key));
		}

		#endregion
	}

}
