/*
 * Defines the XML shape of one profile item, used by the part, stock and cutting lists alike. Id,
 * length and width map to attributes, and the other members map to child elements.
 */
using System;

using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.ProfileItems
{
    [Serializable]
    public class _ProfileItem
    {
        protected int id;
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        protected double length;
        [XmlAttribute("length")]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        protected double width;
        [XmlAttribute("width")]
        public double Width
        {
            get { return width; }
            set { width = value; }
        }
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as the switch for
        /// emitting it. Width is therefore written only when above zero, and a zero width is
        /// omitted and reads back as 0.
        /// </summary>
        [XmlIgnore]
        public bool WidthSpecified
        {
            get { return width > 0; }
        }

        protected int profileId;
        [XmlElement("ProfileId")]
        public int ProfileId
        {
            get { return profileId; }
            set { profileId = value; }
        }

        protected ProfileItemType type;
        [XmlElement("Type")]
        public ProfileItemType Type
        {
            get { return type; }
            set { type = value; }
        }

        protected ProfileType profileType;
        [XmlElement("ProfileType")]
        public ProfileType ProfileType
        {
            get { return profileType; }
            set { profileType = value; }
        }

        /// <summary>
        /// Ids default to -1 and the enums to Unknown, so any member missing from the XML keeps
        /// these values after deserialization.
        /// </summary>
        public _ProfileItem()
        {
            id = -1;
            length = 0;
            width = 0;
            profileId = -1;
            type = ProfileItemType.Unknown;
            profileType = ProfileType.Unknown;
        }
    }
}
