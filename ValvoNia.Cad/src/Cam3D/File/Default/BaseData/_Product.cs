/*
 * Holds one product's base data as a plain record that XmlSerializer maps to XML: Id and Name
 * become attributes of the product element, and every other property becomes a child element with
 * the lowercase name given in its attribute. The parameterless constructor gives each field a
 * default, and on loading the serializer then overwrites only the values the XML actually
 * supplies.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    /// <summary>
    /// [Serializable] serves the runtime formatters; XmlSerializer ignores it and works through the
    /// public read-write properties below.
    /// </summary>
    [Serializable]
    public class _Product
    {
        private int id;
        private string name;
        private int familyId;
        private int treatmentId;
        private string productClass;
        private string code;
        private string norm;
        /// <summary>
        /// XmlSerializer writes and reads this double in invariant culture form, so 2.5 is always
        /// stored as 2.5 and never as 2,5, whatever the machine locale.
        /// </summary>
        private double weight;
        private string spec1;
        private string spec2;
        private string spec3;
        private string spec4;
        private string spec5;

        /// <summary>
        /// XML names are case-sensitive, so changing any of these attribute or element strings
        /// stops existing files from loading into the matching property.
        /// </summary>
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("familyId")]
        public int FamilyId
        {
            get { return familyId; }
            set { familyId = value; }
        }

        [XmlElement("treatmentId")]
        public int TreatmentId
        {
            get { return treatmentId; }
            set { treatmentId = value; }
        }

        [XmlElement("productClass")]
        public string ProductClass
        {
            get { return productClass; }
            set { productClass = value; }
        }

        [XmlElement("code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        [XmlElement("norm")]
        public string Norm
        {
            get { return norm; }
            set { norm = value; }
        }

        [XmlElement("weight")]
        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        /// <summary>
        /// The five spec strings are independent free text; nothing here checks or relates their
        /// contents.
        /// </summary>
        [XmlElement("spec1")]
        public string Spec1
        {
            get { return spec1; }
            set { spec1 = value; }
        }

        [XmlElement("spec2")]
        public string Spec2
        {
            get { return spec2; }
            set { spec2 = value; }
        }

        [XmlElement("spec3")]
        public string Spec3
        {
            get { return spec3; }
            set { spec3 = value; }
        }

        [XmlElement("spec4")]
        public string Spec4
        {
            get { return spec4; }
            set { spec4 = value; }
        }

        [XmlElement("spec5")]
        public string Spec5
        {
            get { return spec5; }
            set { spec5 = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor and runs it first on
        /// deserialization, so an element absent from the file keeps the value set here; a file
        /// with no treatmentId element yields TreatmentId 0.
        /// </summary>
        public _Product()
        {
            id = -1;
            // Strings start empty rather than null, so serialization writes name="" or an empty
            // element such as <code /> instead of leaving the item out.
            name = string.Empty;
            familyId = -1;
            // treatmentId starts at 0 while the other ids start at -1, so after loading, a missing
            // treatmentId cannot be told apart from one stored as 0.
            treatmentId = 0;
            productClass = string.Empty;
            code = string.Empty;
            norm = string.Empty;
            weight = 0;
            spec1 = string.Empty;
            spec2 = string.Empty;
            spec3 = string.Empty;
            spec4 = string.Empty;
            spec5 = string.Empty;
        }

    }
}
