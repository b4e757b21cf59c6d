/*
 * Declares a plain settings record with id, key, name and selected flag, and a model list built
 * from any sequence of them.
 */
using System.Collections.Generic;
using System.Linq;
using TourismCore;
using NorleVel.Core.Mobile;

namespace ELSATIA
{
	public class Setting
	{
		public int Id { get; set; }
		public string Key { get; set; }
		public string Name { get; set; }
		public bool Selected { get; set; }
	}

    public class SettingList : ModelList<Setting>
    {
        /// <summary>
        /// The sequence is read into a list once, when the list is built.
        /// </summary>
        public SettingList(IEnumerable<Setting> settings) : base(settings.ToList()) {} 
    }
}
