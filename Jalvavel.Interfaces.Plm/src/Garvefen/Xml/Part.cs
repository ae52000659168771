/*
 * Models a PART element with identity and enum-valued attributes plus FRAME, REFERENCE and NCDATA
 * child elements; the constructor supplies defaults that reach the output when callers leave them
 * unchanged.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    [XmlRoot("PART")]
    public class Part
    {
        private string name;
        private string id;
        private PartType type;
        private Representation representation;
        private Frame frame;
        private Reference reference;
        private string ncData;

        [XmlAttribute("NAME")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute("ID")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Enum attributes are value types, so they are always written and never omitted, even when
        /// left at their defaults.
        /// </summary>
        [XmlAttribute("TYPE")]
        public PartType Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlAttribute("REPRESENTATION")]
        public Representation Representation
        {
            get { return representation; }
            set { representation = value; }
        }

        [XmlElement("FRAME")]
        public Frame Frame
        {
            get { return frame; }
            set { frame = value; }
        }

        [XmlElement("REFERENCE")]
        public Reference Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        /// <summary>
        /// When left null, NCDATA is omitted from the output because the serializer skips null
        /// elements.
        /// </summary>
        [XmlElement("NCDATA")]
        public string NcData
        {
            get { return ncData; }
            set { ncData = value; }
        }

        /// <summary>
        /// When reading, the serializer runs this constructor first, so attributes absent from the
        /// input keep these defaults; for example, TYPE stays LeadingPart.
        /// </summary>
        public Part()
        {
            this.Type = PartType.LeadingPart;
            this.Reference = new Reference();
            this.Representation = Representation.Reference;
            this.Frame = new Frame();
        }
    }
}
