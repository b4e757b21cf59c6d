/*
 * Declares eighteen void delegates, one per remote content operation, each taking the sending
 * object and that operation's own completed-event arguments type. A handler written for one
 * operation does not fit another, because each argument type is distinct. Being void, a delegate
 * with several subscribers calls each in turn and returns nothing to whoever raised it.
 */
namespace TourismCore.TripAdvisorContentService {
    
    /// <summary>
    /// Each delegate name is its argument type's name with EventArgs replaced by EventHandler,
    /// which is how handler and arguments pair up.
    /// </summary>
    public delegate void getAttractionCompletedEventHandler(object sender, getAttractionCompletedEventArgs args);

    public delegate void getBLInfoCompletedEventHandler(object sender, getBLInfoCompletedEventArgs args);

    public delegate void getDestinationCompletedEventHandler(object sender, getDestinationCompletedEventArgs args);

    public delegate void getDetailedUserReviewCompletedEventHandler(object sender, getDetailedUserReviewCompletedEventArgs args);

    public delegate void getGeoCompletedEventHandler(object sender, getGeoCompletedEventArgs args);

    /// <summary>
    /// Singular and plural operations, such as getGeo and getGeos, get separate delegates with
    /// separate argument types.
    /// </summary>
    public delegate void getGeosCompletedEventHandler(object sender, getGeosCompletedEventArgs args);

    /// <summary>
    /// getHotel2 and getHotel are likewise distinct; the suffix is part of the operation name.
    /// </summary>
    public delegate void getHotel2CompletedEventHandler(object sender, getHotel2CompletedEventArgs args);

    public delegate void getHotelCompletedEventHandler(object sender, getHotelCompletedEventArgs args);

    public delegate void getInsiderContentCompletedEventHandler(object sender, getInsiderContentCompletedEventArgs args);

    public delegate void getInsiderContentSummariesCompletedEventHandler(object sender, getInsiderContentSummariesCompletedEventArgs args);

    public delegate void getPhotoCompletedEventHandler(object sender, getPhotoCompletedEventArgs args);

    public delegate void getPhotosCompletedEventHandler(object sender, getPhotosCompletedEventArgs args);

    public delegate void getRestaurantCompletedEventHandler(object sender, getRestaurantCompletedEventArgs args);

    public delegate void getSearchResultsCompletedEventHandler(object sender, getSearchResultsCompletedEventArgs args);

    public delegate void getTop10ListCompletedEventHandler(object sender, getTop10ListCompletedEventArgs args);

    public delegate void getUserReviewCompletedEventHandler(object sender, getUserReviewCompletedEventArgs args);

    public delegate void getUserReviewSummaryCompletedEventHandler(object sender, getUserReviewSummaryCompletedEventArgs args);

    public delegate void getVRInfoCompletedEventHandler(object sender, getVRInfoCompletedEventArgs args);
}
