/*
 * Place list presenter for BIT entries that fills a cell the same way as the base list, then sets
 * a single filter text taken from the place's BIT type.
 */
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
	public class BitListPresenter : ELSATIAPlaceListPresenter
	{
		public BitListPresenter(PlaceSummaryPresenter rootPresenter, int? regionId)
			: base(rootPresenter, regionId)
		{
		}

		/// <summary>
		/// Hides the base static method, so callers such as the favorites list call it by class
		/// name to get the extra filter text.
		/// </summary>
		public static new void UpdatePlaceCell(IListCell cell, PlaceSummaryEx place, string placeHolder)
		{
			ELSATIAPlaceListPresenter.UpdatePlaceCell(cell, place, placeHolder);
			List<string> filterTextList = new List<string>() { place.GetBITType() };
			((IPlaceListCell)cell).FilterTextList = filterTextList;
		}
	}
}
