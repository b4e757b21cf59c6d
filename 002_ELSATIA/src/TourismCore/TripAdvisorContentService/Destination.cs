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
    public class Destination {
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Attraction[] attractions;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DestinationOverview destinationOverview;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FeaturedReview featuredReview;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public TopHotels[] hotelLists;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Restaurant[] restaurants;
    }
}
