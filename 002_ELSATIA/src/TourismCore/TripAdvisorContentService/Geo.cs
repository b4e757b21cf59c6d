using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace TourismCore.TripAdvisorContentService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public class Geo {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AttractionCategory attractionCategoryFilter;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Attraction[] attractions;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attractionsUrl;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserPhoto[] blessedPhotos;
        
        public int childGeoCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool childGeoCountSpecified;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Location[] childGeos;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://content.tripadvisor.com")]
        public string[] clientIDs;
        
        public int descendantAttractionCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool descendantAttractionCountSpecified;
        
        public int descendantHotelCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool descendantHotelCountSpecified;
        
        public int descendantRestaurantCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool descendantRestaurantCountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string description;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Hotel[] hotels;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string hotelsUrl;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public InsiderCategory[] insiderContentCategories;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public MainAttractionCategory[] mainAttractionCategories;
        
        public int millionsOfReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool millionsOfReviewsSpecified;
        
        public int millionsOfTravelers;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool millionsOfTravelersSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Location[] parents;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string partnerId;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoUrl;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Location[] popularGeos;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public RatingDetail[] ratingBreakDown;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Restaurant[] restaurants;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string restaurantsUrl;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public AttractionCategory[] topAttractionCategories;
        
        public int totalUserReviewCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalUserReviewCountSpecified;
        
        public int typeID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string typeName;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserReviewSummary[] userReviewSummaries;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public UserReview[] userReviews;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string viewPhotosUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string writeReviewURL;
    }
}
