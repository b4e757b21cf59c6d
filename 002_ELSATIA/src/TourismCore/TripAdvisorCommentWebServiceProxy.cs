/*
 * Fetches user reviews for an attraction, lodging or restaurant from a SOAP content service and
 * turns them into a Comments object. DownloadComments asks GetQueryOption for the options object
 * matching the menu type, calls the service method that takes that options type, and passes the
 * answer to GetCommentsFromQueryResult. That method copies the header fields and each UserReview
 * into a Comment. The isDownloading field is shared across calls, so a call that arrives while
 * another is running gets an empty result.
 */
using NorleVel.Core.DeviceAdapter;
using System;
using System.Web.Services.Protocols;
using TourismCore.TripAdvisorContentService;

namespace TourismCore
{
    public class TripAdvisorCommentWebServiceProxy : ICommentWebServiceProxy
    {
        private const string CommentPackageKey = "@@CommentSync";
        const string ClientLoginID = "YOUR_TRIPADVISOR_CLIENT_LOGIN_ID";
        /// <summary>
        /// Plain bool, checked and set without a lock; while it is true, DownloadComments returns
        /// at once.
        /// </summary>
        private bool isDownloading = false;

        #region ICommentWebServiceProxy implementation

        public TripAdvisorCommentWebServiceProxy()
        {

        }

        public Action<Comments> OnCommentsReceived { get; set; }

        public Comments DownloadComments(string externalId, MenuTypeEnum menuType)
        {
            var comments = new Comments();

            // Returns an empty Comments, not null, so the caller cannot tell a busy proxy from a
            // place with no reviews.
            if (isDownloading)
                return comments;

            isDownloading = true;
            try
            {

            ContentService contentService = new ContentService();
            // For a menu type other than the three handled ones this is null, no branch matches,
            // and the empty Comments from above is returned.
            object commentQuery = GetQueryOption(externalId, menuType);

            if (commentQuery is AttractionOptions)
            {
                try
                {
                    var answer = contentService.getAttraction((AttractionOptions)commentQuery);
                    comments = GetCommentsFromQueryResult(answer);
                }
                catch (SoapException ex)
                {
                    // A SoapException is only logged, so the empty Comments created at the start
                    // is returned. Other exceptions leave the method after the finally block.
                    Console.WriteLine(ex.Message);
                }
            }
            else if (commentQuery is HotelOptions2)
            {
                try
                {
                    var answer = contentService.getHotel2((HotelOptions2)commentQuery);
                    comments = GetCommentsFromQueryResult(answer);
                }
                catch (SoapException ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            else if (commentQuery is RestaurantOptions)
            {
                try
                {
                    var answer = contentService.getRestaurant((RestaurantOptions)commentQuery);
                    comments = GetCommentsFromQueryResult(answer);
                }
                catch (SoapException ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            }
            finally
            {
                // Reached on success, on a handled SoapException and on an unknown menu type; any
                // other exception also passes through here before propagating, so the flag is
                // always cleared.
                isDownloading = false;
            }

            return comments;
        }

        #endregion

        /// <summary>
        /// Returns object because the three options types share no base type here. Each gets the
        /// same four settings, and the caller picks the service method by testing the runtime type.
        /// </summary>
        object GetQueryOption(string externalId, MenuTypeEnum menuType)
        {
            switch (menuType)
            {
                // The discard pattern with a when clause works as a plain equality test on
                // menuType.
                case var _ when menuType == MenuTypeEnum.Attraction:
                    return new AttractionOptions
                        {
                            clientLoginID = ClientLoginID,
                            domain = (Services.PreferedLanguage == LanguageEnum.French ? "fr" : "en"),
                            maxUserReviews = 100,
                            clientID = externalId
                        };

                case var _ when menuType == MenuTypeEnum.Lodging:
                    return new HotelOptions2
                        {
                            clientLoginID = ClientLoginID,
                            domain = (Services.PreferedLanguage == LanguageEnum.French ? "fr" : "en"),
                            maxUserReviews = 100,
                            clientID = externalId
                        };

                case var _ when menuType == MenuTypeEnum.Restaurant:
                    return new RestaurantOptions
                        {
                            clientLoginID = ClientLoginID,
                            domain = (Services.PreferedLanguage == LanguageEnum.French ? "fr" : "en"),
                            maxUserReviews = 100,
                            clientID = externalId
                        };
                default:
                    return null;
            }
        }

        /// <summary>
        /// The runtime type of data decides which detail URL becomes ProviderReviewListUrl. For an
        /// unrecognized type, the header keeps its defaults and the list stays empty.
        /// </summary>
        Comments GetCommentsFromQueryResult(object data)
        {
            UserReview[] reviews = null;
            Comments result = new Comments();

            //Getting UserReviews based on result type
            if (data is Restaurant)
            {
                Restaurant ta = (Restaurant)data;
                result.Header.TotalReviewsCount = ta.totalUserReviewCount;
                result.Header.RatingImageName = ta.ratingImage;
                result.Header.ProviderReviewListUrl = ta.restaurantDetailUrl;
                result.Header.ProviderWriteReviewUrl = ta.writeReviewURL;
                reviews = ta.userReviews;
            }
            else if (data is Attraction)
            {
                Attraction ta = (Attraction)data;
                result.Header.TotalReviewsCount = ta.totalUserReviewCount;
                result.Header.RatingImageName = ta.ratingImage;
                result.Header.ProviderReviewListUrl = ta.attractionDetailUrl;
                result.Header.ProviderWriteReviewUrl = ta.writeReviewURL;
                reviews = ta.userReviews;
            }
            else if (data is Hotel2)
            {
                Hotel2 ta = (Hotel2)data;
                result.Header.TotalReviewsCount = ta.totalUserReviewCount;
                result.Header.RatingImageName = ta.ratingImage;
                result.Header.ProviderReviewListUrl = ta.hotelDetailUrl;
                result.Header.ProviderWriteReviewUrl = ta.writeReviewURL;
                reviews = ta.userReviews;
            }

            //Converting reviews to comments
            if (reviews != null)
                foreach (UserReview review in reviews)
                {
                    result.CommentList.Add(new Comment
                    {
                        Provider = CommentProviderEnum.TripAdvisor,
                        Id = review.TAID,
                        ProviderId = review.TAID.ToString(),
                        Date = review.publishedDate,
                        Author = review.author,
                        AuthorCity = review.authorLocation,
                        Title = review.title,
                        Summary = review.contentSummary,
                        Description = review.content,
                        RatingImageName = review.ratingImage
                    });
                }

            return result;
        }
    }
}
