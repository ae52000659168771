/*
 * Represents one entry in a customer's address list: id and name as XML attributes, and AddressId
 * and Description as child elements, with -1 and empty strings as defaults for anything the XML
 * omits.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _CustomerAddress
    {
        private int id;
        private int addressId;
        private String name;

        private String description;

        [XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// An int element holding an address id rather than an embedded address object; it stays -1
        /// when the XML has no AddressId element.
        /// </summary>
        [XmlElement("AddressId")]
        public int AddressId
        {
            get { return this.addressId; }
            set { this.addressId = value; }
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

        public _CustomerAddress()
        {
            this.id = -1;
            this.addressId = -1;
            this.name = String.Empty;
            this.description = String.Empty;
        }
}
}
