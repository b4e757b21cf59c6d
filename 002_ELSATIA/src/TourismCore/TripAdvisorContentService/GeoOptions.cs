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
    public class GeoOptions {
        
        public int TAID;
        
        public int attractionCategoryID;
        
        public int attractionCount;
        
        public int attractionOffset;
        
        public int attractionSorting;
        
        public int attractionsPerTopCategoryCount;
        
        public int blessedPhotoCount;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public int hotelCategory;
        
        public int hotelCount;
        
        public int hotelOffset;
        
        public int hotelSorting;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string insiderCategoryFilterID;
        
        public int maxUserReviewSummaries;
        
        public int maxUserReviews;
        
        public int restaurantCount;
        
        public int restaurantOffset;
        
        public int restaurantSorting;
        
        public bool retrieveMTReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveMTReviewsSpecified;
        
        public bool returnChildGeos;
        
        public bool returnEmptyInsiderContent;
        
        public bool returnInsiderContent;
        
        public bool returnMainAttractionCategories;
        
        public bool returnPopularGeos;
        
        public bool showParents;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showParentsSpecified;
        
        public int startUserReviewID;
        
        public int topAttractionCategoryCount;
        
        public int userReviewOffset;
        
        public int userReviewSortOrder;
        
        public int userReviewSummaryOffset;
    }
}
