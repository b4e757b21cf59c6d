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
    public class Photo {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caption;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string language;
        
        public int photoId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool photoIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoUrl;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string photoViewerUrl;
        
        public System.DateTime submitDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool submitDateSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string thumbnailUrl;
    }
}
