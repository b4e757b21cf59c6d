/*
 * Exposes mapper diagnostics: duplicate target mappings and unmapped target properties.
 */
using System.Collections.Generic;

namespace NorleVel.Core.DataProvider
{
	public interface IObjectMapper
	{
		IEnumerable<string> DetectConflicts ();
		IEnumerable<string> DetectPropertiesWithNoMapping ();
	}
}
