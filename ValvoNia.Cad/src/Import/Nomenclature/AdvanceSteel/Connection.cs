/*
 * Plain classes that XmlSerializer fills from bolt-pattern, anchor-pattern and coating elements in
 * an imported nomenclature file. Each property's attribute binds it to an XML attribute or child
 * element by its exact, case-sensitive name. Nested types such as Set, Material and Coating are
 * read from child elements in the same pass, so the whole pattern, including its coating, comes
 * out of one Deserialize call.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Import.Nomenclature.AdvanceSteel
{
    /// <summary>
    /// Values marked XmlAttribute come from the tag of the pattern element itself, and XmlElement
    /// values come from its child elements; when an int or double element is absent, its property
    /// keeps 0, and a missing class-typed element leaves its property null.
    /// </summary>
    public class BoltPatternOnSite
    {
        [XmlAttribute("ACADID")]
        public string AcadId { get; set; }
        [XmlAttribute("class")]
        public string Class { get; set; }
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("nameBolt")]
        public string NameBolt { get; set; }
        [XmlAttribute("num")]
        public string Num { get; set; }
        /// <summary>
        /// XmlSerializer parses these attribute strings as integers, so text that is not a whole
        /// number makes Deserialize throw an InvalidOperationException for the whole document.
        /// </summary>
        [XmlAttribute("setBoltsType")]
        public int SetBoltsType { get; set; }
        [XmlAttribute("setkey")]
        public int SetKey { get; set; }
        [XmlElement("explicitQuantity")]
        public int ExplicitQuantity { get; set; }
        [XmlElement("set")]
        public Set Set { get; set; }
        [XmlElement("numBolts")]
        public int NumBolts { get; set; }
        [XmlElement("role")]
        public Role Role { get; set; }
        [XmlElement("standard")]
        public Standard Standard { get; set; }
        [XmlElement("diameter")]
        public double Diameter { get; set; }
        [XmlElement("material")]
        public Material Material { get; set; }
        [XmlElement("coating")]
        public Coating Coating { get; set; }
        [XmlElement("density")]
        public double Density { get; set; }
        [XmlElement("boltLength")]
        public double BoltLength { get; set; }
        [XmlElement("fitLength")]
        public double FitLength { get; set; }
        [XmlElement("fitLengthIncrement")]
        public double FitLengthIncrement { get; set; }
        [XmlElement("holeTolerance")]
        public double HoleTolerance { get; set; }
        [XmlElement("mountLocation")]
        public int MountLocation { get; set; }
        /// <summary>
        /// Unlike its camelCase siblings, this element name starts with a capital letter; since
        /// matching is exact, it must stay spelled as written to be read at all. The value is kept
        /// as one raw string and is not split here.
        /// </summary>
        [XmlElement("ConnectedPartsIds")]
        public string ConnectedPartsIds { get; set; }
        /// <summary>
        /// XmlElement on a list means every equalpart child sits directly under the pattern
        /// element, with no wrapping collection element, and items are added in document order.
        /// </summary>
        [XmlElement("equalpart")]
        public List<EqualPart> EqualParts { get; set; }
    }

    /// <summary>
    /// Read the same way as BoltPatternOnSite, but without setBoltsType, role, fit lengths or equal
    /// parts, and with unfoldedLength added; elements in the XML that have no matching property
    /// here are skipped by XmlSerializer.
    /// </summary>
    public class AnchorPatternOnSite
    {
        [XmlAttribute("ACADID")]
        public string AcadId { get; set; }
        [XmlAttribute("class")]
        public string Class { get; set; }
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("nameBolt")]
        public string NameBolt { get; set; }
        [XmlAttribute("num")]
        public string Num { get; set; }
        [XmlAttribute("setkey")]
        public int SetKey { get; set; }
        [XmlElement("explicitQuantity")]
        public int ExplicitQuantity { get; set; }
        [XmlElement("set")]
        public Set Set { get; set; }
        [XmlElement("numBolts")]
        public int NumBolts { get; set; }
        [XmlElement("standard")]
        public Standard Standard { get; set; }
        [XmlElement("diameter")]
        public double Diameter { get; set; }
        [XmlElement("material")]
        public Material Material { get; set; }
        [XmlElement("coating")]
        public Coating Coating { get; set; }
        [XmlElement("density")]
        public double Density { get; set; }
        [XmlElement("boltLength")]
        public double BoltLength { get; set; }
        [XmlElement("unfoldedLength")]
        public double UnfoldedLength { get; set; }
        [XmlElement("holeTolerance")]
        public double HoleTolerance { get; set; }
        [XmlElement("mountLocation")]
        public int MountLocation { get; set; }
        [XmlElement("ConnectedPartsIds")]
        public string ConnectedPartsIds { get; set; }
    }

    /// <summary>
    /// Both pattern classes use this type; key and name are attributes on the coating tag rather
    /// than child elements.
    /// </summary>
    public class Coating
    {
        [XmlAttribute("key")]
        public string Key { get; set; }
        [XmlAttribute("name")]
        public string Name { get; set; }
    }

}
