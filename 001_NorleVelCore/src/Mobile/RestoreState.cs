/*
 * Stores named values as strings so they can be read back later. SetState converts each non-null
 * value with ToString, and the Read methods parse it back through ValueParser. Keys that were
 * never set read as 0, null or false.
 */
using System.Collections.Generic;
using NorleVel.Core.Utility;

namespace NorleVel.Core.Mobile
{
    public class RestoreState
    {
        Dictionary<string, string> states = new Dictionary<string, string>();

		public RestoreState ()
		{
		}


        public void SetState(string key, object value)
        {
			// A null value is ignored, so an earlier value under this key stays in place.
			if (value == null) {
				return;
			}
            if (!states.ContainsKey(key)) {
				states.Add(key, value.ToString());
			} else {
                states[key] = value.ToString();
			}
        }
		

		public int ReadInt(string key)
		{
			if (!states.ContainsKey (key)) {
				return 0;
			}

			return ValueParser.GetInt (states [key]);
		}


		public string ReadString(string key)
		{
			if (!states.ContainsKey (key)) {
				return null;
			}
			return states[key];
		}


		public bool ReadBool(string key)
		{
			if (!states.ContainsKey (key)) {
				return false;
			}

			return ValueParser.GetBool (states [key]);
		}


        /// <summary>
        /// Returns the internal dictionary itself, so changes made by the caller alter the stored
        /// state.
        /// </summary>
        public Dictionary<string, string> GetAllStates()
        {
            return states;
        }
    }
}
