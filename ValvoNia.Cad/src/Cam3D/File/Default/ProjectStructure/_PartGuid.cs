/*
 * Stores the identifier strings kept for one entry of a _PartItem's Guids list: an internal GUID,
 * an external GUID and an external id. The entry is keyed by its own id and by the value in
 * AssemblyItemId. XmlSerializer writes both ids as attributes and the three strings as child
 * elements.
 */
using System;

using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    [System.Serializable]
    public class _PartGuid
    {
        int id;
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        int assemblyItemId;
        [XmlAttribute("assemblyItemId")]
        public int AssemblyItemId
        {
            get { return assemblyItemId; }
            set { assemblyItemId = value; }
        }

        string internalGuid;
        [XmlElement("InternalGuid")]
        public string InternalGuid
        {
            get { return internalGuid; }
            set { internalGuid = value; }
        }

        string externalGuid;
        [XmlElement("ExternalGuid")]
        public string ExternalGuid
        {
            get { return externalGuid; }
            set { externalGuid = value; }
        }

        string externalId;
        [XmlElement("ExternalId")]
        public string ExternalId
        {
            get { return externalId; }
            set { externalId = value; }
        }

        /// <summary>
        /// The strings start empty rather than null, so an instance that was never filled in still
        /// writes all three elements, empty. The ids stay -1 when their attributes are absent from
        /// the XML being read.
        /// </summary>
        public _PartGuid()
        {
            this.id = -1;

            this.externalId = string.Empty;
            this.externalGuid = string.Empty;
            this.assemblyItemId = -1;
            this.internalGuid = string.Empty;
        }
    }
}
