namespace TourismCore.TripAdvisorContentService {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class DetailedUserReview {
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string dateOfStay;
        
        public bool isMachineTranslation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isMachineTranslationSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lang;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.Location location;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLongitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mainPurposeOfTrip;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.UserReview managementResponse;
        
        public System.DateTime publishedDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool publishedDateSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] ratingDetails;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ratingImage;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.ReviewDetail[] reviewDetails;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] reviewSubRatings;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string traveledWith;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string url;
        
        public int userPhotoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userPhotoCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.UserPhoto[] userPhotos;
        
        public int userRating;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool userRatingSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string wouldRecommend;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class ListOptions {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        public int category;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public int listId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool listIdSpecified;
        
        public bool retrieveMTReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveMTReviewsSpecified;
        
        public int season;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seasonSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string topic;
        
        public int travelerType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool travelerTypeSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class ListResults {
        
        public int category;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified;
        
        public System.DateTime createdDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createdDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        public int id;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string language;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.ListItem[] listItems;
        
        public int numItems;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numItemsSpecified;
        
        public int seasons;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seasonsSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title;
        
        public int travelerTypes;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool travelerTypesSpecified;
        
        public int type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class ListItem {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        public int id;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified;
        
        public int locationID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string title;
        
        public int type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string url;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class HotelOptions {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public bool includeRankDetails;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeRankDetailsSpecified;
        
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
    public class Hotel {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string accommodationType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string address;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.AwardInfo[] awardInfo;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] awards;
        
        public int childGeoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool childGeoCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] clientIDs;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string email;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fax;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string hotelDetailUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLongitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logoImageUrl;
        
        public double medianUserRating;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool medianUserRatingSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;
        
        public int numRooms;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRoomsSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string officialUrl;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.Location[] parents;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string partnerId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postPhotosUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postalCode;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.TAPick[] rankDetails;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] ratingBreakDown;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] ratingDetails;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ratingImage;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] recommendations;
        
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
        public TourismCore.TripAdvisorContentService.UserReviewSummary[] userReviewSummaries;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.UserReview[] userReviews;
        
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
    public class HotelOptions2 {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public bool includeRankDetails;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeRankDetailsSpecified;
        
        public bool includeRatingDetails;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeRatingDetailsSpecified;
        
        public int maxUserReviewSummaries;
        
        public int maxUserReviews;
        
        public bool retrieveMTReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveMTReviewsSpecified;
        
        public int tripTypeFilter;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tripTypeFilterSpecified;
        
        public int userReviewSortOrder;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class Hotel2 {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string accommodationType;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string address;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] amenities;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.AwardInfo[] awardInfo;
        
        public int childGeoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool childGeoCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] clientIDs;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string email;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fax;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string hotelDetailUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLongitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLongitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logoImageUrl;
        
        public double medianUserRating;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool medianUserRatingSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;
        
        public int numRooms;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numRoomsSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string officialUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ownerResponseUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string partnerId;
        
        public int percentRecommended;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentRecommendedSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postPhotosUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postalCode;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.TAPick[] rankDetails;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] ratingBreakDown;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] ratingDetails;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ratingImage;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] recommendations;
        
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
        public TourismCore.TripAdvisorContentService.UserReviewSummary[] userReviewSummaries;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.UserReview[] userReviews;
        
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
    public class AttractionOptions {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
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
    public class Attraction {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] activities;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string address;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attractionDetailUrl;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] attractionTypes;
        
        public int childGeoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool childGeoCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] clientIDs;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string email;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fax;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.InsiderContentSummary insiderContentSummary;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLatitude;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool locationLatitudeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, DataType="float")]
        public float? locationLongitude;
        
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
        public TourismCore.TripAdvisorContentService.Location[] parents;
        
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
        public TourismCore.TripAdvisorContentService.TAPick[] rankDetails;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.RatingDetail[] ratingBreakDown;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ratingImage;
        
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
        public TourismCore.TripAdvisorContentService.UserReviewSummary[] userReviewSummaries;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TourismCore.TripAdvisorContentService.UserReview[] userReviews;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string viewPhotosUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string writeReviewURL;
    }
}
