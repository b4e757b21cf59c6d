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
    public class DestinationOverview {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DestAwardInfo awardInfo;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoAttractionsUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoDescription;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoHotelsUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoName;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public Photo[] geoPhotos;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoRestaurantsUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string geoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string logoImageUrl;
    }
}
