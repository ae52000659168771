/*
 * Maps an XML model extract onto plain classes so that XmlSerializer can read it into an object
 * tree rooted at AdvanceSteelFile. The root holds three sections: a header with the file name,
 * unit settings and project text; tables of bolt, anchor and profile definitions; and a parts
 * section listing main parts and other part groups. Each property's attribute gives the exact,
 * case-sensitive element or attribute name it binds to, and elements with other names are skipped.
 * None of these types holds logic or shared state, so callers deserialize once and then read the
 * properties.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Import.Nomenclature.AdvanceSteel
{
    /// <summary>
    /// The serializer accepts only a document whose root element is modelExtract; any other root
    /// makes deserialization fail.
    /// </summary>
    [XmlRoot("modelExtract")]
    public class AdvanceSteelFile
    {
        [XmlElement("header")]
        public Header Header { get; set; }

        [XmlElement("tables")]
        public Tables Tables { get; set; }

        [XmlElement("parts")]
        public Parts Parts { get; set; }
    }

    public class Header
    {
        [XmlElement("modelFilename")]
        public string ModelFilename { get; set; }

        [XmlElement("modelUnits")]
        public ModelUnits ModelUnits { get; set; }

        [XmlElement("extractUnits")]
        public ExtractUnits ExtractUnits { get; set; }

        [XmlElement("project")]
        public Project Project { get; set; }
    }

    /// <summary>
    /// Same four children as ExtractUnits, but a separate type. Length, area, angle and weight each
    /// bind to a UnitInfo, and any child that is absent stays null.
    /// </summary>
    public class ModelUnits
    {
        [XmlElement("length")] public UnitInfo Length { get; set; }
        [XmlElement("area")] public UnitInfo Area { get; set; }
        [XmlElement("angle")] public UnitInfo Angle { get; set; }
        [XmlElement("weight")] public UnitInfo Weight { get; set; }
    }

    public class ExtractUnits
    {
        [XmlElement("length")] public UnitInfo Length { get; set; }
        [XmlElement("area")] public UnitInfo Area { get; set; }
        [XmlElement("angle")] public UnitInfo Angle { get; set; }
        [XmlElement("weight")] public UnitInfo Weight { get; set; }
    }

    /// <summary>
    /// All three values are read as integers from attributes. An absent attribute leaves 0, and a
    /// value that is not a whole number makes deserialization fail. The numbers are kept as codes
    /// and are not converted here.
    /// </summary>
    public class UnitInfo
    {
        [XmlAttribute("precision")] public int Precision { get; set; }
        [XmlAttribute("representation")] public int Representation { get; set; }
        [XmlAttribute("unit")] public int Unit { get; set; }
    }

    public class Project
    {
        [XmlElement("name")] public string Name { get; set; }
        [XmlElement("number")] public string Number { get; set; }
        [XmlElement("client")] public string Client { get; set; }
        [XmlElement("building")] public string Building { get; set; }
        [XmlElement("buildingLocation")] public string BuildingLocation { get; set; }
        [XmlElement("contractor")] public string Contractor { get; set; }
        [XmlElement("designer")] public string Designer { get; set; }
        [XmlElement("detailer")] public string Detailer { get; set; }
        /// <summary>
        /// These two names start with a capital letter, unlike the other elements, and must appear
        /// in exactly that case to bind.
        /// </summary>
        [XmlElement("UserProjAttr1")] public string UserProjAttr1 { get; set; }
        [XmlElement("UserProjAttr2")] public string UserProjAttr2 { get; set; }
    }

    // ==================== TABLES ====================
    public class Tables
    {
        /// <summary>
        /// Each list uses XmlElement without a wrapper element, so repeated boltSet, anchorSet and
        /// profileSection elements sit directly inside tables, in any mix. Each element goes to its
        /// own list in document order.
        /// </summary>
        [XmlElement("boltSet")]
        public List<BoltSet> BoltSets { get; set; }

        [XmlElement("anchorSet")]
        public List<AnchorSet> AnchorSets { get; set; }

        [XmlElement("profileSection")]
        public List<ProfileSection> ProfileSections { get; set; }
    }

    /// <summary>
    /// BoltSet and AnchorSet have identical members. Their key is parsed as an integer, whereas the
    /// keys of ProfileSection, Set, Standard and Material stay strings.
    /// </summary>
    public class BoltSet
    {
        [XmlAttribute("key")] public int Key { get; set; }
        [XmlElement("explodeAble")] public int ExplodeAble { get; set; }
        [XmlElement("set")] public Set Set { get; set; }
        [XmlElement("standard")] public Standard Standard { get; set; }
        /// <summary>
        /// Numbers such as diameter and weight are parsed with XML rules, so a decimal point is
        /// expected whatever the machine's culture is, and an empty element fails to parse.
        /// </summary>
        [XmlElement("diameter")] public double Diameter { get; set; }
        [XmlElement("material")] public Material Material { get; set; }

        [XmlElement("item")]
        public List<BoltSetItem> Items { get; set; }
    }

    public class AnchorSet
    {
        [XmlAttribute("key")] public int Key { get; set; }
        [XmlElement("explodeAble")] public int ExplodeAble { get; set; }
        [XmlElement("set")] public Set Set { get; set; }
        [XmlElement("standard")] public Standard Standard { get; set; }
        [XmlElement("diameter")] public double Diameter { get; set; }
        [XmlElement("material")] public Material Material { get; set; }

        [XmlElement("item")]
        public List<AnchorSetItem> Items { get; set; }
    }

    public class ProfileSection
    {
        [XmlAttribute("key")] public string Key { get; set; }
        [XmlAttribute("sectionClass")] public string SectionClass { get; set; }
        [XmlElement("weightPerMeter")] public double WeightPerMeter { get; set; }
        [XmlElement("paintAreaPerMeter")] public double PaintAreaPerMeter { get; set; }
    }

    public class Set
    {
        [XmlAttribute("key")] public string Key { get; set; }
        [XmlAttribute("name")] public string Name { get; set; }
    }

    public class Standard
    {
        [XmlAttribute("key")] public string Key { get; set; }
        [XmlAttribute("name")] public string Name { get; set; }
    }

    public class Material
    {
        [XmlAttribute("key")] public string Key { get; set; }
        [XmlAttribute("name")] public string Name { get; set; }
    }

    /// <summary>
    /// Here diameter is an attribute, whereas on BoltSet and AnchorSet it is a child element.
    /// </summary>
    public class BoltSetItem
    {
        [XmlAttribute("class")] public string Class { get; set; }
        [XmlAttribute("diameter")] public double Diameter { get; set; }
        [XmlElement("material")] public Material Material { get; set; }
        [XmlElement("standard")] public Standard Standard { get; set; }
        [XmlElement("denotation")] public string Denotation { get; set; }
        [XmlElement("weight")] public double Weight { get; set; }
    }

    public class AnchorSetItem
    {
        [XmlAttribute("class")] public string Class { get; set; }
        [XmlAttribute("diameter")] public double Diameter { get; set; }
        [XmlElement("material")] public Material Material { get; set; }
        [XmlElement("standard")] public Standard Standard { get; set; }
        [XmlElement("denotation")] public string Denotation { get; set; }
        [XmlElement("weight")] public double Weight { get; set; }
    }

    // ==================== PARTS ====================
    public class Parts
    {
        /// <summary>
        /// The names mainpart and singlepart are all lowercase, so camel-case spellings would not
        /// bind.
        /// </summary>
        [XmlElement("mainpart")]
        public List<MainPart> MainParts { get; set; }

        /// <summary>
        /// Bolt patterns are read at two levels: this list holds the ones directly under parts,
        /// while MainPart.BoltPatternsOnSite holds those nested inside a main part.
        /// </summary>
        [XmlElement("boltPatternOnSite")]
        public List<BoltPatternOnSite> BoltPatternOnSites { get; set; }

        [XmlElement("singlepart")]
        public List<SinglePart> SingleParts { get; set; }
    }

    public class MainPart
    {
        [XmlAttribute("id")] public string Id { get; set; }
        [XmlAttribute("ncFile")] public string NcFile { get; set; }
        [XmlAttribute("num")] public string Num { get; set; }
        [XmlAttribute("quantity")] public int Quantity { get; set; }
        /// <summary>
        /// Quantity comes from an attribute and ExplicitQuantity from a child element. They are
        /// stored independently, and neither is derived from the other here.
        /// </summary>
        [XmlElement("explicitQuantity")] public int ExplicitQuantity { get; set; }

        [XmlElement("proxy")]
        public Proxy Proxy { get; set; }

        [XmlElement("equalpart")]
        public List<EqualPart> EqualParts { get; set; }

        [XmlElement("boltPatternOnSite")]
        public List<BoltPatternOnSite> BoltPatternsOnSite { get; set; }

        [XmlElement("anchorPatternOnSite")]
        public List<AnchorPatternOnSite> AnchorPatternsOnSite { get; set; }
    }
}
