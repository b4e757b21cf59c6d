/*
 * Shows the loading notice, then fetches region summaries through Services.CallDbAsync for
 * OnRegionsReceived.
 */
namespace TourismCore
{
    public partial class RegionListPresenter
    {
        void LoadData()
        {
            notification.StartLoading(Services.GetText("Loading"));
            Services.CallDbAsync(() => Services.ModelQuery.Region.GetRegionSummaries(), OnRegionsReceived, null);
        }
    }
}
