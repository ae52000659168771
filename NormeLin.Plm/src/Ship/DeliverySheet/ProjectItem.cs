/*
 * Defines ProjectItem, the UniqueItem subclass that Assembly builds on. It adds a nested Painting
 * element, material, treatment, source project, two optional dates and a revision number. The file
 * also defines Address, a sealed contact record made entirely of string elements. Null dates drop
 * their elements through the Specified flags that XmlSerializer reads.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    public class ProjectItem : UniqueItem
    {
        /// <summary>
        /// Serialized as a nested element carrying Painting's own members; a null Painting produces
        /// no element, because IsNullable is left at false.
        /// </summary>
        [XmlElement("Painting", Order = 0)]
        public Painting Painting { get; set; }

        [XmlElement("Material", Order = 1)]
        public string Material { get; set; }

        [XmlElement("Treatment", Order = 2)]
        public string Treatment { get; set; }

        [XmlElement("SourceProject", Order = 3)]
        public string SourceProject { get; set; }

        [XmlElement("DeliveryDate", Order = 4)]
        public DateTime? DeliveryDate { get; set; }

        [XmlIgnore]
        public bool DeliveryDateSpecified
        {
            get { return this.DeliveryDate.HasValue; }
        }

        [XmlElement("CamCreationDate", Order = 5)]
        public DateTime? CamCreationDate { get; set; }

        [XmlIgnore]
        public bool CamCreationDateSpecified
        {
            get { return this.CamCreationDate.HasValue; }
        }

        /// <summary>
        /// Order 11 places RevisionNumber after the elements above it; as a plain int, it is
        /// written every time.
        /// </summary>
        [XmlElement("RevisionNumber", Order = 11)]
        public int RevisionNumber { get; set; }
    }

    [Serializable]
    [XmlRoot("Address")]
    [DebuggerDisplay("Address1={Address1}, City={City}, Country={CountryName}")]
    public sealed class Address : UniqueItem
    {
        /// <summary>
        /// Every Address field is a string, so any field left null is omitted from the XML rather
        /// than written empty.
        /// </summary>
        [XmlElement("Address1", Order = 0)]
        public string Address1 { get; set; }

        [XmlElement("Address2", Order = 1)]
        public string Address2 { get; set; }

        [XmlElement("City", Order = 2)]
        public string City { get; set; }

        [XmlElement("ZipCode", Order = 3)]
        public string ZipCode { get; set; }

        [XmlElement("CountryName", Order = 4)]
        public string CountryName { get; set; }

        [XmlElement("Phone", Order = 5)]
        public string Phone { get; set; }

        [XmlElement("Fax", Order = 6)]
        public string Fax { get; set; }

        [XmlElement("Email", Order = 7)]
        public string Email { get; set; }

        [XmlElement("Contact", Order = 8)]
        public string Contact { get; set; }
    }

}
