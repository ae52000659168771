/*
 * Holds one address entry used in a _Project's address list. Its id and name are XML attributes,
 * and the address id and description are child elements.
 */
using System;

using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    [System.Serializable]
    public class _ProjectAddress
    {
        int id;
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        int addressId;
        [XmlElement("AddressId")]
        public int AddressId
        {
            get { return addressId; }
            set { addressId = value; }
        }

        string name;
        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string description;
        [XmlElement("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Fields missing from the XML being read keep these defaults: -1 for both ids and empty
        /// text for the name and the description.
        /// </summary>
        public _ProjectAddress()
        {
            this.id = -1;

            this.name = string.Empty;
            this.description = string.Empty;
            this.addressId = -1;
        }
    }
}
