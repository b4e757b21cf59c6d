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
    public class InsiderContent {
        
        public int TAID;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TAIDSpecified;
        
        public int commentCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool commentCountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string content;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public InsiderCategory[] insiderContentCategories;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lang;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nameID;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string spaceID;
        
        public int version;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionSpecified;
        
        public int versionCount;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionCountSpecified;
    }
}
