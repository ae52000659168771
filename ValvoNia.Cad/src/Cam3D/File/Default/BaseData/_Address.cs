/*
 * Holds one postal and contact record as a plain mutable object that XmlSerializer reads and
 * writes: id and label become attributes of the element, and every other property becomes a child
 * element with the property's name. Each property just stores into its backing field with no
 * checks. The parameterless constructor, which XmlSerializer needs, fills in defaults that remain
 * whenever the XML omits a value.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _Address
    {
        private int id;
        private String label;

        private String description;
        private String address1;
        private String address2;
        private String zipCode;
        private String city;
        private String state;
        private int countryId;
        private String email;
        private String faxNumber;
        private String phoneNumber;
        private String contact;

        /// <summary>
        /// Written as the id attribute; because the property is an int, a non-numeric attribute
        /// value makes deserialization fail.
        /// </summary>
        [XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [XmlAttribute("label")]
        public String Label
        {
            get { return this.label; }
            set { this.label = value; }
        }
        
        [XmlElement("Description")]
        public String Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        [XmlElement("Address1")]
        public String Address1
        {
            get { return this.address1; }
            set { this.address1 = value; }
        }

        [XmlElement("Address2")]
        public String Address2
        {
            get { return this.address2; }
            set { this.address2 = value; }
        }

        [XmlElement("City")]
        public String City
        {
            get { return this.city; }
            set { this.city = value; }
        }

        [XmlElement("State")]
        public String State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        [XmlElement("ZipCode")]
        public String ZipCode
        {
            get { return this.zipCode; }
            set { this.zipCode = value; }
        }

        /// <summary>
        /// CountryId is an int element, so an empty or non-numeric CountryId element makes reading
        /// fail rather than falling back to the constructor's -1.
        /// </summary>
        [XmlElement("CountryId")]
        public int CountryId
        {
            get { return this.countryId; }
            set { this.countryId = value; }
        }

        [XmlElement("Email")]
        public String Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        [XmlElement("FaxNumber")]
        public String FaxNumber
        {
            get { return this.faxNumber; }
            set { this.faxNumber = value; }
        }

        [XmlElement("PhoneNumber")]
        public String PhoneNumber
        {
            get { return this.phoneNumber; }
            set { this.phoneNumber = value; }
        }

        [XmlElement("Contact")]
        public String Contact
        {
            get { return this.contact; }
            set { this.contact = value; }
        }

        public _Address() 
        {
            // Ids start at -1 rather than 0, so a record whose id was never set or read from XML
            // can be told apart from one given id 0.
            this.id = -1;
            // Strings start empty rather than null, so callers can use them without null checks
            // unless the XML or a setter stores null.
            this.label = String.Empty;
            this.description = String.Empty;
            this.address1 = String.Empty;
            this.address2 = String.Empty;
            this.zipCode = String.Empty;
            this.city = String.Empty;
            this.state = String.Empty;
            this.countryId = -1;
            this.email = String.Empty;
            this.faxNumber = String.Empty;
            this.phoneNumber = String.Empty;
            this.contact = String.Empty;
        }
}
}
