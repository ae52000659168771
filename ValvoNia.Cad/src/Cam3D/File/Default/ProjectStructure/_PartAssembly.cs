/*
 * Holds one XML-serializable link between an id and an assembly id, with a quantity. Both ids are
 * written as attributes and the quantity as a child element.
 */
using System;

using System.Xml.Serialization;



namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    [System.Serializable]
    public class _PartAssembly
    {
        int id;
        int assemblyId;

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("assemblyId")]
        public int AssemblyId
        {
            get { return assemblyId; }
            set { assemblyId = value; }
        }

        int quantity;

        [XmlElement("Quantity")]
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        /// <summary>
        /// Deserialization starts from these values, so a missing Quantity element reads as 1 and
        /// missing id attributes read as -1.
        /// </summary>
        public _PartAssembly()
        {
            this.id = -1;
            this.assemblyId = -1;
            this.quantity = 1;
        }
    }

}
