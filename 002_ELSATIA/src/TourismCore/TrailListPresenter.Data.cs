/*
 * Shows the loading notice, then fetches trail summaries through Services.CallDbAsync for
 * OnTrailsReceived.
 */
namespace TourismCore
{
    public partial class TrailListPresenter
    {
        void LoadData()
        {
            notification.StartLoading(Services.GetText("Loading"));
            Services.CallDbAsync(() => Services.ModelQuery.Place.GetTrailSummaries(), OnTrailsReceived, null);
        }
    }
}
