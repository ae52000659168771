/*
 * Gathers the catalog lists of the format into one root object for XmlSerializer: profiles,
 * material types, materials, treatments, paintings, countries, addresses, customers, profile
 * groups, products and product families. Each list property is written as a wrapper element
 * holding one child element per item. The constructor leaves every list null, so a list exists
 * only once a caller assigns it or the serializer reads its wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    [Serializable]
    public class _BaseData
    {
        private List<_Profile> profiles;
        private List<_MaterialType> materialTypes;
        private List<_Material> materials;
        private List<_Treatment> treatments;
        private List<_Painting> paintings;
        private List<_Country> countries;
        private List<_Address> addresses;
        private List<_Customer> customers;
        private List<_ProfileGroup> profileGroups;
        private List<_Product> products;
        private List<_ProductFamily> productFamilies;

        /// <summary>
        /// XmlArray names the wrapper element and XmlArrayItem names each entry, so this list is
        /// written as Profiles containing Profile elements. The entries' concrete subclasses are
        /// recognized through the XmlInclude list on _Profile.
        /// </summary>
        [XmlArray("Profiles")]
        [XmlArrayItem("Profile")]
        public List<_Profile> Profiles
        {
            get { return this.profiles; }
            set { this.profiles = value; }
        }

        [XmlArray("MaterialTypes")]
        [XmlArrayItem("MaterialType")]
        public List<_MaterialType> MaterialTypes
        {
            get { return this.materialTypes; }
            set { this.materialTypes = value; }
        }

        [XmlArray("Materials")]
        [XmlArrayItem("Material")]
        public List<_Material> Materials
        {
            get { return this.materials; }
            set { this.materials = value; }
        }

        [XmlArray("Treatments")]
        [XmlArrayItem("Treatment")]
        public List<_Treatment> Treatments
        {
            get { return this.treatments; }
            set { this.treatments = value; }
        }

        [XmlArray("Paintings")]
        [XmlArrayItem("Painting")]
        public List<_Painting> Paintings
        {
            get { return this.paintings; }
            set { this.paintings = value; }
        }

        [XmlArray("Countries")]
        [XmlArrayItem("Country")]
        public List<_Country> Countries
        {
            get { return this.countries; }
            set { this.countries = value; }
        }

        /// <summary>
        /// _Customer does not embed _Address objects. Its CustomerAddresses entries carry only an
        /// int AddressId.
        /// </summary>
        [XmlArray("Addresses")]
        [XmlArrayItem("Address")]
        public List<_Address> Addresses
        {
            get { return this.addresses; }
            set { this.addresses = value; }
        }

        [XmlArray("Customers")]
        [XmlArrayItem("Customer")]
        public List<_Customer> Customers
        {
            get { return this.customers; }
            set { this.customers = value; }
        }


        [XmlArray("ProfileGroups")]
        [XmlArrayItem("ProfileGroup")]
        public List<_ProfileGroup> ProfileGroups
        {
            get { return this.profileGroups; }
            set { this.profileGroups = value; }
        }

        [XmlArray("Products")]
        [XmlArrayItem("Product")]
        public List<_Product> Products
        {
            get { return this.products; }
            set { this.products = value; }
        }

        [XmlArray("ProductFamilies")]
        [XmlArrayItem("ProductFamily")]
        public List<_ProductFamily> ProductFamilies
        {
            get { return this.productFamilies; }
            set { this.productFamilies = value; }
        }

        public _BaseData()
        {
            // All lists start null rather than empty, so code reading a _BaseData must check each
            // property for null before iterating. A null list is left out when serializing.
            this.profiles = null;
            this.materialTypes = null;
            this.materials = null;
            this.treatments = null;
            this.paintings= null;
            this.countries = null;
            this.addresses = null;
            this.customers = null;
            this.profileGroups = null;
            this.products = null;
            this.productFamilies = null;
        }
    }
}
