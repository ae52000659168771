/*
 * Represents one material type as an id and name written as XML attributes, plus a Description
 * child element. Each property stores its field unchecked, and the constructor supplies -1 and
 * empty strings for anything the XML leaves out.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _MaterialType
    {
        private int id;
        private String name;

        private String description;

        [XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [XmlAttribute("name")]
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlElement("Description")]
        public String Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public _MaterialType()
        {
            this.id = -1;
            this.name = String.Empty;
            this.description = String.Empty;
        }
}
}
