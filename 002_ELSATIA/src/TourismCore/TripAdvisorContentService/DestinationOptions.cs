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
    public class DestinationOptions {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string airportCode;
        
        public string attractionCount;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string clientLoginID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string domain;
        
        public string hotelCount;
        
        public HotelTypes hotelTypes;
        
        public bool includeFeaturedReview;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeFeaturedReviewSpecified;
        
        public bool includeOverview;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeOverviewSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoCount;
        
        public int photoSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool photoSizeSpecified;
        
        public string restaurantCount;
        
        public bool retrieveMTReviews;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retrieveMTReviewsSpecified;
        
        public int thumbnailSize;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thumbnailSizeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userReviewCount;
    }
}
