/*
 * Describes one line of a fabrication job as an XML record: its own id, the drawing, assembly and
 * part ids, and two GUID strings are written as six attributes, while Quantity and two comments
 * become child elements. The constructor sets every id to -1, the GUID strings and comments to
 * empty and Quantity to 0, and XmlSerializer then applies whatever values the file contains.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Fabrication
{
    [Serializable]
    public class _FabricationItem
    {
        private int id;
        private int drawingId;
        private int assemblyId;
        /// <summary>
        /// The GUIDs are kept as strings rather than System.Guid, so the empty default serializes
        /// as an empty attribute and any text in the file loads without a format check.
        /// </summary>
        private string internalAssemblyGuid;
        private int partId;
        private string internalPartGuid;
        private int quantity;
        private string comment1;
        private string comment2;

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("drawingId")]
        public int DrawingId
        {
            get { return drawingId; }
            set { drawingId = value; }
        }

        [XmlAttribute("assemblyId")]
        public int AssemblyId
        {
            get { return assemblyId; }
            set { assemblyId = value; }
        }

        [XmlAttribute("internalAssemblyGuid")]
        public string InternalAssemblyGuid
        {
            get { return internalAssemblyGuid; }
            set { internalAssemblyGuid = value; }
        }

        [XmlAttribute("partId")]
        public int PartId
        {
            get { return partId; }
            set { partId = value; }
        }

        [XmlAttribute("internalPartGuid")]
        public string InternalPartGuid
        {
            get { return internalPartGuid; }
            set { internalPartGuid = value; }
        }

        /// <summary>
        /// These element names start with a capital, unlike the camelCase attributes above, and
        /// must match the file exactly to be read back.
        /// </summary>
        [XmlElement("Quantity")]
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        [XmlElement("Comment1")]
        public string Comment1
        {
            get { return comment1; }
            set { comment1 = value; }
        }

        [XmlElement("Comment2")]
        public string Comment2
        {
            get { return comment2; }
            set { comment2 = value; }
        }

        public _FabricationItem()
        {
            id = -1;
            drawingId = -1;
            assemblyId = -1;
            internalAssemblyGuid = string.Empty;
            partId = -1;
            internalPartGuid = string.Empty;
            // An item read from XML that has no Quantity element therefore counts as zero.
            quantity = 0;
            comment1 = string.Empty;
            comment2 = string.Empty;
        }
    }
}
