namespace TourismCore.TripAdvisorContentService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class SearchOptions {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public int maxRootInsiderContent;
        
        public int maxRootLocations;
        
        public int maxUserReviews;
        
        public int maxWorldInsiderContent;
        
        public int maxWorldLocations;
        
        public string queryString;
        
        public bool retrieveMTReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveMTReviewsSpecified;
        
        public int rootInsiderContentOffset;
        
        public int rootLocationID;
        
        public int rootLocationOffset;
        
        public bool searchAttractions;
        
        public bool searchForums;
        
        public bool searchGeos;
        
        public bool searchGoLists;
        
        public bool searchHotels;
        
        public bool searchInsideRoot;
        
        public bool searchInsiderContent;
        
        public bool searchOutsideRoot;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool searchOutsideRootSpecified;
        
        public bool searchRestaurants;
        
        public bool searchUserReviews;
        
        public int userReviewOffset;
        
        public int worldInsiderContentOffset;
        
        public int worldLocationOffset;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class SearchResults {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string alternativeSpelling;
        
        public int forumCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool forumCountSpecified;
        
        public int goListCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool goListCountSpecified;
        
        public int rootInsiderContentCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rootInsiderContentCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public InsiderContentStub[] rootInsiderContentStubs;
        
        public int rootLocationCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rootLocationCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Location[] rootLocations;
        
        public int userReviewCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userReviewCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserReviewSummary[] userReviewSummaries;
        
        public int worldInsiderContentCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool worldInsiderContentCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public InsiderContentStub[] worldInsiderContentStubs;
        
        public int worldLocationCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool worldLocationCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Location[] worldLocations;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class UserReviewSummary {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string author;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string authorID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string authorLocation;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contentSummary;
        
        public bool isMachineTranslation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isMachineTranslationSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lang;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLongitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLongitudeSpecified;
        
        public System.DateTime publishedDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publishedDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ratingImage;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string url;
        
        public int userPhotoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userPhotoCountSpecified;
        
        public int userRating;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userRatingSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class InsiderContentSummary {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contentSummary;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string displayName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string editURL;
        
        public System.DateTime editedOn;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool editedOnSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserPhoto featuredUserPhoto;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Location geo;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lang;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nameID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string spaceID;
        
        public int version;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class UserPhoto {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string author;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string authorLocation;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caption;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fullSizeURL;
        
        public bool isFeatured;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isFeaturedSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mediumSizeURL;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string thumbnailURL;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class RestaurantOptions {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public bool includeRatingDetails;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeRatingDetailsSpecified;
        
        public int maxUserReviewSummaries;
        
        public int maxUserReviews;
        
        public bool retrieveMTReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveMTReviewsSpecified;
        
        public bool showParents;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showParentsSpecified;
        
        public int startUserReviewID;
        
        public int userReviewOffset;
        
        public int userReviewSortOrder;
        
        public int userReviewSummaryOffset;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class Restaurant {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string address;
        
        public int childGeoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool childGeoCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] clientIDs;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] cuisines;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string email;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fax;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLongitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logoImageUrl;
        
        public double medianUserRating;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool medianUserRatingSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string officialUrl;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Location[] parents;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string partnerId;
        
        public int percentRecommended;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentRecommendedSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postPhotosUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postalCode;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TAPick[] rankDetails;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public RatingDetail[] ratingBreakDown;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public RatingDetail[] ratingDetails;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ratingImage;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string restaurantDetailUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string street1;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string street2;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string telephone;
        
        public int totalUserReviewCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalUserReviewCountSpecified;
        
        public int typeID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string typeName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userReviewRecentTitles;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserReviewSummary[] userReviewSummaries;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserReview[] userReviews;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string viewPhotosUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string writeReviewURL;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class UserReview {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string author;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string authorID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string authorLocation;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string content;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string contentSummary;
        
        public bool isMachineTranslation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isMachineTranslationSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lang;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Location location;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLongitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public UserReview managementResponse;
        
        public System.DateTime publishedDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publishedDateSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public RatingDetail[] ratingDetails;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ratingImage;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public ReviewDetail[] reviewDetails;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string url;
        
        public int userPhotoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userPhotoCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserPhoto[] userPhotos;
        
        public int userRating;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userRatingSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class CdsPhotoOptions {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public int locationId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationIdSpecified;
        
        public int numPhotos;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numPhotosSpecified;
        
        public int photoId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool photoIdSpecified;
        
        public int photoSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool photoSizeSpecified;
        
        public bool retrieveMTReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveMTReviewsSpecified;
        
        public int thumbnailSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thumbnailSizeSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class CdsPhoto {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string authorLocation;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string authorName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caption;
        
        public int geoId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool geoIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string language;
        
        public int locationId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public System.Nullable<float> locationLongitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logoImageUrl;
        
        public int numPhotosForLocation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numPhotosForLocationSpecified;
        
        public int photoId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool photoIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoViewerUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postPhotosUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string propertyUrl;
        
        public System.DateTime submitDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool submitDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string thumbnailUrl;
        
        public int userReviewId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userReviewIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userReviewTitle;
    }
}
