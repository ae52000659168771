/*
 * Gives a package its XML form. It has a composition attribute, type and group names, a
 * description, and net and gross dimensions plus tare and maximal weights as doubles. The class is
 * sealed, so no further subclass can change this layout.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("Package")]
    [DebuggerDisplay("Id={Id}, Name={Name}, ProjectId={ProjectId}, ProjectName={ProjectName}")]
    public sealed class Package : ShipElement
    {
        /// <summary>
        /// The CompositionType property is serialized under the attribute name composition, so
        /// renaming the property leaves the XML unchanged.
        /// </summary>
        [XmlAttribute("composition")]
        public int CompositionType { get;set; }

        [XmlElement("TypeId", Order = 0)]
        public int? TypeId { get; set; }

        /// <summary>
        /// When TypeId is null, this returns false and XmlSerializer omits the TypeId element. The
        /// doubles below have no such flag, so each is always written, 0 included.
        /// </summary>
        [XmlIgnore]
        public bool TypeIdSpecified
        {
            get { return this.TypeId.HasValue; }
        }

        [XmlElement("TypeName", Order = 1)]
        public string TypeName { get; set; }

        [XmlElement("GroupName", Order = 2)]
        public string GroupName { get; set; }

        /// <summary>
        /// PackageDescription appears in the XML as Description, so code matching the XML must use
        /// that element name.
        /// </summary>
        [XmlElement("Description", Order = 3)]
        public string PackageDescription { get; set; }        

        [XmlElement("NetLength", Order = 4)]
        public double NetLength { get; set; }

        [XmlElement("GrossLength", Order = 5)]
        public double GrossLength { get; set; }

        [XmlElement("NetWidth", Order = 6)]
        public double NetWidth { get; set; }

        [XmlElement("GrossWidth", Order = 7)]
        public double GrossWidth { get; set; }

        [XmlElement("NetHeight", Order = 8)]
        public double NetHeight { get; set; }

        [XmlElement("GrossHeight", Order = 9)]
        public double GrossHeight { get; set; }

        [XmlElement("TareWeight", Order = 10)]
        public double TareWeight { get; set; }

        [XmlElement("MaximalWeight", Order = 11)]
        public double MaximalWeight { get; set; }
    }
}
