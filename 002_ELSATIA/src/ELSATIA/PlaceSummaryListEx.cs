using System.Collections.Generic;
using TourismCore;

namespace ELSATIA
{
    public class PlaceSummaryListEx : PlaceSummaryList
    {
        public PlaceSummaryListEx(List<PlaceSummary> places) : base(places) { }

        /// <summary>
        /// Needs to set attributesId context is a place needs specialized description according to what list its displayed in
        /// </summary>
        /// <param name="attributesId"></param>
        public void UseSpecializedTitle(int[] attributesId)
        {
            // Replaces each place's Title in the list with the one for this context.
            models.ForEach(x => SetSpecializedTitle(attributesId, x));
        }

        /// <summary>
        /// Casts every model to PlaceSummaryEx; a plain PlaceSummary in the list throws
        /// InvalidCastException.
        /// </summary>
        private void SetSpecializedTitle(int[] attributesId, PlaceSummary placeSummary)
        {
            ((PlaceSummaryEx)placeSummary).SetSpecializedTitle(attributesId);
        }


    }
}
