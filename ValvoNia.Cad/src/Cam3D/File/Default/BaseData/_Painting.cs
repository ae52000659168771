/*
 * Represents one painting entry for XmlSerializer: id and name as attributes, and Description and
 * Thickness as child elements. Every property stores its field without checks.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Painting
    {
        private int id;
        private String name;

        private String description;
        private double thickness;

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

        /// <summary>
        /// Thickness is a double element that XmlSerializer parses in the culture-invariant XML
        /// number format, so it uses a period as decimal separator on any machine. It starts at 0.0
        /// when the element is absent.
        /// </summary>
        [XmlElement("Thickness")]
        public double Thickness
        {
            get { return this.thickness; }
            set { this.thickness = value; }
        }

        public _Painting()
        {
            this.id = -1;
            this.name = String.Empty;
            this.description = String.Empty;
            this.thickness = 0.0;
        }
}
}
