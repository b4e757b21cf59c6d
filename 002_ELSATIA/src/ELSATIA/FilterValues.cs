using System.Collections.Generic;

namespace ELSATIA
{
	/// <summary>
	/// Attribute ids ticked under one filter type, tagged with the root attribute queried for it.
	/// </summary>
	public class FilterValues : List<int>
	{
		public FilterValues (int filterKey)
		{
			FilterKey = filterKey;
		}

		public int FilterKey { get; private set; }

		public List<int> Values {
			get { return this; }
		}

		public void AddOnce (int id)
		{
			if (!Contains (id))
				Add (id);
		}
	}
}
