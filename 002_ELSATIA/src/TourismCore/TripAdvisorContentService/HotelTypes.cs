using System;

namespace TourismCore.TripAdvisorContentService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.content.tripadvisor.com")]
    public enum HotelTypes {
        
        HOTELS_ONLY,
        
        BB_ONLY,
        
        SPECIALTY_ONLY,
        
        ALL_TYPES,
        
        HOTELS_NO_GROUP,
    }
}
