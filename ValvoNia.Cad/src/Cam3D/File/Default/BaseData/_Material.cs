/*
 * Represents one material for XmlSerializer: id and name as attributes, then MaterialTypeId,
 * Description and Density as child elements. Each property writes its field unchecked.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Material
    {
        private int id;
        private String name;

        private String description;
        private double density;

        private int materialTypeId;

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

        /// <summary>
        /// Holds a material type id as an int rather than a _MaterialType object; the constructor's
        /// -1 remains if the XML has no MaterialTypeId element.
        /// </summary>
        [XmlElement("MaterialTypeId")]
        public int MaterialTypeId
        {
            get { return this.materialTypeId; }
            set { this.materialTypeId= value; }
        }
        
        [XmlElement("Description")]
        public String Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        [XmlElement("Density")]
        public double Density
        {
            get { return this.density; }
            set { this.density = value; }
        }

        public _Material()
        {
            this.id = -1;
            this.name = String.Empty;
            this.materialTypeId = -1;
            this.description = String.Empty;
            // Density starts at 0.0, and no setter rejects zero or negative values, so a material
            // whose XML lacks Density keeps zero.
            this.density = 0.0;
        }
    }
}
