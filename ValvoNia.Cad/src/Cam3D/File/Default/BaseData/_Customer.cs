/*
 * Describes one customer for XmlSerializer: id and name as attributes, descriptive and code fields
 * as child elements, and a nested list of _CustomerAddress entries. The properties store straight
 * into their fields without checks. The constructor sets defaults that persist for any value the
 * XML omits.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Customer
    {
        private int id;
        private String name;

        private String description;
        private String code;
        private String vatCode;
        private String comment1;
        private String comment2;
        private List<_CustomerAddress> addresses;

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

        [XmlElement("Code")]
        public String Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        [XmlElement("VatCode")]
        public String VatCode
        {
            get { return this.vatCode; }
            set { this.vatCode = value; }
        }

        [XmlElement("Comment1")]
        public String Comment1
        {
            get { return this.comment1; }
            set { this.comment1 = value; }
        }

        [XmlElement("Comment2")]
        public String Comment2
        {
            get { return this.comment2; }
            set { this.comment2 = value; }
        }

        /// <summary>
        /// Written as a CustomerAddresses wrapper with one CustomerAddress element per entry. The
        /// XML names differ from the property name Addresses, so hand-edited files must use the XML
        /// names.
        /// </summary>
        [XmlArray("CustomerAddresses")]
        [XmlArrayItem("CustomerAddress")]
        public List<_CustomerAddress> Addresses
        {
            get { return this.addresses; }
            set { this.addresses = value; }
        }

        
        public _Customer()
        {
            this.id = -1;
            this.name = String.Empty;
            this.description = String.Empty;
            this.code = String.Empty;
            this.vatCode = String.Empty;
            this.comment1 = String.Empty;
            this.comment2 = String.Empty;
            // Unlike the lists in _BaseData, this list starts empty. Addresses is therefore
            // non-null after construction and can be iterated without a check, unless a setter
            // assigns null.
            this.addresses = new List<_CustomerAddress>();
        }
    }
}
