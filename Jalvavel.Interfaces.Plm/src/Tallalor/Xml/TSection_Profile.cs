/*
 * Base of the section profile types, holding the name, kind, reference point and main-part flag
 * that each profile carries as XML attributes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    
    /// <summary>
    /// The XmlInclude list tells the serializer which derived types may appear where a
    /// TSection_Profile is expected; a subclass left off this list fails to serialize in that
    /// place.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "TSection_Profile")]
    [XmlInclude(typeof(TSection_Profile_Rectangle))]
    [XmlInclude(typeof(TSection_Profile_Rectangle_Hollow))]
    [XmlInclude(typeof(TSection_Plane))]
    [XmlInclude(typeof(TSection_Profile_Angle))]
    [XmlInclude(typeof(TSection_Profile_Channel))]
    [XmlInclude(typeof(TSection_Profile_I_Type))]
    public class TSection_Profile
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Description")]
        public DescriptionEnum Description { get; set; }

        [XmlAttribute("ReferencePointOnProfile")]
        public int ReferencePointOnProfile { get; set; }

        [XmlAttribute("IsMainPart")]
        public bool IsMainPart { get; set; }



        public TSection_Profile()
        {
            // An empty string rather than null keeps the Name attribute in the output, because the
            // serializer omits string attributes whose value is null.
            Name = string.Empty;
            Description = DescriptionEnum.SECTION_PROFILE;
            ReferencePointOnProfile = 0;
            IsMainPart = false;
        }
    }
}
