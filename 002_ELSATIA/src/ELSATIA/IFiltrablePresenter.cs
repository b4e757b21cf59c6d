/*
 * Presenter offering filters keyed by name and a callback for applying them.
 */
using System.Collections.Generic;

namespace ELSATIA
{
	public interface IFiltrablePresenter
	{
		Dictionary<string, object> PossibleFilters { get; }
		void FilterApplyCallback ();
	}
}
