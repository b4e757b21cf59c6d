using NorleVel.Core.Mobile;
using TourismCore;

namespace ELSATIA
{
    public partial class SearchPresenter
    {
        /// <summary>
        /// Reads the search index of the main database off the main thread; OnIndexLoaded keeps it.
        /// </summary>
        private void LoadIndex()
        {
            this.notification.StartLoading(Services.GetText("Loading"));
            AsyncCall.ExecuteCall(Services.Device.MainThread, () => Services.ModelQuery.Search.GetSearchIndex(), OnIndexLoaded);
        }
    }
}
